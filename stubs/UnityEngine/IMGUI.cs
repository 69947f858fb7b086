// Stand-in for the Unity engine: immediate-mode GUI (GUI, GUILayout, GUIStyle) — records what is drawn, buttons answer the host's clicks.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
        public Texture2D background { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            fontSize = other.fontSize; wordWrap = other.wordWrap;
            normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
        }
        public int fontSize { get; set; }
        public bool wordWrap { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public class GUISkin
    {
        public GUIStyle button { get; set; } = new GUIStyle();
    }

    public sealed class GUILayoutOption
    {
        internal readonly string kind; internal readonly float value;
        internal GUILayoutOption(string kind, float value) { this.kind = kind; this.value = value; }
    }

    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static GUISkin skin { get; set; } = new GUISkin();

        internal static List<string> drawing = new List<string>();
        internal static List<string> lastFrame = new List<string>();
        internal static string click;     // label the host clicks in the next frame
        static string clicking;           // label clicked in this frame

        internal static void BeginFrame() { drawing = new List<string>(); clicking = click; click = null; }
        internal static void EndFrame() { lastFrame = drawing; clicking = null; }

        internal static void AddLabel(string text) => drawing.Add(text ?? "");
        internal static bool AddButton(string text)
        {
            drawing.Add("[" + text + "]");
            // Only the first button with the clicked label in a frame returns true, as clicking is
            // then cleared.
            if (clicking == null || clicking != text) return false;
            clicking = null;
            return true;
        }

        /// <summary>
        /// Box and DrawTexture draw and record nothing, where Unity paints the box or texture.
        /// </summary>
        public static void Box(Rect position, Texture image) { }
        public static void DrawTexture(Rect position, Texture image) { }
        public static void Label(Rect position, string text, GUIStyle style) => AddLabel(text);
        public static bool Button(Rect position, string text, GUIStyle style) => AddButton(text);
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) => new GUILayoutOption("width", width);
        public static GUILayoutOption Height(float height) => new GUILayoutOption("height", height);
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        /// <summary>
        /// Returns the position unchanged, where Unity returns it scrolled by the user.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) => scrollPosition;
        public static void EndScrollView() { }
        public static bool Button(string text, params GUILayoutOption[] options) => GUI.AddButton(text);
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) => GUI.AddButton(text);
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) => GUI.AddLabel(text);
        /// <summary>
        /// Returns the text unchanged, where Unity returns the edited text.
        /// </summary>
        public static string TextField(string text, params GUILayoutOption[] options) { GUI.AddLabel("<" + text + ">"); return text; }
    }
}
