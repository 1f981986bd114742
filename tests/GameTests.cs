using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's moves and features on the example's level, driven only through the engine's frame
/// loop and held keys, each followed by the rules that it rests on.
/// </summary>
public class GameTests
{
    readonly Level level = new Level();
    readonly GameObject player;
    readonly PlayerBlackBoard bb;
    readonly InputManager im;
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        player = level["Player"];
        bb = player.GetComponent<PlayerBlackBoard>();
        im = player.GetComponent<InputManager>();
        Run(1);
    }

    void Run(int frames, params string[] held)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Step(held);
        }
    }

    /// <summary>
    /// Steps until done holds and returns how many frames that took.
    /// </summary>
    int RunUntil(Func<bool> done, params string[] held)
    {
        for (int frames = 1; frames <= 500; frames++)
        {
            Engine.Step(held);
            if (done()) return frames;
        }
        throw new InvalidOperationException("500 frames passed and it did not happen");
    }

    int Count(string text) => Regex.Matches(output.ToString(), text).Count;

    [Fact]
    public void StartHidesTheCursorAndWalks()
    {
        Assert.False(Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.IsType<WalkAndRun>(bb.currentMoveType);
        Assert.True(bb.myAnimator.GetBool("Idle"));
        Assert.Equal(bb.WalkSpeedMultiplier, im.currentSpeed);
    }

    [Fact]
    public void WalkMovesForwardWithRunSoundsAndFrictionStopsIt()
    {
        Run(30, "W");
        Assert.True(player.transform.position.z > 1.5f);
        Assert.True(bb.myAnimator.GetFloat("Velocity") > 0);
        Assert.Equal(2, Count("sound Run at"));
        Run(60);
        Assert.True(bb.myRigidbody.velocity.magnitude < 0.5f);
    }

    [Fact]
    public void PressFromRestPushesByTheForceOverTen()
    {
        Run(2, "W");
        Assert.Equal((im.FEforce / 10 + bb.WalkSpeedMultiplier * Time.fixedDeltaTime) * Time.fixedDeltaTime, bb.myRigidbody.velocity.z, 4);
    }

    [Fact]
    public void OppositeKeysCancel()
    {
        Run(2, "A", "D");
        Assert.Equal(0f, bb.myRigidbody.velocity.magnitude, 4);
    }

    [Fact]
    public void FrictionHoldsSpeedNearTheCap()
    {
        Run(100, "W");
        Assert.InRange(bb.myRigidbody.velocity.magnitude, im.PlayerMAXMovementSPeed * 0.9f, im.PlayerMAXMovementSPeed * 1.1f);
    }

    [Fact]
    public void RunUsesTheRunSpeed()
    {
        Run(50, "W", "Run");
        Assert.Equal(bb.RunSpeedMultiplier, im.currentSpeed);
        Assert.True(bb.myRigidbody.velocity.magnitude > im.PlayerMAXMovementSPeed * 1.3f);
    }

    [Fact]
    public void JumpLeavesTheGroundFallsAndLands()
    {
        Run(1, "Space");
        Assert.Equal(1, Count("sound Jump at"));
        RunUntil(() => bb.currentMoveType == bb.i_jumping);
        Assert.True(bb.myAnimator.GetBool("Jumping"));
        Assert.Equal(bb.AirMovementSpeed, im.currentSpeed);
        RunUntil(() => bb.myAnimator.GetBool("Falling"));
        Assert.True(bb.myRigidbody.velocity.y < 0);
        RunUntil(() => bb.currentMoveType == bb.i_walkAndRun);
        Assert.False(bb.myAnimator.GetBool("Jumping"));
        Assert.False(bb.myAnimator.GetBool("Falling"));
    }

    [Fact]
    public void GravityGrowsInTheAirAndResetsOnLanding()
    {
        float original = Physics.gravity.y;
        Run(1, "Space");
        RunUntil(() => !im.isGrounded);
        Run(10);
        Assert.Equal(original - im.gravtyAcceleration * Time.fixedDeltaTime * 11, Physics.gravity.y, 3);
        RunUntil(() => im.isGrounded);
        Assert.Equal(original, Physics.gravity.y, 4);
    }

    [Fact]
    public void DoubleJumpStopsTheFallAndJumpsAgain()
    {
        float original = Physics.gravity.y;
        Run(1, "Space");
        Run(15);
        Run(1, "Space");
        Assert.Equal(0f, bb.myRigidbody.velocity.y);
        Assert.Equal(original - im.gravtyAcceleration * Time.fixedDeltaTime, Physics.gravity.y, 3);
        Assert.Same(bb.i_jumping, bb.currentMoveType);
        Run(1);
        Assert.True(bb.myRigidbody.velocity.y > 0);
    }

    [Fact]
    public void DoubleJumpHappensOnceUntilLanding()
    {
        Run(1, "Space");
        Run(15);
        Run(1, "Space");
        Run(10);
        Run(1, "Space");
        Assert.NotEqual(0f, bb.myRigidbody.velocity.y);
        Assert.Equal(2, Count("sound Jump at"));
        RunUntil(() => bb.currentMoveType == bb.i_walkAndRun);
        Run(1, "Space");
        Assert.Equal(3, Count("sound Jump at"));
    }

    [Fact]
    public void DoubleJumpAfterAJumpOffTheEdgePushesUp()
    {
        // Space in the frame the player passes the ground's edge is a ground jump that no ground
        // check clears, so the next Space in the air is the double jump alone.
        player.transform.position = new Vector3(0, 0, -3.8f);
        Run(1, "Space");
        Assert.False(im.isGrounded);
        Run(8);
        Run(1, "Space");
        Assert.Equal(1, Count("sound Jump at"));
        Run(1);
        Assert.True(bb.myRigidbody.velocity.y > 0);
    }

    [Fact]
    public void StandingOnAnAtachaoPlatformParentsPlayerAndCamera()
    {
        Assert.Null(player.transform.parent);
        player.transform.position = level["Platform"].transform.position + new Vector3(0, 0.5f, 0);
        Run(2);
        Assert.Same(level["Platform"].transform, player.transform.parent);
        Assert.Same(level["Platform"].transform, level["Camera"].transform.parent);
    }

    [Fact]
    public void PlayerTurnsTowardTheCameraYawAtRotationSpeed()
    {
        level["Camera"].transform.rotation = Quaternion.Euler(20, 90, 0);
        Run(1);
        Assert.Equal(im.rotationSpeed, player.transform.rotation.eulerAngles.y, 2);
        Run(30);
        Assert.Equal(90f, player.transform.rotation.eulerAngles.y, 2);
        Assert.Equal(0f, player.transform.rotation.eulerAngles.x, 2);
    }

    void JumpBesideTheWall()
    {
        player.transform.position = new Vector3(0, 0, 24);
        Run(1, "Space");
        RunUntil(() => bb.powa.wallrunning);
    }

    [Fact]
    public void WallrunRollsTowardTheWallHoldsAndIsUndoneOffIt()
    {
        JumpBesideTheWall();
        Assert.Equal(0f, bb.myRigidbody.velocity.y);
        Assert.Equal(90f, player.transform.rotation.eulerAngles.z, 2);
        Assert.Equal(340f, player.transform.rotation.eulerAngles.y, 2);
        Run(10);
        Assert.True(bb.powa.wallrunning);
        Assert.Equal(90f, player.transform.rotation.eulerAngles.z, 2);
        RunUntil(() => !bb.powa.wallrunning);
        Run(30);
        Assert.Equal(1f, player.transform.TransformDirection(Vector3.up).y, 3);
    }

    [Fact]
    public void WallJumpPushesUpAndAwayFromTheWall()
    {
        JumpBesideTheWall();
        Run(1, "Space");
        Assert.InRange(bb.myRigidbody.velocity.y, bb.WallJumpYvalue - 0.3f, bb.WallJumpYvalue);
        Assert.InRange(bb.myRigidbody.velocity.x, -bb.WallJumpXZvalue - 0.1f, -bb.WallJumpXZvalue + 0.1f);
        Assert.Same(bb.i_jumping, bb.currentMoveType);
        RunUntil(() => bb.currentMoveType == bb.i_walkAndRun);
        Assert.False(bb.powa.wallrunning);
        Assert.True(player.transform.position.x < -1);
    }

    [Fact]
    public void SlowMotionWhileTheButtonIsHeld()
    {
        float budget = bb.CurrentamountOfSlowTime;
        Run(10, "Mouse0");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(budget - Time.fixedDeltaTime - 9 * 0.01f, bb.CurrentamountOfSlowTime, 4);
        budget = bb.CurrentamountOfSlowTime;
        Run(2);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(budget + 2 * (0.01f + Time.fixedDeltaTime), bb.CurrentamountOfSlowTime, 4);
    }

    [Fact]
    public void SlowMotionEndsWhenTheBudgetRunsOut()
    {
        float frames = bb.CurrentamountOfSlowTime / 0.01f;
        Assert.InRange(RunUntil(() => Time.timeScale == 1f, "Mouse0"), frames - 3, frames + 3);
    }

    [Fact]
    public void SpeedBoostMultipliesSpeedThenNarrowsTheViewAndEnds()
    {
        bb.powa.activateSpeedBoost = true;
        Run(1);
        Assert.Equal(bb.WalkSpeedMultiplier * 1.4f, im.currentSpeed, 2);
        Assert.InRange(RunUntil(() => Camera.main.fieldOfView < 60f), 74, 76);
        Assert.InRange(RunUntil(() => !bb.powa.activatedspeed), 24, 26);
    }

    [Fact]
    public void RespawnOnROrInThePitCostsALife()
    {
        Run(20, "W");
        Run(1, "R");
        Assert.Equal(level["Spawn"].transform.position, player.transform.position);
        Assert.Equal(0f, bb.myRigidbody.velocity.magnitude);
        Assert.Equal(2, bb.lives);
        player.transform.position = new Vector3(0, 0, -5);
        RunUntil(() => bb.lives == 1);
        Assert.Equal(level["Spawn"].transform.position, player.transform.position);
    }

    [Fact]
    public void LosingTheLastLifeShowsGameOver()
    {
        Run(1, "R");
        Run(1);
        Run(1, "R");
        Run(1);
        Assert.False(level["GameOverScreen"].activeSelf);
        Run(1, "R");
        Assert.True(level["GameOverScreen"].activeSelf);
    }

    [Fact]
    public void CheckpointBecomesTheRespawnPointAndUMovesIt()
    {
        RunUntil(() => bb.respawnPos == level["Checkpoint"], "A");
        Run(10, "S");
        Run(1, "U");
        Vector3 moved = player.transform.position;
        Assert.Equal(moved, level["Checkpoint"].transform.position);
        Run(20, "W");
        Run(1, "R");
        Assert.Equal(moved, player.transform.position);
    }

    [Fact]
    public void PlayerAtTheGoalWins()
    {
        player.transform.position = level["Goal"].transform.position;
        Run(1);
        Assert.True(level["WinScreen"].activeSelf);
    }

    [Fact]
    public void OtherObjectAtTheGoalWinsNothing()
    {
        var crate = new GameObject("Crate");
        crate.AddComponent<BoxCollider>();
        crate.AddComponent<Rigidbody>();
        crate.transform.position = level["Goal"].transform.position;
        Run(1);
        Assert.False(level["WinScreen"].activeSelf);
    }

    [Fact]
    public void PlayerAtTheSkyscraperTriggerShowsTheEightTowers()
    {
        player.transform.position = level["SkyscraperTrigger"].transform.position;
        Run(1);
        for (int i = 1; i <= 8; i++)
        {
            Assert.True(level["Tower" + i].activeSelf);
        }
    }

    [Fact]
    public void UnlistedAnimationLeavesEveryListedBoolOff()
    {
        im.AnimationSetter("Dancing");
        foreach (string name in bb.animations)
        {
            Assert.False(bb.myAnimator.GetBool(name));
        }
    }

    [Fact]
    public void SoundManagerPlaysTheNamedClipAtThePlace()
    {
        SoundManager.Instance.PlaySound("Jump", new Vector3(1, 2, 3), 0.5f);
        Assert.Equal("sound Jump at (1.00, 2.00, 3.00) volume 0.5" + Environment.NewLine, output.ToString());
    }

    [Fact]
    public void SoundWithNoClipPlaysNothing()
    {
        SoundManager.Instance.PlaySound("Thunder", Vector3.zero);
        Assert.Equal("", output.ToString());
    }
}
