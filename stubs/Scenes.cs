// Stand-in for the Unity engine: scene loading. The host builds each scene when sceneLoaded fires.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static string active;
        internal static readonly List<(AsyncOperation op, string name)> pending = new List<(AsyncOperation, string)>();

        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { name = active };

        // The old scene's objects are destroyed, then the new scene is built.
        public static void LoadScene(string sceneName)
        {
            foreach (var root in Engine.objects.Where(o => o.transform.parent is null).ToList()) Engine.DestroyNow(root);
            active = sceneName;
            sceneLoaded?.Invoke(new Scene { name = sceneName });
        }

        // The load's progress rises over a few frames to 0.9; on the next frame the scene switches.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            pending.Add((op, sceneName));
            return op;
        }

        internal static void Advance()
        {
            foreach (var (op, name) in pending.ToArray())
            {
                if (op.progress < 0.9f) { op.progress = Math.Min(0.9f, op.progress + 0.3f); continue; }
                pending.Remove((op, name));
                LoadScene(name);
                op.progress = 1f;
                op.isDone = true;
            }
        }
    }
}
