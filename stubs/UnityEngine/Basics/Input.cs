// Stand-in for UnityEngine.Input (plain): state the console or tests set (Press/Release keys and mouse buttons,
// mousePosition, touches, axes). A press shows as "Down" in the first frame that asks for it, a release as "Up".
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition, rawPosition;
        public float deltaTime;
        public int tapCount;
        public TouchPhase phase;
    }

    public static class Input
    {
        class State { public bool held; public int downFrame = -2, upFrame = -2; public bool downPending, upPending; }
        static readonly Dictionary<KeyCode, State> keys = new Dictionary<KeyCode, State>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;
        public static Vector2 mouseScrollDelta;
        public static readonly List<Touch> touches = new List<Touch>();
        public static string[] joystickNames = new string[0];
        public static bool multiTouchEnabled = true;

        static State Get(KeyCode k) { if (!keys.TryGetValue(k, out var s)) keys[k] = s = new State(); return s; }
        public static void Press(KeyCode k) { var s = Get(k); if (!s.held) { s.held = true; s.downPending = true; } }
        public static void Release(KeyCode k) { var s = Get(k); if (s.held) { s.held = false; s.upPending = true; } }
        public static void Click(KeyCode k) { Press(k); Release(k); }
        public static void SetMouseButton(int button, bool held) { if (held) Press(KeyCode.Mouse0 + button); else Release(KeyCode.Mouse0 + button); }
        public static void SetAxis(string name, float value) { axes[name] = value; }
        public static void ResetState() { keys.Clear(); axes.Clear(); touches.Clear(); mousePosition = Vector3.zero; }

        static bool Down(KeyCode k)
        {
            var s = Get(k);
            if (s.downPending) { s.downPending = false; s.downFrame = EngineLoop.FrameCount; }
            return s.downFrame == EngineLoop.FrameCount;
        }
        static bool Up(KeyCode k)
        {
            var s = Get(k);
            if (s.upPending) { s.upPending = false; s.upFrame = EngineLoop.FrameCount; }
            return s.upFrame == EngineLoop.FrameCount;
        }
        // A press and release between two frames still counts as held for the frame that sees the press.
        static bool Held(KeyCode k) => Get(k).held || Down(k);

        public static bool GetKey(KeyCode k) => Held(k);
        public static bool GetKeyDown(KeyCode k) => Down(k);
        public static bool GetKeyUp(KeyCode k) => !Down(k) && Up(k);
        public static bool GetMouseButton(int b) => Held(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonDown(int b) => Down(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonUp(int b) => !Down(KeyCode.Mouse0 + b) && Up(KeyCode.Mouse0 + b);
        /// <summary>
        /// Any axis name with a nonzero value counts as a held button. Unity reads buttons
        /// configured in the Input Manager.
        /// </summary>
        public static bool GetButton(string name) => GetAxis(name) != 0;
        /// <summary>
        /// An unknown name gives 0 here. Unity throws an ArgumentException for an axis that is not
        /// set up.
        /// </summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0f;
        /// <summary>
        /// Returns the same value as GetAxis. In Unity, GetAxis applies smoothing for keyboard and
        /// joystick input, while GetAxisRaw does not.
        /// </summary>
        public static float GetAxisRaw(string name) => GetAxis(name);
        public static string[] GetJoystickNames() => joystickNames;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int i) => touches[i];
        public static bool touchSupported => true;

        public static bool anyKey { get { foreach (var k in new List<KeyCode>(keys.Keys)) if (Held(k)) return true; return false; } }
        public static bool anyKeyDown { get { foreach (var k in new List<KeyCode>(keys.Keys)) if (Down(k)) return true; return false; } }
    }
}
