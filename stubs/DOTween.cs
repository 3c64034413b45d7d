// Working replacement for the parts of DOTween that the widgets use: sequences of tweens, intervals and
// callbacks that start by themselves on the next frame and run in order over the engine's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only three of DOTween's eases exist in this stub; the library has many more.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutQuad,
        OutBack,
    }

    public abstract class Tween
    {
        internal const double EPSILON = 1e-4;
        internal Ease ease;
        internal double duration;
        internal TweenCallback onComplete;
        private readonly int _createdFrame = Engine.frameCount;
        private double _elapsed;

        protected Tween(Ease ease)
        {
            this.ease = ease;
            DOTween.active.Add(this);
        }

        internal static double Evaluate(Ease ease, double t)
        {
            switch (ease)
            {
                case Ease.OutQuad:
                    return t * (2 - t);
                case Ease.OutBack:
                    const double c1 = 1.70158;
                    return 1 + (c1 + 1) * Math.Pow(t - 1, 3) + c1 * Math.Pow(t - 1, 2);
                default:
                    return t;
            }
        }

        internal void Update(double delta)
        {
            if (_createdFrame == Engine.frameCount)
                return;
            _elapsed += delta;
            bool complete = _elapsed + EPSILON >= duration;
            Goto(complete ? duration : Math.Min(duration, Evaluate(ease, _elapsed / duration) * duration));
            if (!complete)
                return;
            DOTween.active.Remove(this);
            onComplete?.Invoke();
        }

        /// <summary>Stops the tween where it is; its OnComplete is not called.</summary>
        public void Kill()
        {
            // Unlike DOTween's Kill, this one takes no flag for completing the tween before
            // killing it.
            DOTween.active.Remove(this);
        }

        /// <summary>Moves to the given position on the tween's own time line.</summary>
        internal abstract void Goto(double position);
    }

    public class Tweener : Tween
    {
        private readonly Func<float> _getter;
        private readonly Action<float> _setter;
        private readonly float _endValue;
        private float? _startValue;

        /// <summary>
        /// Every tweener here eases with OutQuad, which is DOTween's default, and this stub offers
        /// no SetEase on a tweener to change it.
        /// </summary>
        internal Tweener(Func<float> getter, Action<float> setter, float endValue, float duration) : base(Ease.OutQuad)
        {
            _getter = getter;
            _setter = setter;
            _endValue = endValue;
            this.duration = duration;
        }

        internal override void Goto(double position)
        {
            _startValue ??= _getter();
            double t = position + EPSILON >= duration ? 1 : Evaluate(ease, position / duration);
            _setter((float)(_startValue + (_endValue - _startValue) * t));
        }
    }

    public class Sequence : Tween
    {
        private readonly List<(double at, Tween tween, TweenCallback callback)> _steps = new List<(double, Tween, TweenCallback)>();
        private double _position = -1;

        internal Sequence() : base(Ease.Linear)
        {
        }

        /// <summary>The id only serves to kill tweens by id, which nothing here does.</summary>
        public Sequence SetId(object id)
        {
            return this;
        }

        public Sequence Append(Tween tween)
        {
            DOTween.active.Remove(tween);
            _steps.Add((duration, tween, null));
            duration += tween.duration;
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            _steps.Add((duration, null, callback));
            return this;
        }

        public Sequence SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Sequence OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>A sequence plays by itself from the frame after its creation.</summary>
        public Sequence Play()
        {
            return this;
        }

        internal override void Goto(double position)
        {
            double previous = _position;
            _position = position;
            foreach (var step in _steps)
            {
                if (step.at > position + EPSILON)
                    break;
                if (step.callback != null && step.at > previous + EPSILON)
                    step.callback();
                if (step.tween != null && step.at + step.tween.duration > previous + EPSILON)
                    step.tween.Goto(Math.Min(position - step.at, step.tween.duration));
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        static DOTween()
        {
            Engine.frame += delta =>
            {
                foreach (var tween in active.ToArray())
                    tween.Update(delta);
            };
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// DOTween's DOAnchorPosY also takes an optional snapping flag; this stub has none.
        /// </summary>
        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return new Tweener(() => target.anchoredPosition.y, y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y), endValue, duration);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new Tweener(() => target.alpha, alpha => target.alpha = alpha, endValue, duration);
        }
    }
}
