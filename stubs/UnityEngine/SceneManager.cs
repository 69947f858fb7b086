// Stand-in for the Unity engine: scenes by build index. A scene holds nothing of its own; loading one clears the objects not kept across loads.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static int active;
        static int? pending;
        static readonly List<(AsyncOperation op, int index)> loading = new List<(AsyncOperation, int)>();

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        // Takes effect at the end of this frame.
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        // Progress climbs to 0.9 over three frames and holds there until allowSceneActivation; then the scene switches and isDone.
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation { allowSceneActivation = true };
            loading.Add((op, sceneBuildIndex));
            return op;
        }

        // Run by the frame loop after the end-of-frame destroys.
        internal static void Update()
        {
            if (pending.HasValue)
            {
                int i = pending.Value;
                pending = null;
                Switch(i);
            }
            foreach (var (op, index) in loading.ToArray())
            {
                if (op.progress < 0.9f) { op.progress = System.Math.Min(0.9f, op.progress + 0.3f); continue; }
                if (!op.allowSceneActivation) continue;
                loading.Remove((op, index));
                Switch(index);
                op.progress = 1f;
                op.isDone = true;
            }
        }

        static void Switch(int index)
        {
            foreach (var root in World.roots.ToArray())
                if (!root.dontDestroyOnLoad) World.DestroyNow(root);
            active = index;
        }

        internal static void Reset()
        {
            active = 0;
            pending = null;
            loading.Clear();
        }
    }
}
