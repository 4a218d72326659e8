// Stand-in for DOTween (DG.Tweening), which no registry serves: a small tween library driven by the
// engine stand-in's frames. Values move linearly over the duration, loops restart or go back and
// forth, sequences play their tweens on one clock, OnComplete runs once at the end unless killed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public abstract class Tween
    {
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool killed, done;
        internal float elapsed;
        internal TweenCallback onComplete;

        internal Tween()
        {
            DOTween.active.Add(this);
        }

        /// <summary>Length with all loops; endless for -1 loops.</summary>
        internal float Total
        {
            get { return loops < 0 ? float.PositiveInfinity : duration * loops; }
        }

        public void Kill()
        {
            killed = true;
            DOTween.active.Remove(this);
        }

        /// <summary>A tween plays from the frame after it is made; nothing here pauses one.</summary>
        public void Play()
        {
        }

        /// <summary>Moves the tween to a time on its own clock.</summary>
        internal void Goto(float time)
        {
            if (killed || done)
            {
                return;
            }
            elapsed = Math.Min(time, Total);
            float position = 1f;
            if (duration > 0 && elapsed < Total)
            {
                int loop = (int)(elapsed / duration);
                // Progress within a loop is used as it is, so values move at a constant rate.
                // DOTween instead applies its default ease, OutQuad, unless a tween sets another.
                position = elapsed / duration - loop;
                if (loopType == LoopType.Yoyo && loop % 2 == 1)
                {
                    position = 1f - position;
                }
            }
            else if (loopType == LoopType.Yoyo && loops % 2 == 0)
            {
                position = 0f;
            }
            Apply(position);
            if (elapsed >= Total)
            {
                done = true;
                DOTween.active.Remove(this);
                if (onComplete != null)
                {
                    onComplete();
                }
            }
        }

        internal abstract void Apply(float position);
    }

    public class Tweener : Tween
    {
        Func<Vector3> getter;
        Action<Vector3> setter;
        Vector3 from, to;
        bool started;

        internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 to, float duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.to = to;
            this.duration = duration;
        }

        internal override void Apply(float position)
        {
            if (!started)
            {
                started = true;
                from = getter();
            }
            setter(Vector3.Lerp(from, to, position));
        }
    }

    public class Sequence : Tween
    {
        List<(float start, Tween tween)> items = new List<(float, Tween)>();

        public Sequence Append(Tween t)
        {
            return Insert(duration, t);
        }

        /// <summary>Starts the tween with the one appended or joined last.</summary>
        public Sequence Join(Tween t)
        {
            return Insert(items.Count == 0 ? 0 : items[items.Count - 1].start, t);
        }

        Sequence Insert(float start, Tween t)
        {
            DOTween.active.Remove(t);
            items.Add((start, t));
            duration = Math.Max(duration, start + t.Total);
            return this;
        }

        internal override void Apply(float position)
        {
            foreach ((float start, Tween tween) in items.ToList())
            {
                if (position * duration >= start)
                {
                    // A nested tween that has finished ignores later Goto calls, so a Sequence
                    // given SetLoops plays its tweens only in its first loop. DOTween rewinds and
                    // replays them on every loop, including the backward half of a Yoyo loop.
                    tween.Goto(position * duration - start);
                }
            }
        }
    }

    public static class DOTween
    {
        internal static List<Tween> active = new List<Tween>();

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        /// <summary>Advances every live tween; the engine stand-in calls it once a frame.</summary>
        public static void Tick(float deltaTime)
        {
            foreach (Tween t in active.ToList())
            {
                t.Goto(t.elapsed + deltaTime);
            }
        }

        public static void KillAll()
        {
            active.ToList().ForEach(t => t.Kill());
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        /// <summary>A finished tween can be killed by hand either way, all that the game does with one.</summary>
        public static T SetAutoKill<T>(this T t, bool autoKill = true) where T : Tween
        {
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(() => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return Scalar(() => target.localPosition.y, v => target.localPosition = new Vector3(target.localPosition.x, v, target.localPosition.z), endValue, duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(() => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return new Tweener(() => target.localScale, v => target.localScale = v, Vector3.one * endValue, duration);
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return Scalar(() => target.fillAmount, v => target.fillAmount = v, endValue, duration);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Scalar(() => target.alpha, v => target.alpha = v, endValue, duration);
        }

        static Tweener Scalar(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return new Tweener(() => new Vector3(getter(), 0, 0), v => setter(v.x), new Vector3(endValue, 0, 0), duration);
        }
    }
}
