// Part of the stand-in engine for Unity: input fed by the host, the screen, the device and the platform bridges.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        Mouse0 = 323, Mouse1, Mouse2
    }

    // The host sets axes and presses and releases keys (mouse buttons are Mouse0..Mouse2) between frames; the engine calls EndFrame after each frame.
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), release = new HashSet<KeyCode>();
        // fingers on the screen: the host's tap (a call or click) lasts one frame
        public static int touchCount { get; set; }
        public static bool GetKey(KeyCode k) => held.Contains(k);
        public static bool GetKeyDown(KeyCode k) => down.Contains(k);
        public static bool GetKeyUp(KeyCode k) => up.Contains(k);
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;
        public static void SetAxis(string name, float value) => axes[name] = Mathf.Clamp(value, -1, 1);
        public static bool GetMouseButtonDown(int b) => GetKeyDown(KeyCode.Mouse0 + b);

        public static void SetKey(KeyCode k, bool pressed)
        {
            if (pressed) { if (held.Add(k)) down.Add(k); }
            else if (held.Remove(k)) up.Add(k);
        }
        // down for the next frame, released in the one after
        public static void PressKey(KeyCode k) { SetKey(k, true); release.Add(k); }
        public static void EndFrame()
        {
            down.Clear(); up.Clear();
            touchCount = 0;
            foreach (var k in release) SetKey(k, false);
            release.Clear();
        }
        public static void Reset() { axes.Clear(); held.Clear(); down.Clear(); up.Clear(); release.Clear(); touchCount = 0; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1, SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class SystemInfo
    {
        // a stable id for this machine and user (the host may set another, e.g. for a second player)
        public static string deviceUniqueIdentifier { get; set; } = Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant();
        public static string deviceModel => "Stand-in PC (" + Environment.OSVersion.Platform + ")";
    }

    public static class Handheld
    {
        public static void Vibrate() { }
    }

    public class GUIStyleState
    {
        public Color textColor = new Color(0, 0, 0);
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
    }

    // OnGUI is never called here: immediate-mode GUI draws nothing and no button is ever pressed.
    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) { }
    }

    public static class GUILayout
    {
        public static bool Button(string text, params object[] options) => false;
    }

    // No Java here: calls are logged and return defaults.
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        public void Call(string methodName, params object[] args) => Debug.Log("[no Java] " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        public T Call<T>(string methodName, params object[] args) { Call(methodName, args); return default; }
        public T GetStatic<T>(string fieldName)
        {
            Debug.Log("[no Java] " + className + "." + fieldName);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default;
        }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
