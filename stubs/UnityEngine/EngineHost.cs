// Stand-in engine (for Unity): the host API and the frame loop (life cycle, coroutines, invokes, deferred destroys).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        // The host's scene table: builds the named scene's root objects (new GameObject + AddComponent + field values).
        public static Action<string> SceneBuilder;
        // The host's prefab table for Resources.Load<GameObject>(path); null -> a blank placeholder.
        public static Func<string, GameObject> PrefabBuilder;
        // Lengths of serialized arrays filled on table objects, by "Type.field"; else long enough for the code's constant indices.
        public static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int>();
        // Where log lines go.
        public static Action<string> Log = Console.WriteLine;
        public static bool QuitRequested;
        // A request is under way: the game's timeouts for its answer should see real time.
        public static bool Waiting => WWW.inFlight > 0;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        internal static readonly List<(MonoBehaviour mb, string name, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static float fixedTime;

        // Runs one frame of dt seconds (game time moves by dt * Time.timeScale).
        public static void Frame(float dt)
        {
            Time.frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            for (int n = 0; fixedTime + Time.fixedDeltaTime <= Time.time && n < 10; n++)
            {
                fixedTime += Time.fixedDeltaTime;
                float d = Time.deltaTime; Time.deltaTime = Time.fixedDeltaTime;
                Each("FixedUpdate");
                try { Physics.Step(Time.fixedDeltaTime); } catch (Exception e) { Debug.LogException(e); }
                Routines(Coroutine.Fixed);
                Time.deltaTime = d;
            }
            if (fixedTime + Time.fixedDeltaTime <= Time.time) fixedTime = Time.time;
            foreach (var mb in behaviours.ToArray())
                if (mb.on && !mb.started && mb)
                {
                    mb.started = true;
                    if (Call(mb, "Start") is IEnumerator e) mb.StartCoroutine(e);
                }
            Each("Update");
            Routines(Coroutine.Update);
            foreach (var iv in invokes.ToArray())
                if (iv.at <= Time.time || !iv.mb) { invokes.Remove(iv); if (iv.mb) Call(iv.mb, iv.name); }
            Each("LateUpdate");
            Flush();
            Routines(Coroutine.EndOfFrame);
            Flush();
            Input.EndFrame();
            SceneManagement.SceneManager.Process();
        }

        // As in Unity, an exception left unhandled on one of the game's own threads (its socket readers) is logged and ends
        // only that thread, not the program.
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            try { System.Runtime.ExceptionServices.ExceptionHandling.SetUnhandledExceptionHandler(e => { Debug.LogException(e); return true; }); }
            catch (InvalidOperationException) { }
        }

        // Drops all engine state (tests); $GAME_PERSISTENT_DATA_PATH is read again.
        public static void Reset()
        {
            foreach (var g in SceneManagement.SceneManager.Roots(h => true)) Object.DestroyImmediate(g);
            objects.Clear(); behaviours.Clear(); routines.Clear(); doomed.Clear(); invokes.Clear();
            Time.Reset(); fixedTime = 0; QuitRequested = false;
            Resources.cache.Clear(); prefabs.Clear(); PlayerPrefs.Clear();
            Application.persistentDataPath = null;
            SceneManagement.SceneManager.Reset();
            Input.Reset(); Physics.Reset();
        }

        // The loaded scenes (the active one first) and then DontDestroyOnLoad, each with its root objects.
        public static IEnumerable<(string scene, GameObject[] roots)> Scenes()
        {
            foreach (var s in SceneManagement.SceneManager.loaded.ToArray()) yield return (s.name, SceneManagement.SceneManager.Roots(h => h == s.handle));
            yield return ("DontDestroyOnLoad", SceneManagement.SceneManager.Roots(h => h == -1));
        }

        // OnApplicationPause/Focus/Quit from the host.
        public static void SendToAll(string message, params object[] args)
        {
            foreach (var mb in behaviours.ToArray()) if (mb.on && mb) Call(mb, message, args);
        }

        static void Each(string message)
        {
            foreach (var mb in behaviours.ToArray())
                if (mb.on && mb.started && mb) Call(mb, message);
        }

        static void Routines(int phase)
        {
            foreach (var c in routines.ToArray())
                if (!c.done && c.Ready(phase)) c.Step();
            routines.RemoveAll(c => c.done);
        }

        // Destroys what is due (Destroy is deferred to the end of the frame, or later with a delay).
        internal static void Flush()
        {
            for (int i = 0; i < doomed.Count; i++)
                if (doomed[i].at <= Time.time) { var o = doomed[i].obj; doomed.RemoveAt(i--); Object.DestroyImmediate(o); }
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo Method(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (var b = t; m == null && b != null && b != typeof(MonoBehaviour); b = b.BaseType)
                foreach (var x in b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (x.Name == name && !x.IsGenericMethod) { m = x; break; }
            return methods[(t, name)] = m;
        }

        // Calls a message method by name, as Unity does; an exception is logged and the frame goes on.
        internal static object Call(object target, string name, params object[] args)
        {
            var m = Method(target.GetType(), name);
            if (m == null) return null;
            var ps = m.GetParameters();
            if (ps.Length != args.Length) { if (ps.Length > 0) return null; args = null; }
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }
    }
}
