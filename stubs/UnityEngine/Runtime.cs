// Stand-in for the Unity engine: Time, Application, Debug, Screen and their enums (all driven by EngineHost).
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        internal static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;

        static double scaledTotal, unscaledTotal; // summed in double so long runs do not drift

        internal static void BeginFrame(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            scaledTotal += deltaTime;
            unscaledTotal += step;
            time = (float)scaledTotal;
            // Both values come from the summed frame steps, so realtimeSinceStartup here is frame
            // time and not the wall clock that Unity reads.
            unscaledTime = realtimeSinceStartup = (float)unscaledTotal;
        }

        internal static void Reset()
        {
            scaledTotal = unscaledTotal = 0;
            deltaTime = unscaledDeltaTime = time = unscaledTime = realtimeSinceStartup = 0;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum SystemLanguage { English = 10, ChineseSimplified = 40 }
    public enum LogType { Error, Log, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        // A desktop player: every iOS/Android branch takes its off-device path.
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isEditor => EngineHost.IsEditor;
        public static bool isPlaying => true;
        public static SystemLanguage systemLanguage => SystemLanguage.ChineseSimplified;
        /// <summary>
        /// This only prints the URL to stderr, while Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.Error.WriteLine("[OpenURL] " + url);
        /// <summary>
        /// This only sets quitRequested, while Unity closes the player.
        /// </summary>
        public static void Quit() => quitRequested = true;

        internal static bool quitRequested;
        internal static void Log(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);
    }

    public static class Debug
    {
        public static void Log(object message) => Write(LogType.Log, message?.ToString() ?? "Null", "");
        public static void LogError(object message) => Write(LogType.Error, message?.ToString() ?? "Null", "");
        public static void LogException(Exception exception) =>
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");

        // One console line per log (stderr), then the logMessageReceived handlers.
        static void Write(LogType type, string text, string stack)
        {
            if (EngineHost.LogToConsole)
            {
                string at = stack.Split('\n')[0].Trim();
                Console.Error.WriteLine($"[{type}] {text.Replace("\r", "").Replace("\n", "\\n")}" + (at.Length > 0 ? " (" + at + ")" : ""));
            }
            Application.Log(text, stack, type);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1920 by 1080, where Unity reports the current screen or window
        /// size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}
