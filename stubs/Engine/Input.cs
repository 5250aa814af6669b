// Stand-in for the Unity engine's input: Input (keys, mouse buttons, named buttons and axes, touches,
// gyro), Touch, Gyroscope and Event. Nothing is pressed unless the host or a test says so through
// PressKey/ReleaseKey, PressButton/ReleaseButton, SetAxis and SetTouches. A press or release made
// between frames is "down" or "up" during the next frame only. Named buttons and axes are not tied to
// keys. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        // Key or button -> the frame during which it went down / up.
        static readonly Dictionary<KeyCode, int> keyDown = new Dictionary<KeyCode, int>();
        static readonly Dictionary<KeyCode, int> keyUp = new Dictionary<KeyCode, int>();
        static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        static readonly Dictionary<string, int> buttonDown = new Dictionary<string, int>();
        static readonly Dictionary<string, int> buttonUp = new Dictionary<string, int>();
        static readonly HashSet<string> buttonsHeld = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Touch[] currentTouches = new Touch[0];
        static readonly Gyroscope gyroscope = new Gyroscope();

        static Input() { Engine.Resetting += Clear; }

        /// <summary>Releases everything, silently.</summary>
        public static void Clear()
        {
            keyDown.Clear(); keyUp.Clear(); keysHeld.Clear();
            buttonDown.Clear(); buttonUp.Clear(); buttonsHeld.Clear();
            axes.Clear();
            currentTouches = new Touch[0];
            gyroscope.enabled = false;
        }

        public static void PressKey(KeyCode key)
        {
            if (keysHeld.Add(key)) keyDown[key] = Time.frameCount;
        }
        public static void ReleaseKey(KeyCode key)
        {
            if (keysHeld.Remove(key)) keyUp[key] = Time.frameCount;
        }
        public static void PressButton(string buttonName)
        {
            if (buttonsHeld.Add(buttonName)) buttonDown[buttonName] = Time.frameCount;
        }
        public static void ReleaseButton(string buttonName)
        {
            if (buttonsHeld.Remove(buttonName)) buttonUp[buttonName] = Time.frameCount;
        }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        /// <summary>The touches reported from now on, until set again.</summary>
        public static void SetTouches(params Touch[] touches) { currentTouches = touches == null ? new Touch[0] : (Touch[])touches.Clone(); }

        static bool ThisFrame<T>(Dictionary<T, int> frames, T key)
        {
            int frame;
            return frames.TryGetValue(key, out frame) && frame == Time.frameCount;
        }

        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return ThisFrame(keyDown, key); }
        public static bool GetKeyUp(KeyCode key) { return ThisFrame(keyUp, key); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

        public static bool GetButton(string buttonName) { return buttonsHeld.Contains(buttonName); }
        public static bool GetButtonDown(string buttonName) { return ThisFrame(buttonDown, buttonName); }
        public static bool GetButtonUp(string buttonName) { return ThisFrame(buttonUp, buttonName); }
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }

        public static int touchCount { get { return currentTouches.Length; } }
        public static Touch[] touches { get { return (Touch[])currentTouches.Clone(); } }
        public static Touch GetTouch(int index) { return currentTouches[index]; }

        public static Gyroscope gyro { get { return gyroscope; } }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }
    }

    public class Event
    {
        public KeyCode keyCode { get; set; }
    }
}
