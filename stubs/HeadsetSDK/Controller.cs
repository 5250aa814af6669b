// Stand-in for the headset SDK's controller input (Pvr_UnitySDKAPI.Controller). There is no controller
// here: nothing is pressed unless a test says so through PressKey/ReleaseKey/LongPressKey/Slide, and a
// press, release, long press or slide made between frames counts during the next frame only (the rule of
// UnityEngine.Input). By default the controller is connected with battery level 5; a test may set both.
// The enums come from src/Pvr_UnitySDKAPI. Not the SDK's code.
using System.Collections.Generic;
using UnityEngine;

namespace Pvr_UnitySDKAPI
{
    public static class Controller
    {
        // Key or direction -> the frame during which it happened.
        static readonly Dictionary<Pvr_KeyCode, int> keyDown = new Dictionary<Pvr_KeyCode, int>();
        static readonly Dictionary<Pvr_KeyCode, int> keyUp = new Dictionary<Pvr_KeyCode, int>();
        static readonly Dictionary<Pvr_KeyCode, int> keyLong = new Dictionary<Pvr_KeyCode, int>();
        static readonly Dictionary<Pvr_SlipDirection, int> slips = new Dictionary<Pvr_SlipDirection, int>();
        static readonly HashSet<Pvr_KeyCode> held = new HashSet<Pvr_KeyCode>();
        static readonly HashSet<Pvr_KeyCode> heldLong = new HashSet<Pvr_KeyCode>();
        static int longReleased = -1;

        /// <summary>The controller's battery level; 0 is empty. A test may set it.</summary>
        public static int BatteryLevel = 5;
        /// <summary>What UPvr_GetControllerState reports. A test may set it.</summary>
        public static ControllerState State = ControllerState.Connected;

        static Controller() { Engine.Resetting += Clear; }

        /// <summary>Releases everything, silently, and restores the defaults.</summary>
        public static void Clear()
        {
            keyDown.Clear();
            keyUp.Clear();
            keyLong.Clear();
            slips.Clear();
            held.Clear();
            heldLong.Clear();
            longReleased = -1;
            BatteryLevel = 5;
            State = ControllerState.Connected;
        }

        // ---- helpers for tests ----

        public static void PressKey(Pvr_KeyCode key)
        {
            if (held.Add(key)) keyDown[key] = Time.frameCount;
        }

        public static void ReleaseKey(Pvr_KeyCode key)
        {
            if (!held.Remove(key)) return;
            keyUp[key] = Time.frameCount;
            if (heldLong.Remove(key)) longReleased = Time.frameCount;
        }

        /// <summary>The key is held long enough to count as a long press (pressing it if it was not held).</summary>
        public static void LongPressKey(Pvr_KeyCode key)
        {
            PressKey(key);
            keyLong[key] = Time.frameCount;
            heldLong.Add(key);
        }

        public static void Slide(Pvr_SlipDirection direction)
        {
            slips[direction] = Time.frameCount;
        }

        /// <summary>True while a long-pressed key is held, and during the frame it is released.</summary>
        internal static bool LongPressClock
        {
            get { return heldLong.Count > 0 || longReleased == Time.frameCount; }
        }

        static bool ThisFrame<T>(Dictionary<T, int> frames, T key)
        {
            int frame;
            return frames.TryGetValue(key, out frame) && frame == Time.frameCount;
        }

        // ---- the SDK's API ----

        public static bool UPvr_GetKeyDown(Pvr_KeyCode key) { return ThisFrame(keyDown, key); }
        public static bool UPvr_GetKeyUp(Pvr_KeyCode key) { return ThisFrame(keyUp, key); }
        public static bool UPvr_GetKeyLongPressed(Pvr_KeyCode key) { return ThisFrame(keyLong, key); }
        public static bool UPvr_GetSlipDirection(Pvr_SlipDirection direction) { return ThisFrame(slips, direction); }
        public static ControllerState UPvr_GetControllerState() { return State; }
    }
}
