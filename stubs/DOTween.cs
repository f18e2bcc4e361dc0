// Stand-in for the DOTween plug-in (namespace DG.Tweening): a small working tween engine. Each tween
// moves its value from start to end over its duration as Host.Step plays frames, runs onUpdate on
// each step and onComplete at the end; a Sequence plays its parts at their places. Only the members
// the game calls are here; the ease is linear unless another is set.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        InCirc,
        OutCirc,
    }

    public class Tween
    {
        public TweenCallback onComplete;
        public TweenCallback onUpdate;

        internal float duration;
        internal int loops = 1;
        internal Ease ease = Ease.Linear;
        internal bool paused;
        internal float elapsed;
        bool started;
        bool done;

        internal Tween(float duration)
        {
            this.duration = duration;
            DOTween.running.Add(this);
        }

        /// <summary>Length of all its loops; a tween that loops for ever counts one loop.</summary>
        internal float Length { get { return loops > 0 ? duration * loops : duration; } }

        /// <summary>Moves to the given seconds from its start; true once it has completed.</summary>
        internal bool Goto(float time)
        {
            if (done)
            {
                return true;
            }
            if (!started)
            {
                started = true;
                Begin();
            }
            bool end = loops > 0 && time >= duration * loops;
            float local = end || duration <= 0 ? duration : time % duration;
            float t = duration <= 0 ? 1 : local / duration;
            Render(ease == Ease.InCirc ? 1 - (float)Math.Sqrt(1 - t * t)
                : ease == Ease.OutCirc ? (float)Math.Sqrt(1 - (t - 1) * (t - 1)) : t, local);
            onUpdate?.Invoke();
            if (end)
            {
                done = true;
                onComplete?.Invoke();
            }
            return end;
        }

        /// <summary>Lets a finished part play again when its sequence starts a new loop.</summary>
        internal void Rewind() { done = false; }

        internal virtual void Begin() { }

        /// <summary>Shows the tween at eased progress t, local seconds into its loop.</summary>
        internal virtual void Render(float t, float local) { }
    }

    public class Tweener : Tween
    {
        readonly Func<Action<float>> begin;
        Action<float> render;

        /// <summary>begin reads the start value when the tween starts and gives what sets progress t.</summary>
        internal Tweener(float duration, Func<Action<float>> begin) : base(duration)
        {
            this.begin = begin;
        }

        internal override void Begin() { render = begin(); }
        internal override void Render(float t, float local) { render(t); }
    }

    public class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> parts = new List<(float, Tween)>();
        float lastAppendAt;
        float lastLocal;

        internal Sequence() : base(0) { }

        public Sequence Append(Tween t)
        {
            lastAppendAt = duration;
            return Insert(duration, t);
        }

        public Sequence Join(Tween t)
        {
            return Insert(lastAppendAt, t);
        }

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.running.Remove(t);
            parts.Add((atPosition, t));
            duration = Math.Max(duration, atPosition + t.Length);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        internal override void Render(float t, float local)
        {
            if (local < lastLocal)
            {
                parts.ForEach(p => p.tween.Rewind());
            }
            lastLocal = local;
            foreach ((float at, Tween tween) in parts)
            {
                if (local >= at)
                {
                    tween.Goto(local - at);
                }
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> running = new List<Tween>();

        public static Sequence Sequence() { return new Sequence(); }

        public static Tween ToAlpha(Func<Color> getter, Action<Color> setter, float endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                float from = getter().a;
                return t =>
                {
                    Color c = getter();
                    c.a = from + (endValue - from) * t;
                    setter(c);
                };
            });
        }

        /// <summary>Advances the playing tweens; called by Host.Step with the frame's seconds.</summary>
        internal static void Step(float seconds)
        {
            foreach (Tween t in running.Where(t => !t.paused).ToList())
            {
                t.elapsed += seconds;
                if (t.Goto(t.elapsed))
                {
                    running.Remove(t);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                Vector3 from = target.position;
                return t => target.position = Lerp(from, endValue, t);
            });
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                Vector3 from = target.localPosition;
                return t => target.localPosition = Lerp(from, endValue, t);
            });
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                float from = target.localPosition.x;
                return t => { Vector3 p = target.localPosition; p.x = from + (endValue - from) * t; target.localPosition = p; };
            });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                float from = target.localPosition.y;
                return t => { Vector3 p = target.localPosition; p.y = from + (endValue - from) * t; target.localPosition = p; };
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                Vector3 from = target.localScale;
                return t => target.localScale = Lerp(from, endValue, t);
            });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>Turns along the shorter way, normalising the blend of the two rotations.</summary>
        public static Tweener DOLocalRotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                Quaternion a = target.localRotation;
                float sign = a.x * endValue.x + a.y * endValue.y + a.z * endValue.z + a.w * endValue.w < 0 ? -1 : 1;
                return t =>
                {
                    float u = 1 - t, v = t * sign;
                    Quaternion q = new Quaternion(a.x * u + endValue.x * v, a.y * u + endValue.y * v, a.z * u + endValue.z * v, a.w * u + endValue.w * v);
                    float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
                    target.localRotation = new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
                };
            });
        }

        /// <summary>
        /// Shakes the rotation by up to strength degrees on each axis, fading when asked, and ends at
        /// the start rotation. vibrato and randomness do not shape the shake here.
        /// </summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato, float randomness, bool fadeOut)
        {
            System.Random random = new System.Random();
            return new Tweener(duration, () =>
            {
                Quaternion from = target.localRotation;
                return t =>
                {
                    float k = (t >= 1 ? 0 : fadeOut ? 1 - t : 1) * 2;
                    Vector3 s = strength * k;
                    target.localRotation = from * Quaternion.Euler(s.x * ((float)random.NextDouble() - 0.5f),
                        s.y * ((float)random.NextDouble() - 0.5f), s.z * ((float)random.NextDouble() - 0.5f));
                };
            });
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween where it is; it plays no more and calls nothing.</summary>
        public static void Kill(this Tween t)
        {
            DOTween.running.Remove(t);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>-1 repeats for ever.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            t.paused = false;
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            t.paused = true;
            return t;
        }
    }
}
