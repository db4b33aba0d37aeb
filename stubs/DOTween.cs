// Small replacement for DOTween (DG.Tweening), written from the game's calls and DOTween's
// documented behaviour: tweens play by themselves, start from the value they find when they start,
// ease with OutQuad unless told otherwise, and are killed when complete unless SetAutoKill(false).
// They advance each frame from one hidden MonoBehaviour, in scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public enum Ease { Linear, InSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, OutQuint, InExpo, InOutExpo, InOutCirc, InOutElastic }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360 }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Full3D }
    public enum AxisConstraint { None }

    public abstract class Tween
    {
        internal float duration, delay, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool autoKill = true, relative, playing = true, started, killed;

        /// <summary>Delay and every loop; endless loops never end.</summary>
        internal float Full => loops < 0 ? float.PositiveInfinity : delay + duration * loops;

        /// <summary>Renders the tween at pos seconds from its start, delay included.</summary>
        internal void GoTo(float pos)
        {
            if (pos < delay)
            {
                if (started)
                {
                    Render(0);
                }
                return;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            pos -= delay;
            int loop = duration > 0 ? (int)(pos / duration) : loops;
            float k = duration > 0 ? pos / duration - loop : 1;
            if (loops >= 0 && loop >= loops)
            {
                loop = loops - 1;
                k = 1;
            }
            Render(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - k : k);
        }

        internal void Advance(float deltaTime)
        {
            if (!playing)
            {
                return;
            }
            elapsed += deltaTime;
            GoTo(elapsed);
            if (elapsed >= Full)
            {
                playing = false;
                killed = autoKill;
                if (killed)
                {
                    DOTween.tweens.Remove(this);
                }
            }
        }

        internal virtual void Startup() { }
        internal abstract void Render(float k);
    }

    public class Tweener : Tween
    {
        readonly Func<Tweener, Action<float>> setup;
        Action<float> apply;

        /// <summary>setup reads the start value when the tween starts and returns how to render a fraction.</summary>
        internal Tweener(float duration, Func<Tweener, Action<float>> setup)
        {
            this.duration = duration;
            this.setup = setup;
            DOTween.Add(this);
        }

        internal override void Startup() => apply = setup(this);
        internal override void Render(float k) => apply(DOTween.Evaluate(ease, k));
    }

    public sealed class PathTweener : Tweener
    {
        internal bool closed;
        internal float lookAhead = -1;

        internal PathTweener(float duration, Func<Tweener, Action<float>> setup) : base(duration, setup) { }

        /// <summary>
        /// lockPosition and lockRotation are ignored in this stub, unlike DOTween, where they hold
        /// the chosen axes fixed while the path is followed.
        /// </summary>
        public PathTweener SetOptions(bool closePath, AxisConstraint lockPosition, AxisConstraint lockRotation)
        {
            closed = closePath;
            return this;
        }

        public PathTweener SetLookAt(float lookAhead)
        {
            this.lookAhead = lookAhead;
            return this;
        }
    }

    /// <summary>A timeline that drives its nested tweens; its own time runs linearly.</summary>
    public sealed class Sequence : Tween
    {
        sealed class Item { public float at, last = float.NaN; public Tween tween; }
        readonly List<Item> items = new List<Item>();

        internal Sequence()
        {
            ease = Ease.Linear;
            DOTween.Add(this);
        }

        public Sequence Append(Tween t) => Insert(duration, t);

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.tweens.Remove(t);
            items.Add(new Item { at = atPosition, tween = t });
            duration = Math.Max(duration, atPosition + t.Full);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence PrependInterval(float interval)
        {
            items.ForEach(i => i.at += interval);
            duration += interval;
            return this;
        }

        internal override void Render(float k)
        {
            foreach (var i in items)
            {
                float local = k * duration - i.at;
                float pos = Math.Clamp(local, 0, i.tween.Full);
                if ((local < 0 && !i.tween.started) || pos == i.last)
                {
                    continue;
                }
                i.last = pos;
                i.tween.GoTo(pos);
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static Runner runner;

        sealed class Runner : MonoBehaviour
        {
            void Update()
            {
                foreach (var t in tweens.ToArray())
                {
                    t.Advance(Time.deltaTime);
                }
            }
        }

        internal static void Add(Tween t)
        {
            if (!runner)
            {
                tweens.Clear();
                runner = new GameObject("[DOTween]").AddComponent<Runner>();
            }
            tweens.Add(t);
        }

        public static Sequence Sequence() => new Sequence();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            new Tweener(duration, t =>
            {
                float a = getter(), b = t.relative ? a + endValue : endValue;
                return k => setter(a * (1 - k) + b * k);
            });

        internal static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Func<Tweener, Vector3, Vector3> endValue, float duration) =>
            new Tweener(duration, t =>
            {
                Vector3 a = getter(), b = endValue(t, a);
                return k => setter(Vector3.LerpUnclamped(a, b, k));
            });

        internal static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) =>
            new Tweener(duration, t =>
            {
                Color a = getter();
                return k => setter(new Color(a.r * (1 - k) + endValue.r * k, a.g * (1 - k) + endValue.g * k, a.b * (1 - k) + endValue.b * k, a.a * (1 - k) + endValue.a * k));
            });

        /// <summary>Tweens only the alpha; the other channels are read afresh each frame.</summary>
        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration) =>
            To(() => getter().a, a => { var c = getter(); c.a = a; setter(c); }, endValue, duration);

        /// <summary>The ease curve at t from 0 to 1 (Penner's equations).</summary>
        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0 || t >= 1)
            {
                return t <= 0 ? 0 : 1;
            }
            double x = t;
            return (float)(ease switch
            {
                Ease.InSine => 1 - Math.Cos(x * Math.PI / 2),
                Ease.InOutSine => -(Math.Cos(Math.PI * x) - 1) / 2,
                Ease.InQuad => x * x,
                Ease.OutQuad => 1 - (1 - x) * (1 - x),
                Ease.InOutQuad => x < 0.5 ? 2 * x * x : 1 - Math.Pow(-2 * x + 2, 2) / 2,
                Ease.InCubic => x * x * x,
                Ease.OutCubic => 1 - Math.Pow(1 - x, 3),
                Ease.InOutCubic => x < 0.5 ? 4 * x * x * x : 1 - Math.Pow(-2 * x + 2, 3) / 2,
                Ease.OutQuint => 1 - Math.Pow(1 - x, 5),
                Ease.InExpo => Math.Pow(2, 10 * x - 10),
                Ease.InOutExpo => x < 0.5 ? Math.Pow(2, 20 * x - 10) / 2 : (2 - Math.Pow(2, -20 * x + 10)) / 2,
                Ease.InOutCirc => x < 0.5 ? (1 - Math.Sqrt(1 - 4 * x * x)) / 2 : (Math.Sqrt(1 - Math.Pow(-2 * x + 2, 2)) + 1) / 2,
                Ease.InOutElastic => x < 0.5
                    ? -(Math.Pow(2, 20 * x - 10) * Math.Sin((20 * x - 11.125) * 2 * Math.PI / 4.5)) / 2
                    : Math.Pow(2, -20 * x + 10) * Math.Sin((20 * x - 11.125) * 2 * Math.PI / 4.5) / 2 + 1,
                _ => x,
            });
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }

        public static T Play<T>(this T t) where T : Tween
        {
            t.playing = !t.killed;
            return t;
        }

        /// <summary>Back to the start values, and plays again.</summary>
        public static void Restart(this Tween t)
        {
            if (t.killed)
            {
                return;
            }
            t.elapsed = 0;
            t.playing = true;
            if (t.started)
            {
                t.GoTo(0);
            }
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored in this stub, unlike DOTween, where true rounds the tweened values
        /// to whole numbers.
        /// </summary>
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.To(() => target.position.x, x => target.position = new Vector3(x, target.position.y, target.position.z), endValue, duration);

        /// <summary>
        /// snapping is ignored here too.
        /// </summary>
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.To(() => target.localPosition.x, x => target.localPosition.x = x, endValue, duration);

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            DOTween.To(() => target.localScale, v => target.localScale = v, (t, a) => t.relative ? a + endValue : endValue, duration);

        /// <summary>Fast takes the shortest way on each axis; FastBeyond360 turns the whole way.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            DOTween.To(() => target.eulerAngles, v => target.eulerAngles = v, (t, a) => mode == RotateMode.FastBeyond360 ? endValue : a + Shortest(endValue - a), duration);

        static Vector3 Shortest(Vector3 d) => new Vector3(d.x - 360 * MathF.Round(d.x / 360), d.y - 360 * MathF.Round(d.y / 360), d.z - 360 * MathF.Round(d.z / 360));

        /// <summary>Swings the scale vibrato times about where it was, dying away back to it.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1) =>
            new Tweener(duration, t =>
            {
                Vector3 a = target.localScale;
                // elasticity is never read in this stub, unlike DOTween, where it sets how far the
                // scale swings back past its start.
                return k => target.localScale = a + punch * (float)(Math.Sin(k * Math.PI * (2 * vibrato - 1)) * (1 - k));
            });

        public static Tweener DOFade(this Image target, float endValue, float duration) =>
            DOTween.ToAlpha(() => target.color, c => target.color = c, endValue, duration);

        public static Tweener DOColor(this Material target, Color endValue, float duration) =>
            DOTween.To(() => target.color, c => target.color = c, endValue, duration);

        /// <summary>
        /// From where the target is when the tween starts through the waypoints (and back, for a
        /// closed path); the time is shared out by the straight length of each stretch.
        /// </summary>
        public static PathTweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null) =>
            new PathTweener(duration, t =>
            {
                var p = (PathTweener)t;
                // resolution, pathMode and gizmoColor are never read in this stub, unlike DOTween,
                // where resolution sets how finely a curved path is divided.
                var points = new List<Vector3> { target.position };
                points.AddRange(path);
                if (p.closed)
                {
                    points.Add(target.position);
                }
                return k =>
                {
                    target.position = PathPoint(points, pathType, p.closed, k);
                    if (p.lookAhead >= 0)
                    {
                        var ahead = PathPoint(points, pathType, p.closed, p.closed ? (k + p.lookAhead) % 1 : Math.Min(k + p.lookAhead, 1)) - target.position;
                        if (ahead.magnitude > 0)
                        {
                            target.forward = ahead;
                        }
                    }
                };
            });

        static Vector3 PathPoint(List<Vector3> points, PathType type, bool closed, float k)
        {
            int n = points.Count - 1;
            var lengths = new float[n];
            float total = 0;
            for (int i = 0; i < n; i++)
            {
                total += lengths[i] = (points[i + 1] - points[i]).magnitude;
            }
            float d = k * total;
            int s = 0;
            while (s < n - 1 && d > lengths[s])
            {
                d -= lengths[s++];
            }
            float u = lengths[s] > 0 ? Math.Min(d / lengths[s], 1) : 0;
            if (type == PathType.Linear)
            {
                return Vector3.LerpUnclamped(points[s], points[s + 1], u);
            }
            Vector3 p0 = s > 0 ? points[s - 1] : closed ? points[n - 1] : points[0];
            Vector3 p1 = points[s], p2 = points[s + 1];
            Vector3 p3 = s + 2 <= n ? points[s + 2] : closed ? points[1] : points[n];
            // Catmull-Rom through p1 and p2.
            return (p1 * 2 + (p2 - p0) * u + (p0 * 2 - p1 * 5 + p2 * 4 - p3) * (u * u) + (p1 * 3 - p0 - p2 * 3 + p3) * (u * u * u)) * 0.5f;
        }
    }
}
