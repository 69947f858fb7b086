// Stand-in for the Unity engine: Input (keys, mouse, touches), fed by EngineHost.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Numbered in order from 0 here, unlike Unity, where many follow character codes (Space is 32,
    /// A is 97), so int casts differ.
    /// </summary>
    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow, F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<int> mouseDown = new HashSet<int>();
        internal static List<Touch> touchList = new List<Touch>();

        public static bool multiTouchEnabled { get; set; } = true;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => mouseDown.Contains(button);
        public static Vector3 mousePosition { get; internal set; }

        // With multi-touch off only the first finger is reported.
        public static Touch[] touches => multiTouchEnabled ? touchList.ToArray() : touchList.Take(1).ToArray();
        public static int touchCount => touches.Length;

        // A key or button is pressed for one frame.
        internal static void EndFrame()
        {
            down.Clear();
            mouseDown.Clear();
        }

        internal static void Reset()
        {
            down.Clear(); mouseDown.Clear();
            touchList = new List<Touch>();
            mousePosition = Vector3.zero;
            multiTouchEnabled = true;
        }
    }
}
