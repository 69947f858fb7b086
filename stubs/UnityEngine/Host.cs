// Stand-in for the Unity engine: EngineHost, the one door through which the Player and the tests drive the engine stand-in.
//
//   EngineHost.Reset()                 a fresh empty world: every object destroyed (kept-on-load ones too), scene 0, time and
//                                      frame 0, timeScale 1, input cleared, Quit flag cleared, Random reseeded (0),
//                                      PlayerPrefs reloaded from its file, Resources cache dropped; then raises WorldReset.
//   EngineHost.Frame(step = 1/30)      one frame of `step` seconds: Start (new components), Update, coroutines, Invoke timers,
//                                      LateUpdate, FrameTick(deltaTime, unscaledDeltaTime), OnGUI, end-of-frame destroys,
//                                      a pending scene load. (Awake/OnEnable run when objects are created or activated.)
//   EngineHost.Advance(seconds, step)  as many frames of `step` as make up `seconds` (rounded up).
//   EngineHost.PressKey(key)           the key is down in the next frame (GetKeyDown/GetKey), up in the one after.
//   EngineHost.ClickMouse(position, button = 0)  the button is down in the next frame at that position.
//   EngineHost.SetTouches(touches) / ClearTouches()  the touches reported until changed.
//   EngineHost.ClickGui(label)         GUI.Button/GUILayout.Button with that label returns true in the next frame.
//   EngineHost.GuiLines                the labels ("text") and buttons ("[text]") drawn by OnGUI in the last frame.
//   EngineHost.QuitRequested           Application.Quit was called.
//   EngineHost.Roots                   the root GameObjects of the scene, in creation order.
//   EngineHost.SetSaveDir(folder)      PlayerPrefs use <folder>/PlayerPrefs.json from now on (reloaded).
//   EngineHost.LogToConsole            Debug.Log* lines go to stderr (default true).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static event Action WorldReset;
        public static event Action<float, float> FrameTick;

        public static bool LogToConsole { get; set; } = true;
        /// <summary>Application.isEditor: false, a player build, unless the host runs as the editor.</summary>
        public static bool IsEditor { get; set; }
        public static bool QuitRequested => Application.quitRequested;
        public static IReadOnlyList<GameObject> Roots => World.roots.ToArray();
        public static IReadOnlyList<string> GuiLines => GUI.lastFrame;

        public static void Reset()
        {
            World.Clear();
            Resources.ClearCache();
            SceneManagement.SceneManager.Reset();
            Time.Reset();
            Input.Reset();
            GUI.click = null;
            GUI.lastFrame = new List<string>();
            Application.quitRequested = false;
            IsEditor = false;
            Random.InitState(0);
            PlayerPrefs.Reload();
            WorldReset?.Invoke();
        }

        public static void Frame(float step = 1f / 30) => World.RunFrame(step);

        public static void Advance(float seconds, float step = 1f / 30)
        {
            int frames = (int)Math.Ceiling(seconds / step - 1e-4);
            for (int i = 0; i < frames; i++) Frame(step);
        }

        public static void PressKey(KeyCode key) => Input.down.Add(key);
        public static void ClickMouse(Vector3 position, int button = 0) { Input.mousePosition = position; Input.mouseDown.Add(button); }
        public static void SetTouches(params Touch[] touches) => Input.touchList = new List<Touch>(touches);
        public static void ClearTouches() => Input.touchList = new List<Touch>();
        public static void ClickGui(string label) => GUI.click = label;
        public static void SetSaveDir(string folder) => PlayerPrefs.SetDir(folder);

        internal static void RaiseFrameTick(float deltaTime, float unscaledDeltaTime) => FrameTick?.Invoke(deltaTime, unscaledDeltaTime);
    }
}
