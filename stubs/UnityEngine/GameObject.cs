// Stand-in engine (for Unity): GameObject, its components, activation and destruction; table objects are lenient placeholders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed partial class GameObject
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool self = true, lenient, asset, pending;
        internal int sceneHandle;
        public Transform transform => (Transform)comps[0];
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is kept here, while Unity takes only layers 0 to 31 and logs an error for
        /// others.
        /// </summary>
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        // Placeholders (what a scene or prefab would hold) are lenient and UI-ready (a RectTransform).
        internal GameObject(string name, bool lenient)
        {
            this.name = name;
            sceneHandle = SceneManagement.SceneManager.Current;
            this.lenient = lenient;
            if (EngineHost.makingPrefab) { asset = this.lenient = true; EngineHost.made.Add(this); }
            else
            {
                EngineHost.objects.Add(this);
                if (EngineHost.deferring > 0) { pending = this.lenient = true; EngineHost.made.Add(this); }
            }
            Own(this.lenient ? new RectTransform() : new Transform());
        }

        void Own(Component c) { c.go = this; c.real = true; if (comps.Count == 0 || !(c is Transform)) comps.Add(c); else comps[0] = c; }

        public bool activeSelf => self;
        public bool activeInHierarchy => self && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }

        public void SetActive(bool value)
        {
            if (self == value) return;
            bool before = activeInHierarchy;
            self = value;
            if (before != activeInHierarchy) { if (value) Activate(); else Deactivate(); }
        }

        // Awake/OnEnable down the hierarchy of an object that became active.
        internal void Activate()
        {
            if (!activeInHierarchy || pending || destroyed) return;
            foreach (var c in comps.ToArray()) if (c is MonoBehaviour mb) mb.Wake();
            foreach (var t in transform.children.ToArray()) t.gameObject.Activate();
        }

        internal void Deactivate()
        {
            foreach (var c in comps.ToArray())
                if (c is MonoBehaviour mb) { mb.StopAllCoroutines(); mb.Sleep(); }
            foreach (var t in transform.children.ToArray()) t.gameObject.Deactivate();
        }

        /// <summary>
        /// Any string is compared here; Unity reports a tag that is not defined in the project as
        /// an error.
        /// </summary>
        public bool CompareTag(string t) => tag == t;

        /// <summary>
        /// An undefined tag just gives an empty array here, where Unity throws an exception.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            EngineHost.objects.Where(g => g.tag == tag && g.activeInHierarchy && g).ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t) => Attach(t, true);

        // Adds a component; live: fills a placeholder's serialized fields and wakes it now (else the caller does).
        internal Component Attach(Type t, bool live)
        {
            if (typeof(Transform).IsAssignableFrom(t)) { if (t == typeof(RectTransform)) Rect(); return transform; }
            var comp = Add(t);
            // the components it requires (which may require it in turn) come with it
            foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var need in new[] { r.t0, r.t1 })
                    if (need != null && comps.All(c => !need.IsInstanceOfType(c))) Attach(need, live);
            if (live && !pending)
            {
                if (lenient) Serialization.Fill(comp);
                if (comp is MonoBehaviour m) m.Wake();
            }
            return comp;
        }

        internal Component Add(Type t)
        {
            var comp = (Component)Activator.CreateInstance(t, true);
            Own(comp);
            if (comp is MonoBehaviour mb) EngineHost.behaviours.Add(mb);
            return comp;
        }

        // Gives the object a RectTransform in place of its Transform (UI objects).
        internal void Rect()
        {
            var old = transform;
            if (old is RectTransform) return;
            var r = new RectTransform();
            Own(r);
            r.Take(old);
            old.destroyed = true;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type t)
        {
            foreach (var c in comps) if (t.IsInstanceOfType(c)) return c;
            // a placeholder has whatever is asked of it
            if (lenient && !destroyed && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) return Attach(t, true);
            return null;
        }
        public T[] GetComponents<T>() => comps.OfType<T>().ToArray();

        internal void SetScene(int handle) => sceneHandle = handle;

        // DestroyImmediate: OnDisable, then OnDestroy, on the object and its children.
        internal void Destroyed()
        {
            if (destroyed) return;
            Deactivate();
            transform.SetParent(null, false);
            Kill();
        }

        internal void Kill()
        {
            if (destroyed) return;
            foreach (var t in transform.children.ToArray()) t.gameObject.Kill();
            foreach (var c in comps.ToArray()) if (c is MonoBehaviour mb) mb.Remove(); else c.destroyed = true;
            destroyed = true;
            EngineHost.objects.Remove(this);
        }
    }
}
