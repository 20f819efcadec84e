// Stand-in engine (for Unity): scenes built from the host's table (EngineHost.SceneBuilder).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        internal const int DontDestroy = -1;
        internal static readonly List<(string name, int handle)> loaded = new List<(string, int)>();
        static readonly List<(string name, bool load, LoadSceneMode mode, AsyncOperation op)> queue = new List<(string, bool, LoadSceneMode, AsyncOperation)>();
        static int next = 1, active, building;

        // The scene new objects go into: the one being built, else the active one.
        internal static int Current => building != 0 ? building : active;


        // Loading happens at the end of the frame, as in Unity (where it completes in the next frame).
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => queue.Add((sceneName, true, mode, null));
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            queue.Add((sceneName, true, mode, op));
            return op;
        }
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            queue.Add((sceneName, false, LoadSceneMode.Additive, op));
            return op;
        }

        internal static void Process()
        {
            var now = queue.ToList();
            foreach (var q in now)
            {
                if (q.op != null && !q.op.allowSceneActivation) break;
                queue.Remove(q);
                if (q.load) Load(q.name, q.mode); else Unload(q.name);
                if (q.op != null) q.op.done = true;
            }
        }

        /// <summary>
        /// Any name is accepted here: a scene is added and, in Single mode, the old ones are
        /// destroyed before the builder runs. Unity rejects a name missing from the build and keeps
        /// the current scenes.
        /// </summary>
        static void Load(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (var g in Roots(h => h != DontDestroy)) Object.DestroyImmediate(g);
                loaded.Clear();
            }
            var s = (name, handle: next++);
            loaded.Add(s);
            if (mode == LoadSceneMode.Single || active == 0) active = s.handle;
            building = s.handle;
            try { EngineHost.Build(() => EngineHost.SceneBuilder?.Invoke(name), false); }
            finally { building = 0; }
        }

        static void Unload(string name)
        {
            var s = loaded.FirstOrDefault(x => x.name == name);
            if (s.name == null) return;
            foreach (var g in Roots(h => h == s.handle)) Object.DestroyImmediate(g);
            loaded.Remove(s);
            // Unity will not unload the last loaded scene, but this removes it too and leaves no
            // active scene (handle 0).
            if (active == s.handle) active = loaded.Count > 0 ? loaded[0].handle : 0;
        }

        // The root objects of the scenes that pass the test, in order (DontDestroyOnLoad is the handle -1).
        internal static GameObject[] Roots(System.Func<int, bool> scene) =>
            EngineHost.objects.Where(g => g.transform.parent == null && scene(g.sceneHandle)).ToArray();

        internal static void Reset() { loaded.Clear(); queue.Clear(); active = building = 0; }
    }
}
