// Stand-in of Unity's legacy Input and KeyCode (not the engine): states the host sets (see Host.cs).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Key codes with Unity's numeric values.</summary>
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }

    /// <summary>Keys, mouse buttons and axes over the host's states; Down/Up are true in the one frame after the change.
    /// Axes: "Horizontal"/"Vertical" from A/D, W/S and arrows (GetAxis eases at 3 units/s, as Unity's defaults),
    /// "Mouse X"/"Mouse Y" = 0.1 × the cursor's move since last frame, "Mouse ScrollWheel" = 0.1 × scroll.y.</summary>
    public static class Input
    {
        private static readonly Dictionary<KeyCode, (bool held, int frame)> _keys = new Dictionary<KeyCode, (bool, int)>();
        private static readonly Dictionary<string, float> _smooth = new Dictionary<string, float>();
        private static Vector3 _mouse, _lastMouse;
        private static Vector2 _mouseDelta;

        /// <summary>The host's cursor; the screen centre while the cursor is locked, as in Unity.</summary>
        public static Vector3 mousePosition
        {
            get => Cursor.lockState == CursorLockMode.Locked ? new Vector3(Screen.width / 2f, Screen.height / 2f, 0f) : _mouse;
            internal set => _mouse = value;
        }

        public static Vector2 mouseScrollDelta { get; internal set; }

        public static bool GetKey(KeyCode key) => _keys.TryGetValue(key, out var s) && s.held;
        public static bool GetKeyDown(KeyCode key) => _keys.TryGetValue(key, out var s) && s.held && s.frame == Time.frameCount;
        public static bool GetKeyUp(KeyCode key) => _keys.TryGetValue(key, out var s) && !s.held && s.frame == Time.frameCount;
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);

        public static float GetAxisRaw(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal":
                    return Keys(KeyCode.D, KeyCode.RightArrow) - Keys(KeyCode.A, KeyCode.LeftArrow);
                case "Vertical":
                    return Keys(KeyCode.W, KeyCode.UpArrow) - Keys(KeyCode.S, KeyCode.DownArrow);
                case "Mouse X":
                    return _mouseDelta.x * 0.1f;
                case "Mouse Y":
                    return _mouseDelta.y * 0.1f;
                case "Mouse ScrollWheel":
                    return mouseScrollDelta.y * 0.1f;
                default:
                    Debug.LogError("Input Axis " + axisName + " is not setup.");
                    return 0f;
            }
        }

        public static float GetAxis(string axisName)
        {
            return _smooth.TryGetValue(axisName, out float v) ? v : GetAxisRaw(axisName);
        }

        private static float Keys(KeyCode a, KeyCode b) => GetKey(a) || GetKey(b) ? 1f : 0f;

        internal static void SetKey(KeyCode key, bool held)
        {
            if (GetKey(key) != held)
                _keys[key] = (held, Time.frameCount);
        }

        /// <summary>Called at the start of a frame: mouse move since last frame and eased key axes.</summary>
        internal static void BeginFrame()
        {
            _mouseDelta = _mouse - _lastMouse;
            _lastMouse = _mouse;
            foreach (string axis in new[] { "Horizontal", "Vertical" })
            {
                float target = GetAxisRaw(axis);
                float v = _smooth.TryGetValue(axis, out float s) ? s : 0f;
                if (target != 0f && v != 0f && Mathf.Sign(target) != Mathf.Sign(v))
                    v = 0f;
                _smooth[axis] = Mathf.MoveTowards(v, target, 3f * Time.unscaledDeltaTime);
            }
        }

        internal static void EndFrame()
        {
            mouseScrollDelta = Vector2.zero;
        }

        internal static void Reset()
        {
            _keys.Clear();
            _smooth.Clear();
            mousePosition = _lastMouse = Vector3.zero;
            mouseScrollDelta = _mouseDelta = Vector2.zero;
        }
    }
}
