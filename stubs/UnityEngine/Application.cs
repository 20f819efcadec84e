// Stand-in engine (for Unity): Application, Time and Debug.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        // The desktop platform the code has paths for.
        public static RuntimePlatform platform => RuntimePlatform.WindowsEditor;
        static string data;
        // The repository's Assets folder, found upward from the working folder or the program's folder.
        public static string dataPath => data ??= Find(Directory.GetCurrentDirectory()) ?? Find(AppContext.BaseDirectory) ?? Path.GetFullPath("Assets");
        static string Find(string dir)
        {
            for (var d = new DirectoryInfo(dir); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "Assets"))) return Path.Combine(d.FullName, "Assets").Replace('\\', '/');
            return null;
        }
        static string persistent;
        // A writable folder: $GAME_PERSISTENT_DATA_PATH, else one in the user's local data.
        public static string persistentDataPath
        {
            get
            {
                if (persistent == null)
                {
                    persistent = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH");
                    if (string.IsNullOrEmpty(persistent)) persistent = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "TopGame");
                    Directory.CreateDirectory(persistent);
                }
                return persistent;
            }
            internal set => persistent = value;
        }
        /// <summary>
        /// Starts at 30 here; in Unity it starts at -1, meaning the platform's default rate.
        /// </summary>
        public static int targetFrameRate { get; set; } = 30;
        /// <summary>
        /// Always reports a local network here, whereas Unity reports the device's actual
        /// connection.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static void Quit()
        {
            EngineHost.SendToAll("OnApplicationQuit");
            foreach (var g in SceneManagement.SceneManager.Roots(h => true)) Object.DestroyImmediate(g);
            EngineHost.QuitRequested = true;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        internal static int frameCount;
        public static float timeScale { get; set; } = 1;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        internal static void Reset() { time = deltaTime = 0; frameCount = 0; timeScale = 1; fixedDeltaTime = 0.02f; }
    }

    public class Logger
    {
        public bool logEnabled { get; set; } = true;
    }

    // Log lines go to the console (EngineHost.Log), unless Debug.logger.logEnabled is off.
    public static class Debug
    {
        public static Logger logger { get; } = new Logger();
        static void Write(string kind, object message)
        {
            if (logger.logEnabled) EngineHost.Log(kind + (message == null ? "Null" : message.ToString()));
        }
        public static void Log(object message) => Write("", message);
        public static void LogError(object message) => Write("[Error] ", message);
        public static void LogException(Exception exception) => Write("[Exception] ", exception);
        /// <summary>
        /// Draws nothing here; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0) { }
    }
}
