// Stand-in engine (for Unity): Resources, TextAsset, ScriptableObject table assets and PlayerPrefs, read from and kept in files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public partial class TextAsset
    {
        public string text { get; }
        public byte[] bytes { get; }
        internal TextAsset(byte[] data) { bytes = data; text = Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); }
        public override string ToString() => text;
    }

    public partial class ScriptableObject
    {
        static readonly Dictionary<Type, ScriptableObject> tables = new Dictionary<Type, ScriptableObject>();
        // The table asset of this type: Assets/Tables/<TypeName>.json (an empty asset when there is none).
        internal static ScriptableObject Table(Type t)
        {
            if (tables.TryGetValue(t, out var so)) return so;
            so = (ScriptableObject)Activator.CreateInstance(t, true);
            so.name = t.Name;
            var file = Path.Combine(Application.dataPath, "Tables", t.Name + ".json");
            if (File.Exists(file)) Serialization.FromJson(so, JsonDocument.Parse(File.ReadAllText(file)).RootElement);
            tables[t] = so;
            EngineHost.Call(so, "Awake");
            EngineHost.Call(so, "OnEnable");
            return so;
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        public static Object Load(string path) => Load(path, File.Exists(TextFile(path)) ? typeof(TextAsset) : typeof(GameObject));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        // Text from Assets/Resources/<path>.txt, prefabs from the host's table (else a blank placeholder), art as blank named placeholders.
        public static Object Load(string path, Type type)
        {
            if (cache.TryGetValue((path, type), out var o) && o) return o;
            // A ScriptableObject type gets its single table whatever the path, and a type not
            // handled by these branches gets a new blank instance named after the path; Unity
            // loads the asset stored at that path, or gives null.
            if (type == typeof(TextAsset) || type == typeof(Object) && File.Exists(TextFile(path)))
                o = File.Exists(TextFile(path)) ? new TextAsset(File.ReadAllBytes(TextFile(path))) : null;
            else if (type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type))
            {
                var g = EngineHost.Prefab(path);
                o = type == typeof(GameObject) || type == typeof(Object) ? g : g.GetComponent(type);
            }
            else if (typeof(ScriptableObject).IsAssignableFrom(type)) o = ScriptableObject.Table(type);
            else o = (Object)Activator.CreateInstance(type, true);
            if (o is null) return null;
            if (!(o is GameObject) && !(o is Component)) o.name = Path.GetFileName(path);
            return cache[(path, type)] = o;
        }

        static string TextFile(string path) => Path.Combine(Application.dataPath, "Resources", path + ".txt");

        /// <summary>
        /// Unloads nothing here and is done at once, whereas Unity frees assets that nothing refers
        /// to.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { done = true };
    }

    // Kept in PlayerPrefs.json under Application.persistentDataPath.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string File_ => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, string> P => prefs ??= File.Exists(File_) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(File_)) : new Dictionary<string, string>();
        internal static void Clear() => prefs = null;

        /// <summary>
        /// Each set writes the file at once here; Unity keeps changes in memory until Save or quit.
        /// </summary>
        public static void SetString(string key, string value) { P[key] = value; Save(); }
        public static string GetString(string key, string defaultValue = "") => P.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static int GetInt(string key, int defaultValue = 0) => P.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static void Save() => File.WriteAllText(File_, JsonSerializer.Serialize(P));
    }
}
