// Stand-in engine (for Unity): coroutines and the yield instructions they wait on.
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    // Anything yieldable that waits (WWW, a web request...) derives this: the coroutine resumes once keepWaiting is false.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal const int Update = 0, Fixed = 1, EndOfFrame = 2;
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        int phase, frame;
        float resumeAt;
        Func<bool> waiting;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        internal bool Ready(int p) => p == phase && frame < Time.frameCount && resumeAt <= Time.time && (waiting == null || !waiting());

        // Runs the routine to its next yield and notes what it waits on; it stops with its object.
        internal void Step()
        {
            if (!owner || !owner.gameObject.activeInHierarchy) { done = true; return; }
            frame = Time.frameCount;
            phase = Update; resumeAt = 0; waiting = null;
            try { if (!routine.MoveNext()) { done = true; return; } }
            catch (Exception e) { done = true; Debug.LogException(e); return; }
            switch (routine.Current)
            {
                case WaitForSeconds w: resumeAt = Time.time + w.seconds; break;
                case WaitForFixedUpdate _: phase = Fixed; break;
                case WaitForEndOfFrame _: phase = EndOfFrame; frame--; break;
                case Coroutine c: waiting = () => !c.done; break;
                case AsyncOperation op: waiting = () => !op.isDone; break;
                case CustomYieldInstruction y: waiting = () => y.keepWaiting; break;
                case IEnumerator e:
                    var inner = owner.StartCoroutine(e);
                    if (inner != null) waiting = () => !inner.done;
                    break;
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        public bool isDone => done;
        /// <summary>
        /// Progress takes only fixed values here (1 when done, 0.9 while scene activation is held
        /// back, else 0), while in Unity it rises during the load and stops at 0.9 until activation
        /// is allowed.
        /// </summary>
        public float progress => done ? 1 : allowSceneActivation ? 0 : 0.9f;
        public bool allowSceneActivation { get; set; } = true;
        /// <summary>
        /// Priority is only stored and orders nothing here, unlike Unity, where it sets the order
        /// in which pending async operations run.
        /// </summary>
        public int priority { get; set; }
    }
}
