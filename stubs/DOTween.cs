// Stand-in for DOTween (DG.Tweening), written from this project's calls, not from the maker's code:
// tweens of float, int, Vector2, Vector3 and Color that advance with the engine's frames, with easing
// curves, yoyo loops, sequences and callbacks. The start value is read at the tween's first update.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
    public delegate void TweenCallback();

    /// <summary>
    /// Only five eases and two loop types are defined here. DOTween's own Ease also has the Sine,
    /// Cubic, Quart, Quint, Expo, Circ, Elastic and Bounce families among others, and its LoopType
    /// also has Incremental.
    /// </summary>
    public enum Ease { Linear, InQuad, OutQuad, OutBack, InFlash }
    public enum LoopType { Restart, Yoyo }

    public class Tween
    {
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool playing = true, started, killed;
        internal UnityEngine.Object target;
        internal Action capture;
        internal Action<float> apply;
        TweenCallback onStart, onUpdate, onComplete, onPause;

        public Tween SetEase(Ease ease) { this.ease = ease; return this; }
        public Tween SetLoops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }
        public Tween OnStart(TweenCallback action) { onStart = action; return this; }
        public Tween OnUpdate(TweenCallback action) { onUpdate = action; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }
        public Tween OnPause(TweenCallback action) { onPause = action; return this; }

        /// <summary>Stops a playing tween where it is and fires OnPause.</summary>
        public Tween Pause()
        {
            if (playing && !killed)
            {
                playing = false;
                onPause?.Invoke();
            }
            return this;
        }

        public Tween Play() { playing = true; return this; }

        internal virtual void Tick(float dt)
        {
            if (killed || !playing) return;
            if (!started)
            {
                started = true;
                capture?.Invoke();
                onStart?.Invoke();
            }
            elapsed += dt;
            bool done = loops >= 0 && elapsed >= duration * loops - 1e-5f;
            int loop = done ? loops - 1 : (duration > 0 ? (int)(elapsed / duration) : 0);
            float position = duration > 0 ? Math.Min(1f, (elapsed - loop * duration) / duration) : 1f;
            if (done) position = 1f;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) position = 1f - position;
            apply?.Invoke(Evaluate(ease, position));
            onUpdate?.Invoke();
            if (done)
            {
                killed = true;
                onComplete?.Invoke();
            }
        }

        /// <summary>The eased share of the way from start to end at time share t (0..1).</summary>
        internal static float Evaluate(Ease ease, float t)
        {
            const float back = 1.70158f;
            switch (ease)
            {
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return t * (2f - t);
                case Ease.OutBack: { float u = t - 1f; return 1f + u * u * ((back + 1f) * u + back); }
                // Two flashes (the default overshoot, 1.70158, taken as a count and rounded up), each
                // stronger than the last, ending on the end value.
                case Ease.InFlash: return t * t * Math.Abs((float)Math.Cos(Math.PI * 2 * t));
                default: return t;
            }
        }
    }

    public class Tweener : Tween { }

    /// <summary>Tweens placed on one timeline: Append after the end, Join beside the last appended.</summary>
    public class Sequence : Tween
    {
        readonly List<(Tween tween, float at)> items = new List<(Tween, float)>();
        float lastStart;

        public Sequence() { ease = Ease.Linear; }

        public Sequence Append(Tween t) { lastStart = duration; return Place(t, duration); }
        public Sequence Join(Tween t) => Place(t, lastStart);

        Sequence Place(Tween t, float at)
        {
            DOTween.tweens.Remove(t);
            items.Add((t, at));
            duration = Math.Max(duration, at + t.duration * Math.Max(1, t.loops));
            return this;
        }

        internal override void Tick(float dt)
        {
            if (killed || !playing) return;
            float now = elapsed + dt;
            foreach (var (tween, at) in items)
            {
                if (now > at) tween.Tick(now - at - tween.elapsed);
            }
            base.Tick(dt);
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            Make(getter, setter, duration, (a, p) => a + (endValue - a) * p);

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) =>
            Make(getter, setter, duration, (a, p) => (int)Math.Round(a + (endValue - a) * p));

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) =>
            Make(getter, setter, duration, (a, p) => new Vector3(a.x + (endValue.x - a.x) * p, a.y + (endValue.y - a.y) * p, a.z + (endValue.z - a.z) * p));

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) =>
            Make(getter, setter, duration, (a, p) => new Color(a.r + (endValue.r - a.r) * p, a.g + (endValue.g - a.g) * p, a.b + (endValue.b - a.b) * p, a.a + (endValue.a - a.a) * p));

        /// <summary>
        /// This overload is internal here, while DOTween's Vector2 overload of To is public, so
        /// only this assembly's shortcuts, such as DOSizeDelta, can reach it.
        /// </summary>
        internal static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration) =>
            Make(getter, setter, duration, (a, p) => new Vector2(a.x + (endValue.x - a.x) * p, a.y + (endValue.y - a.y) * p));

        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            tweens.Add(sequence);
            return sequence;
        }

        static Tweener Make<T>(DOGetter<T> getter, DOSetter<T> setter, float duration, Func<T, float, T> lerp)
        {
            T start = default;
            var tween = new Tweener { duration = duration };
            tween.capture = () => start = getter();
            tween.apply = p => setter(lerp(start, p));
            tweens.Add(tween);
            return tween;
        }

        /// <summary>Advances every running tween; a tween whose target was destroyed is killed.</summary>
        internal static void Tick(float dt)
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.target != null && tween.target.destroyed) tween.killed = true;
                else Engine.Guard(() => tween.Tick(dt));
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener On(Tweener tween, UnityEngine.Object target) { tween.target = target; return tween; }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) =>
            On(DOTween.To(() => t.localScale, v => t.localScale = v, endValue, duration), t);

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration) =>
            On(DOTween.To(() => t.localPosition, v => t.localPosition = v, endValue, duration), t);

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration) =>
            On(DOTween.To(() => t.localPosition.x, x => t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z), endValue, duration), t);

        public static Tweener DOSizeDelta(this RectTransform t, Vector2 endValue, float duration) =>
            On(DOTween.To(() => t.sizeDelta, v => t.sizeDelta = v, endValue, duration), t);

        public static Tweener DOColor(this Image image, Color endValue, float duration) =>
            On(DOTween.To(() => image.color, c => image.color = c, endValue, duration), image);
    }
}
