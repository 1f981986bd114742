using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part that a Unity scene would hold: one level built in code. The player starts at
/// the origin facing +z, along a lane with the Atachao platform and then a wall on its right; a
/// checkpoint stands to its left, a MUERTEE pit lies behind the ground, and the skyscraper trigger
/// and the goal span the ground further on.
/// </summary>
public class Level
{
    readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    readonly List<GameObject> hidden = new List<GameObject>();

    public GameObject this[string name] => objects[name];

    public Level()
    {
        Engine.Reset();
        Box("Ground", new Vector3(0, -0.5f, 30), new Vector3(20, 1, 66));
        Box("Platform", new Vector3(0, 0, 14), new Vector3(3, 1, 3)).tag = "Atachao";
        Box("Wall", new Vector3(1.5f, 3, 26), new Vector3(2, 6, 12));
        Box("Checkpoint", new Vector3(-3, 1, 0), new Vector3(2, 2, 2), true).tag = "Checkpoint";
        Box("Pit", new Vector3(0, -2.5f, -13), new Vector3(60, 3, 26), true).tag = "MUERTEE";
        Box("Goal", new Vector3(0, 1, 50), new Vector3(20, 2, 1), true).AddComponent<WinScript>();
        var skyscraper = Box("SkyscraperTrigger", new Vector3(0, 1, 40), new Vector3(20, 2, 1), true).AddComponent<Rascacielos_Trigger>();
        skyscraper.m_rascacielo = Hidden("Tower1");
        skyscraper.dos = Hidden("Tower2");
        skyscraper.tres = Hidden("Tower3");
        skyscraper.a = Hidden("Tower4");
        skyscraper.w = Hidden("Tower5");
        skyscraper.q = Hidden("Tower6");
        skyscraper.e = Hidden("Tower7");
        skyscraper.r = Hidden("Tower8");

        GameObject camera = Add(new GameObject("Camera") { tag = "MainCamera" });
        camera.transform.position = new Vector3(0, 3, -6);
        camera.AddComponent<Camera>();
        Add(new GameObject("SoundManager")).AddComponent<SoundManager>().sounds = new[] { new AudioClip { name = "Run" }, new AudioClip { name = "Jump" } };
        var levelManager = Add(new GameObject("LevelManager")).AddComponent<LevelManager>();
        levelManager.gameOverScreen = Hidden("GameOverScreen");
        levelManager.winScreen = Hidden("WinScreen");

        GameObject player = Add(new GameObject("Player") { tag = "Player" });
        var box = player.AddComponent<BoxCollider>();
        box.center = new Vector3(0, 1, 0);
        box.size = new Vector3(0.6f, 2, 0.6f);
        var bb = player.AddComponent<PlayerBlackBoard>();
        bb.myRigidbody = player.AddComponent<Rigidbody>();
        bb.myAnimator = player.AddComponent<Animator>();
        bb.myCamera = camera;
        bb.respawnPos = Add(new GameObject("Spawn"));
        bb.animations = new[] { "Idle", "Jumping", "Falling" };
        bb.lives = 3;
        bb.WalkSpeedMultiplier = 500;
        bb.MaxWalkSpeed = 5;
        bb.RunSpeedMultiplier = 900;
        bb.MaxRunSpeed = 9;
        bb.AirMovementSpeed = 300;
        bb.JumpForce = 350;
        bb.WallJumpYvalue = 6;
        bb.WallJumpXZvalue = 5;
        bb.TotalamountOfSlowTIme = 1;
        bb.CurrentamountOfSlowTime = 1;
        var im = player.AddComponent<InputManager>();
        im.rotationSpeed = 5;
        im.PlayerMAXMovementSPeed = 5;
        im.Friction = 2;
        im.FEforce = 200;
        im.LEForce = 100;
        im.BEForce = 100;
        im.gravtyAcceleration = 10;
        player.AddComponent<PlayerController>();
        var powers = player.AddComponent<Poderes>();
        powers.doubleJumpActive = powers.wallrunActive = powers.wallJumpingActive = powers.speedBoostActive = true;
    }

    GameObject Add(GameObject obj)
    {
        objects[obj.name] = obj;
        return obj;
    }

    GameObject Box(string name, Vector3 center, Vector3 size, bool trigger = false)
    {
        GameObject obj = Add(new GameObject(name));
        obj.transform.position = center;
        var box = obj.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return obj;
    }

    GameObject Hidden(string name)
    {
        GameObject obj = Add(new GameObject(name));
        obj.SetActive(false);
        hidden.Add(obj);
        return obj;
    }

    public string Status(int frame)
    {
        GameObject player = this["Player"];
        var bb = player.GetComponent<PlayerBlackBoard>();
        Transform parent = player.transform.parent;
        return $"frame {frame} pos {player.transform.position} speed {bb.myRigidbody.velocity.magnitude:F2} " +
            $"state {bb.currentMoveType.GetType().Name} grounded {bb.inputManager.isGrounded} wallrunning {bb.powa.wallrunning} " +
            $"lives {bb.lives} respawn {bb.respawnPos.name} {bb.respawnPos.transform.position} timescale {Time.timeScale} " +
            $"fov {Camera.main.fieldOfView:F1} parent {(parent == null ? "none" : parent.gameObject.name)} " +
            $"shown [{string.Join(" ", hidden.Where(o => o.activeSelf).Select(o => o.name))}]";
    }
}
