// Stands in for DOTween (DG.Tweening): tweens run on the engine's frames, reach their end values, then call OnComplete.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Linear, InQuad, OutQuad, OutCubic, OutQuart, InOutQuart, InOutQuint, InExpo, InBack, OutBounce }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360 }

    public class Tween
    {
        internal object target;
        internal float duration, delay, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool started, killed, relative;
        internal TweenCallback onComplete, onUpdate;
        internal Action startup;
        internal Action<float> apply;

        public Tween SetEase(Ease e) { ease = e; return this; }
        public Tween SetRelative() { relative = true; return this; }
        public Tween SetDelay(float d) { delay = d; return this; }
        public Tween SetLoops(int n, LoopType t = LoopType.Restart) { loops = n; loopType = t; return this; }
        public Tween OnComplete(TweenCallback c) { onComplete = c; return this; }
        public Tween OnUpdate(TweenCallback c) { onUpdate = c; return this; }
        /// <summary>
        /// Does nothing here, because tweens here start on their own and cannot be paused; in
        /// DOTween, Play resumes a paused tween.
        /// </summary>
        public Tween Play() { return this; }

        /// <summary>Advances by dt; false once the tween has ended or was killed.</summary>
        internal bool Tick(float dt)
        {
            if (killed || target is UnityEngine.Object o && o == null) return false;
            elapsed += dt;
            if (elapsed < delay) return true;
            if (!started) { started = true; startup?.Invoke(); }
            float pos = elapsed - delay, t;
            bool done = loops >= 0 && pos >= duration * loops;
            int i = done ? loops - 1 : duration > 0 ? (int)(pos / duration) : 0;
            t = done || duration <= 0 ? 1 : pos / duration - i;
            if (loopType == LoopType.Yoyo && i % 2 == 1) t = 1 - t;
            apply?.Invoke(Eval(ease, t));
            onUpdate?.Invoke();
            if (!done) return true;
            killed = true;
            onComplete?.Invoke();
            return false;
        }

        static float Eval(Ease e, float t)
        {
            switch (e)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return t * (2 - t);
                case Ease.OutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
                case Ease.OutQuart: return 1 - (float)Math.Pow(1 - t, 4);
                case Ease.InOutQuart: return t < 0.5f ? 8 * (float)Math.Pow(t, 4) : 1 - 8 * (float)Math.Pow(1 - t, 4);
                case Ease.InOutQuint: return t < 0.5f ? 16 * (float)Math.Pow(t, 5) : 1 - 16 * (float)Math.Pow(1 - t, 5);
                case Ease.InExpo: return t <= 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
                case Ease.InBack: return t * t * (2.70158f * t - 1.70158f);
                default: // OutBounce
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
            }
        }
    }

    public class Tweener : Tween { }

    public class Sequence : Tween { }

    public static class DOTween
    {
        /// <summary>
        /// A Sequence here holds no tweens and gets zero duration and no target, so it ends on the
        /// first frame after its delay and calls OnComplete then; DOTween's Sequence runs the
        /// tweens added to it, and its length comes from them.
        /// </summary>
        public static Sequence Sequence() { return TweenManager.Add(new Sequence(), null, 0, null, null); }
    }

    /// <summary>The DO... shortcuts the game calls; each tweens one value of its target from the value it has when the tween starts.</summary>
    public static class ShortcutExtensions
    {
        static Tweener To<T>(object target, float d, Func<T> get, Action<T> set, T end, Func<T, T, float, T> lerp)
        {
            T from = default(T);
            return TweenManager.Add(new Tweener(), target, d, () => from = get(), t => set(lerp(from, end, t)));
        }
        static Tweener To(object target, float d, Func<float> get, Action<float> set, float end, bool snapping = false)
        {
            var o = new VectorOptions { snapping = snapping };
            Tweener tw = null;
            // a relative tween (SetRelative) goes by end from where it starts
            return tw = To(target, d, get, set, end, (a, b, t) => o.Snap(a + (tw.relative ? b : b - a) * t));
        }
        /// <summary>
        /// Here SetRelative has no effect on Vector3 tweens, which always go to end; DOTween treats
        /// end as an offset from the start value for these too.
        /// </summary>
        static Tweener To(object target, float d, Func<Vector3> get, Action<Vector3> set, Vector3 end)
        {
            return To(target, d, get, set, end, (a, b, t) => a + (b - a) * t);
        }

        public static Tweener DOMove(this Transform t, Vector3 end, float d) { return To(t, d, () => t.position, v => t.position = v, end); }
        public static Tweener DOMoveY(this Transform t, float end, float d)
        {
            return To(t, d, () => t.position.y, y => { var p = t.position; p.y = y; t.position = p; }, end);
        }
        public static Tweener DOLocalMove(this Transform t, Vector3 end, float d) { return To(t, d, () => t.localPosition, v => t.localPosition = v, end); }
        public static Tweener DOLocalMoveX(this Transform t, float end, float d)
        {
            return To(t, d, () => t.localPosition.x, x => { var p = t.localPosition; p.x = x; t.localPosition = p; }, end);
        }
        public static Tweener DOLocalMoveY(this Transform t, float end, float d)
        {
            return To(t, d, () => t.localPosition.y, y => { var p = t.localPosition; p.y = y; t.localPosition = p; }, end);
        }
        public static Tweener DOLocalMoveZ(this Transform t, float end, float d)
        {
            return To(t, d, () => t.localPosition.z, z => { var p = t.localPosition; p.z = z; t.localPosition = p; }, end);
        }
        public static Tweener DOScale(this Transform t, Vector3 end, float d) { return To(t, d, () => t.localScale, v => t.localScale = v, end); }
        public static Tweener DOScale(this Transform t, float end, float d) { return t.DOScale(new Vector3(end, end, end), d); }

        /// <summary>Fast turns each angle the short way; FastBeyond360 goes from the current angles to the given ones as written.</summary>
        public static Tweener DORotate(this Transform t, Vector3 end, float d, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(t, d, () => t.rotation.eulerAngles, v => t.rotation = Quaternion.Euler(v), end, mode);
        }
        public static Tweener DOLocalRotate(this Transform t, Vector3 end, float d, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(t, d, () => t.localEulerAngles, v => t.localEulerAngles = v, end, mode);
        }
        static Tweener Rotate(Transform t, float d, Func<Vector3> get, Action<Vector3> set, Vector3 end, RotateMode mode)
        {
            return To(t, d, get, set, end, (a, b, k) => mode == RotateMode.FastBeyond360 ? a + (b - a) * k
                : a + new Vector3(Short(b.x - a.x), Short(b.y - a.y), Short(b.z - a.z)) * k);
        }
        static float Short(float delta) { return ((delta % 360 + 540) % 360) - 180; }

        /// <summary>Shakes around the start position with a strength that fades out, and ends back there.</summary>
        public static Tweener DOShakePosition(this Transform t, float d, Vector3 strength, int vibrato = 10, float randomness = 90)
        {
            // Here vibrato and randomness are ignored: each frame takes a new random offset within
            // strength, shrinking linearly to zero, whereas DOTween uses them to set how often and
            // in which directions it shakes.
            Vector3 from = default(Vector3);
            var tw = TweenManager.Add(new Tweener(), t, d, () => from = t.position, k => t.position = k >= 1 ? from
                : from + new Vector3(strength.x * UnityEngine.Random.Range(-1f, 1f), strength.y * UnityEngine.Random.Range(-1f, 1f),
                    strength.z * UnityEngine.Random.Range(-1f, 1f)) * (1 - k));
            tw.ease = Ease.Linear;
            return tw;
        }

        public static Tweener DOAnchorPosX(this RectTransform t, float end, float d, bool snapping = false)
        {
            return To(t, d, () => t.anchoredPosition.x, x => t.anchoredPosition = new Vector2(x, t.anchoredPosition.y), end, snapping);
        }
        public static Tweener DOAnchorPosY(this RectTransform t, float end, float d, bool snapping = false)
        {
            return To(t, d, () => t.anchoredPosition.y, y => t.anchoredPosition = new Vector2(t.anchoredPosition.x, y), end, snapping);
        }

        public static Tweener DOFillAmount(this Image img, float end, float d)
        {
            return To(img, d, () => img.fillAmount, f => img.fillAmount = f, end);
        }

        /// <summary>Stops every tween started on this target, without completing it; returns how many.</summary>
        public static int DOKill(this Component target) { return TweenManager.Kill(target); }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct VectorOptions
    {
        public bool snapping;
        internal float Snap(float v) { return snapping ? (float)Math.Round(v) : v; }
    }
}

namespace DG.Tweening.Core
{
    /// <summary>Holds the running tweens and advances them once a frame from a hidden engine object.</summary>
    public class TweenManager : MonoBehaviour
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static TweenManager runner;

        internal static T Add<T>(T tw, object target, float d, Action startup, Action<float> apply) where T : Tween
        {
            if (runner == null)
            {
                tweens.Clear();
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenManager>();
            }
            tw.target = target; tw.duration = d; tw.startup = startup; tw.apply = apply;
            tweens.Add(tw);
            return tw;
        }

        internal static int Kill(object target)
        {
            int n = 0;
            foreach (var tw in tweens)
                if (!tw.killed && ReferenceEquals(tw.target, target)) { tw.killed = true; n++; }
            return n;
        }

        void Update()
        {
            foreach (var tw in tweens.ToArray())
            {
                try { if (!tw.Tick(Time.deltaTime)) tw.killed = true; }
                catch (Exception e) { tw.killed = true; Debug.LogError(e); }
            }
            tweens.RemoveAll(tw => tw.killed);
        }
    }
}
