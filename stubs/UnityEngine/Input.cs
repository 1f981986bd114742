// Stand-in for the Unity engine: input, time, cursor, camera, animator, log, sound and attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        A,
        D,
        R,
        S,
        U,
        W,
        Space
    }

    /// <summary>
    /// Reads what Engine.Step was told is held: key names, "Mouse0" for the left button, or axis names.
    /// </summary>
    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), heldBefore = new HashSet<string>();

        internal static void Hold(string[] names)
        {
            heldBefore = held;
            held = new HashSet<string>(names);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !heldBefore.Contains(key.ToString());
        public static bool GetMouseButton(int button) => held.Contains("Mouse" + button);
        public static float GetAxis(string axisName) => held.Contains(axisName) ? 1f : 0f;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public class Camera : Component
    {
        public float fieldOfView = 60f;

        /// <summary>
        /// The camera of the first active object tagged "MainCamera".
        /// </summary>
        public static Camera main => Engine.scene.Where(o => o.activeSelf && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// A name and nothing more: the sound itself is not to be had here.
    /// </summary>
    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Stands for the sound device: writes what would be heard as a line.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            Console.WriteLine("sound " + clip.name + " at " + position + " volume " + volume.ToString(CultureInfo.InvariantCulture));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    public class TooltipAttribute : PropertyAttribute
    {
        public readonly string tooltip;

        public TooltipAttribute(string tooltip)
        {
            this.tooltip = tooltip;
        }
    }
}
