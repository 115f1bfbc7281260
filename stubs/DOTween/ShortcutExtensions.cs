// Stand-in for DOTween's shortcut extensions (DG.Tweening): a working replacement. Each shortcut
// builds a tween on the DOTween stand-in's engine that reads its start value when it starts.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum RotateMode { Fast, FastBeyond360 }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// A fixed seed makes this stub repeat the same shake offsets on every run, unlike DOTween,
        /// whose shakes vary from run to run.
        /// </summary>
        static readonly System.Random random = new System.Random(1);

        // A tween from the value `get` reads at its start to end(start, isRelative).
        static Tweener Make<T>(object target, Func<T> get, Action<T> set, Func<T, bool, T> end, float duration, Func<T, T, float, T> lerp)
        {
            var tw = new Tweener { target = target, duration = duration };
            T from = default, to = default;
            tw.setup = () => { from = get(); to = end(from, tw.relative); };
            tw.apply = p => set(lerp(from, to, p));
            return tw;
        }

        static Tweener Vector(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 endValue, float duration) =>
            Make(target, get, set, (from, rel) => rel ? from + endValue : endValue, duration, Vector3.LerpUnclamped);

        internal static Tweener Float(object target, Func<float> get, Action<float> set, float endValue, float duration) =>
            Make(target, get, set, (from, rel) => rel ? from + endValue : endValue, duration, Mathf.LerpUnclamped);

        static Tweener Alpha(object target, Func<Color> get, Action<Color> set, float endValue, float duration) =>
            Float(target, () => get().a, a => { Color c = get(); c.a = a; set(c); }, endValue, duration);

        static Tweener Rotate(Transform target, bool local, Vector3 endValue, float duration, RotateMode mode) =>
            Make(target, () => local ? target.localEulerAngles : target.eulerAngles,
                v => { if (local) target.localEulerAngles = v; else target.eulerAngles = v; },
                (from, rel) => rel ? from + endValue : mode == RotateMode.FastBeyond360 ? endValue
                    : from + new Vector3(Shortest(from.x, endValue.x), Shortest(from.y, endValue.y), Shortest(from.z, endValue.z)),
                duration, Vector3.LerpUnclamped);

        static float Shortest(float from, float to)
        {
            float d = (to - from) % 360f;
            return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
        }

        static float Jitter() => (float)random.NextDouble() * 2f - 1f;

        // Shakes the local position through random offsets up to `strength` on each axis, shrinking
        // to none when fadeOut is set, and ends where it started. iTween's shake uses it too.
        internal static Tweener Shake(Transform target, float duration, Vector3 strength, int vibrato, bool fadeOut)
        {
            int n = Math.Max(2, (int)(vibrato * duration));
            var points = new Vector3[n + 1];
            for (int i = 1; i < n; i++)
                points[i] = new Vector3(Jitter() * strength.x, Jitter() * strength.y, Jitter() * strength.z) * (fadeOut ? 1f - (float)i / n : 1f);
            Tweener tw = Make(target, () => target.localPosition, v => target.localPosition = v, (from, rel) => from, duration, (from, to, p) =>
            {
                float f = Mathf.Clamp(p, 0f, 1f) * n;
                int i = Math.Min((int)f, n - 1);
                return from + Vector3.LerpUnclamped(points[i], points[i + 1], f - i);
            });
            tw.ease = Eases.Linear;
            return tw;
        }

        /// <summary>
        /// This stub ignores the snapping argument, while DOTween rounds the moved values to whole
        /// numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            Vector(target, () => target.position, v => target.position = v, endValue, duration);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) =>
            Float(target, () => target.localPosition.x, x => { Vector3 p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
            Float(target, () => target.localPosition.y, y => { Vector3 p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration);

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Rotate(target, false, endValue, duration, mode);

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration) =>
            Rotate(target, true, endValue, duration, RotateMode.Fast);

        /// <summary>
        /// This stub ignores randomness and snapping, while DOTween uses randomness to vary each
        /// shake direction and snapping to round the positions to whole numbers.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping, bool fadeOut) =>
            Shake(target, duration, new Vector3(strength, strength, 0f), vibrato, fadeOut);

        // Moves to endValue in a straight line while numJumps arcs of height jumpPower lift it.
        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            int jumps = Math.Max(1, numJumps);
            Tweener hop = Make(target, () => target.position, v => target.position = v, (from, rel) => rel ? from + endValue : endValue, duration, (from, to, p) =>
            {
                Vector3 v = Vector3.LerpUnclamped(from, to, p);
                float f = p * jumps % 1f;
                v.y += jumpPower * 4f * f * (1f - f);
                return v;
            });
            hop.ease = Eases.Linear;
            return DOTween.Sequence().SetTarget(target).Append(hop);
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) =>
            Make(target, () => target.anchoredPosition, v => target.anchoredPosition = v, (from, rel) => rel ? from + endValue : endValue, duration,
                (a, b, p) => a + (b - a) * p);

        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            Alpha(target, () => target.color, c => target.color = c, endValue, duration);

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) =>
            Alpha(target, () => target.color, c => target.color = c, endValue, duration);

        public static Tweener DOFade(this Material target, float endValue, float duration) =>
            Alpha(target, () => target.color, c => target.color = c, endValue, duration);

        public static Tweener DOColor(this Graphic target, Color endValue, float duration) =>
            Make(target, () => target.color, c => target.color = c, (from, rel) => endValue, duration,
                (a, b, p) => new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p));

        // Kills the tweens whose target or id is this component; returns how many.
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        // Plays the paused tweens whose target or id is this component; returns how many.
        public static int DOPlayForward(this Component target)
        {
            var hits = DOTween.Of(target);
            foreach (Tween t in hits) t.PlayForward();
            return hits.Count;
        }
    }
}
