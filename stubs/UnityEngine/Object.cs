// Stand-in engine (for Unity): UnityEngine.Object with Unity's null rules, Destroy, Instantiate, DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public partial class Object
    {
        internal bool destroyed;
        string _name = "";
        public virtual string name { get => _name; set => _name = value; }
        // False once destroyed, or for a component made with `new` rather than by the engine.
        internal virtual bool Alive => !destroyed;
        static bool IsNull(Object o) => ReferenceEquals(o, null) || !o.Alive;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object x ? this == x : o == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t)
        {
            if (obj) EngineHost.doomed.Add((obj, Time.time + t));
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!obj) return;
            // Objects marked as assets are destroyed here like any other, while Unity refuses to
            // destroy an asset and logs an error.
            if (obj is GameObject g) g.Destroyed();
            else if (obj is Component c && !(c is Transform)) c.Remove();
            else if (!(obj is Component)) obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var g = target as GameObject ?? (target as Component)?.gameObject;
            // A child object moves its whole root out of scene unloading here, while Unity only
            // warns that DontDestroyOnLoad works for root objects and does nothing.
            if (g) g.transform.root.gameObject.SetScene(SceneManagement.SceneManager.DontDestroy);
        }

        // The first live component of that type on an active object, as Unity's FindObjectOfType.
        public static T FindObjectOfType<T>() where T : Object =>
            EngineHost.objects.Where(g => g && g.activeInHierarchy).SelectMany(g => g.comps).OfType<T>().FirstOrDefault(c => c);

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, position, rotation);

        // A deep copy of a game object with its children and components; references inside the copied hierarchy point at the copies.
        static Object Clone(Object original, Vector3? pos, Quaternion? rot)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            if (!(original is GameObject) && !(original is Component))
            {
                var o = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, o, null, true);
                o.name = original.name + "(Clone)";
                return o;
            }
            var src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = Copy(src, map);
            copy.name = src.name + "(Clone)";
            foreach (var kv in map)
                if (kv.Key is Component c && !(c is Transform)) CopyFields(c, kv.Value, map, !(c is MonoBehaviour) || c.GetType().Assembly == typeof(Object).Assembly);
            var t = copy.transform;
            if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
            copy.Activate();
            return map[original];
        }

        static GameObject Copy(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, src.lenient) { tag = src.tag, layer = src.layer };
            g.self = src.self;
            map[src] = g;
            var t = src.transform;
            if (t is RectTransform r) { g.Rect(); ((RectTransform)g.transform).CopyRect(r); }
            g.transform.localPosition = t.localPosition; g.transform.localRotation = t.localRotation; g.transform.localScale = t.localScale;
            map[t] = g.transform;
            foreach (var c in src.comps)
                if (!(c is Transform)) { var n = g.Add(c.GetType()); map[c] = n; if (c is Behaviour b) ((Behaviour)n).enabled = b.enabled; }
            for (int i = 0; i < t.childCount; i++) Copy(t.GetChild(i).gameObject, map).transform.SetParent(g.transform, false);
            return g;
        }

        // Copies the fields (all of an engine component, the serialized ones of a script), remapping references into the copy.
        static void CopyFields(object from, object to, Dictionary<Object, Object> map, bool all)
        {
            for (var t = from.GetType(); t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && (all || Serialization.IsSerialized(f))) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map != null && map.TryGetValue(o, out var n) ? n : o;
            if (v is Array a)
            {
                var b = (Array)a.Clone();
                if (map != null && !a.GetType().GetElementType().IsValueType) for (int i = 0; i < b.Length; i++) b.SetValue(Remap(b.GetValue(i), map), i);
                return b;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                var n2 = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in l) n2.Add(Remap(x, map));
                return n2;
            }
            // engine-side helper objects (UnityEvent listeners and such) start fresh on the copy; the game's serializable classes are copied
            var t = v?.GetType();
            bool engine = t?.Assembly == typeof(Object).Assembly;
            if (t == null || !t.IsClass || !(engine || t.IsSerializable && t.Assembly != typeof(object).Assembly) || t.GetConstructor(Type.EmptyTypes) == null) return v;
            var copy = Activator.CreateInstance(t);
            if (!engine) CopyFields(v, copy, map, false);
            return copy;
        }
    }
}
