// Stand-in for DOTween (DG.Tweening): a working replacement that does the real work. Tweens,
// sequences, eases, loops, callbacks, ids and targets, kill, rewind, play and pause; every tween
// is ticked once a frame by one ticker registered with UnityEngine.Engine.AddTicker.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only these ten eases exist in this stub, while DOTween's Ease also has InQuad, OutBounce,
    /// InElastic, Flash and many others.
    /// </summary>
    public enum Ease { Linear, InSine, OutSine, OutQuart, OutCubic, InOutCubic, InBack, OutBack, InCirc, OutCirc }

    /// <summary>
    /// This stub lacks Incremental, which DOTween's LoopType also offers.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    // The easing curves: linear progress 0..1 in, eased progress out.
    internal static class Eases
    {
        const float HalfPi = (float)(Math.PI / 2);

        internal static float Linear(float t) => t;
        internal static float OutQuad(float t) => 1f - (1f - t) * (1f - t);
        internal static float OutSine(float t) => (float)Math.Sin(t * HalfPi);
        internal static float InOutSine(float t) => (1f - (float)Math.Cos(Math.PI * t)) / 2f;
        internal static float OutExpo(float t) => t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);

        internal static Func<float, float> Get(Ease ease, float s)
        {
            switch (ease)
            {
                case Ease.InSine: return t => 1f - (float)Math.Cos(t * HalfPi);
                case Ease.OutSine: return OutSine;
                case Ease.OutQuart: return t => 1f - (float)Math.Pow(1f - t, 4);
                case Ease.OutCubic: return t => 1f - (float)Math.Pow(1f - t, 3);
                case Ease.InOutCubic: return t => t < 0.5f ? 4f * t * t * t : 1f - (float)Math.Pow(2f - 2f * t, 3) / 2f;
                case Ease.InBack: return t => t * t * ((s + 1f) * t - s);
                case Ease.OutBack: return t => { t -= 1f; return 1f + t * t * ((s + 1f) * t + s); };
                case Ease.InCirc: return t => 1f - (float)Math.Sqrt(Math.Max(0f, 1f - t * t));
                case Ease.OutCirc: return t => (float)Math.Sqrt(Math.Max(0f, 1f - (t - 1f) * (t - 1f)));
                default: return Linear;
            }
        }
    }

    public abstract class Tween
    {
        internal object id, target;
        internal float delay, duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool autoKill = true, relative, unscaled, playing = true, begun, setUp, complete, killed, nested;
        internal Func<float, float> ease = Eases.OutQuad;
        /// <summary>
        /// Only start and complete callbacks are kept here, while DOTween tweens also take
        /// OnUpdate, OnKill, OnStepComplete, OnPlay and OnPause.
        /// </summary>
        internal TweenCallback onStart, onComplete;

        internal Tween() => DOTween.Add(this);

        // Its length inside a sequence, where an infinite loop counts as one.
        internal float Span => delay + duration * Math.Max(loops, 1);

        internal bool TargetGone => target is UnityEngine.Object o && !o;

        // Puts the tween at `time` seconds after its start, delay included.
        internal void Goto(float time)
        {
            elapsed = time;
            if (killed || time < delay) return;
            if (!begun)
            {
                begun = true;
                if (!setUp) { setUp = true; Setup(); }
                DOTween.Fire(onStart);
            }
            int count = nested ? Math.Max(loops, 1) : loops;
            float t = time - delay;
            bool done = count >= 0 && t >= duration * count - 1e-4f;
            int loop = done ? count - 1 : duration > 0f ? (int)(t / duration) : 0;
            float p = duration > 0f && !done ? Math.Min(1f, t / duration - loop) : 1f;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) p = 1f - p;
            Apply(p, loop);
            if (done && !complete && !killed)
            {
                complete = true;
                DOTween.Fire(onComplete);
                if (autoKill && !nested) Stop(false);
            }
        }

        internal abstract void Setup();
        internal abstract void Apply(float p, int loop);

        // Back to the start values, not begun and not complete.
        internal virtual void Reset()
        {
            elapsed = 0f;
            begun = complete = false;
        }

        internal virtual void Stop(bool complete)
        {
            if (killed) return;
            if (complete && !this.complete && loops >= 0)
            {
                Goto(delay + duration * loops);
                if (killed) return;
            }
            killed = true;
            DOTween.Remove(this);
        }
    }

    public class Tweener : Tween
    {
        internal Action setup;
        internal Action<float> apply;

        internal Tweener() { }

        internal override void Setup() => setup?.Invoke();
        internal override void Apply(float p, int loop) => apply?.Invoke(ease(p));

        internal override void Reset()
        {
            if (setUp) apply?.Invoke(ease(0f));
            base.Reset();
        }
    }

    public sealed class Sequence : Tween
    {
        class Item
        {
            public float at;
            public Tween tween;
            public TweenCallback callback;
        }

        readonly List<Item> items = new List<Item>();
        float lastInsert, lastTime = -1f;
        int lastLoop;

        internal Sequence() => ease = Eases.Linear;

        Sequence Add(float at, Tween tween, TweenCallback callback, bool first = false)
        {
            if (tween != null)
            {
                tween.nested = true;
                DOTween.Remove(tween);
                duration = Math.Max(duration, at + tween.Span);
                lastInsert = at;
            }
            else duration = Math.Max(duration, at);
            int i = first ? 0 : items.FindLastIndex(x => x.at <= at) + 1;
            items.Insert(i, new Item { at = at, tween = tween, callback = callback });
            return this;
        }

        public Sequence Append(Tween t) => Add(duration, t, null);
        public Sequence Join(Tween t) => Add(lastInsert, t, null);
        public Sequence Insert(float atPosition, Tween t) => Add(atPosition, t, null);
        public Sequence AppendCallback(TweenCallback callback) => Add(duration, null, callback);
        public Sequence PrependCallback(TweenCallback callback) => Add(0f, null, callback, true);
        public Sequence InsertCallback(float atPosition, TweenCallback callback) => Add(atPosition, null, callback);

        public Sequence AppendInterval(float interval)
        {
            duration = Math.Max(0f, duration + interval);
            return this;
        }

        internal override void Setup() { }

        internal override void Apply(float p, int loop)
        {
            if (loop != lastLoop) { lastLoop = loop; ResetItems(); }
            float now = ease(p) * duration;
            foreach (Item it in items.ToArray())
            {
                if (killed) return;
                if (it.callback != null)
                {
                    if (it.at > lastTime && it.at <= now) DOTween.Fire(it.callback);
                }
                else if (now >= it.at && !it.tween.complete && !it.tween.killed)
                {
                    if (it.tween.TargetGone) it.tween.Stop(false);
                    else it.tween.Goto(now - it.at);
                }
            }
            lastTime = now;
        }

        void ResetItems()
        {
            for (int i = items.Count - 1; i >= 0; i--) items[i].tween?.Reset();
            lastTime = -1f;
        }

        internal override void Reset()
        {
            ResetItems();
            lastLoop = 0;
            base.Reset();
        }

        internal override void Stop(bool complete)
        {
            base.Stop(complete);
            foreach (Item it in items) if (it.tween != null) it.tween.killed = true;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> active = new List<Tween>();
        static bool ticking;

        internal static void Add(Tween t)
        {
            if (!ticking) { ticking = true; Engine.AddTicker(Tick); }
            active.Add(t);
        }

        internal static void Remove(Tween t) => active.Remove(t);

        internal static List<Tween> Find(Predicate<Tween> match) => active.FindAll(match);

        // The tweens whose id or target is this object (an engine object by reference, else by value).
        internal static List<Tween> Of(object targetOrId) => targetOrId == null ? new List<Tween>() :
            Find(t => Same(t.id, targetOrId) || Same(t.target, targetOrId));

        static bool Same(object a, object b) => a is UnityEngine.Object ? ReferenceEquals(a, b) : Equals(a, b);

        // A callback that throws is logged and the tweens go on.
        internal static void Fire(TweenCallback callback)
        {
            if (callback == null) return;
            try { callback(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        static void Tick()
        {
            foreach (Tween t in active.ToArray())
            {
                if (t.killed || !t.playing || t.complete) continue;
                if (t.TargetGone) { t.Stop(false); continue; }
                try { t.Goto(t.elapsed + (t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime)); }
                catch (Exception e) { Debug.LogException(e); t.Stop(false); }
            }
        }

        public static Sequence Sequence() => new Sequence();

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration) =>
            ShortcutExtensions.Float(null, getter, setter, endValue, duration);

        public static int Kill(object targetOrId, bool complete = false)
        {
            List<Tween> hits = Of(targetOrId);
            foreach (Tween t in hits) t.Stop(complete);
            return hits.Count;
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true) =>
            new Tweener { duration = delay, unscaled = ignoreTimeScale, ease = Eases.Linear, onComplete = callback };

        public static Tweener Float(float from, float to, float duration, Action<float> onVirtualUpdate) =>
            DOTween.To(() => from, onVirtualUpdate, to, duration);
    }

    // The fluent settings; like DOTween's, they do nothing on a null or killed tween.
    public static class TweenSettingsExtensions
    {
        static T With<T>(T t, Action<Tween> set) where T : Tween
        {
            if (t != null && !t.killed) set(t);
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween => With(t, x => x.autoKill = autoKillOnCompletion);
        public static T SetLoops<T>(this T t, int loops) where T : Tween => With(t, x => x.loops = loops == 0 ? 1 : loops);
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween => With(t.SetLoops(loops), x => x.loopType = loopType);
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t.SetEase(ease, 1.70158f);
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween => With(t, x => x.ease = Eases.Get(ease, overshoot));
        public static T SetDelay<T>(this T t, float delay) where T : Tween => With(t, x => x.delay = delay);
        public static T SetRelative<T>(this T t, bool isRelative) where T : Tween => With(t, x => x.relative = isRelative);
        public static T SetId<T>(this T t, object id) where T : Tween => With(t, x => x.id = id);
        public static T SetTarget<T>(this T t, object target) where T : Tween => With(t, x => x.target = target);
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween => With(t, x => x.onStart = action);
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween => With(t, x => x.onComplete = action);
    }

    // Control of a tween; null-safe, and a killed tween is left alone.
    public static class TweenExtensions
    {
        static bool Live(Tween t) => t != null && !t.killed;

        public static void Kill(this Tween t, bool complete = false) => t?.Stop(complete);
        public static bool IsComplete(this Tween t) => Live(t) && t.complete;
        public static void PlayForward(this Tween t) { if (Live(t)) t.playing = true; }

        public static T Play<T>(this T t) where T : Tween
        {
            if (Live(t)) t.playing = true;
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (Live(t)) t.playing = false;
            return t;
        }

        // Back to the start values, paused.
        public static void Rewind(this Tween t)
        {
            if (!Live(t)) return;
            t.playing = false;
            t.Reset();
        }
    }
}
