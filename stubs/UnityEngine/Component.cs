// Stand-in engine (for Unity): Component, Behaviour and MonoBehaviour with Unity's life cycle, coroutines and Invoke.
using System;
using System.Collections;

namespace UnityEngine
{
    public partial class Component
    {
        internal GameObject go;
        internal bool real;
        internal override bool Alive => real && !destroyed;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public override string name { get => go?.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public bool CompareTag(string t) => go.CompareTag(t);
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();

        internal virtual void Remove()
        {
            go.comps.Remove(this);
            destroyed = true;
        }
    }

    public partial class Behaviour
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour mb && go != null && go.activeInHierarchy) { if (value) mb.Wake(); else mb.Sleep(); }
            }
        }
        public bool isActiveAndEnabled => _enabled && go != null && go.activeInHierarchy;
    }

    public partial class MonoBehaviour
    {
        internal bool awoken, on, started;

        internal void Wake()
        {
            if (go.pending || !go.activeInHierarchy || !this) return;
            if (!awoken) { awoken = true; EngineHost.Call(this, "Awake"); }
            if (enabled && !on && go.activeInHierarchy && this) { on = true; EngineHost.Call(this, "OnEnable"); }
        }

        internal void Sleep()
        {
            if (!on) return;
            on = false;
            EngineHost.Call(this, "OnDisable");
        }

        internal override void Remove()
        {
            Sleep();
            if (awoken) EngineHost.Call(this, "OnDestroy");
            StopAllCoroutines();
            EngineHost.behaviours.Remove(this);
            base.Remove();
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!this || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            EngineHost.routines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(IEnumerator routine) { foreach (var c in EngineHost.routines) if (c.routine == routine) c.done = true; }
        public void StopAllCoroutines() { foreach (var c in EngineHost.routines) if (c.owner == this) c.done = true; }

        /// <summary>
        /// A method name that is not found is dropped silently when it falls due here, while Unity
        /// logs that the method couldn't be called.
        /// </summary>
        public void Invoke(string methodName, float time) => EngineHost.invokes.Add((this, methodName, Time.time + time));
    }
}
