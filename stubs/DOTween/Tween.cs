// Stand-in for the DOTween plug-in (DG.Tweening): plain C# tweens played on game time by EngineLoop.Frame; every ease is linear.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only five ease names exist here, far fewer than in DOTween.
    /// </summary>
    public enum Ease
    {
        Linear,
        InQuad,
        InOutQuad,
        OutSine,
        InOutSine
    }

    public abstract class Tween
    {
        internal object target;
        internal float delay;
        internal float duration;
        internal bool relative;
        internal GameObject link;
        internal Action onStart;
        internal Action onComplete;
        internal float elapsed;
        internal bool started;
        internal bool completed;
        internal bool killed;

        // absorbs the rounding of summed frame times, so a tween of d seconds ends after d seconds of frames
        internal const float Epsilon = 0.0001f;

        internal float Length => delay + duration;

        // time is counted from the tween's own start, its delay included
        internal void Goto(float time)
        {
            if (!started)
            {
                if (time < delay - Epsilon)
                    return;
                started = true;
                Begin();
                onStart?.Invoke();
                if (killed)
                    return;
            }
            bool end = time >= Length - Epsilon;
            Apply(end ? duration : Math.Max(0f, time - delay));
            if (killed || !end)
                return;
            completed = true;
            onComplete?.Invoke();
        }

        internal virtual void Begin() { }
        internal abstract void Apply(float time);

        internal virtual bool Targets(object obj) => target == obj;
    }

    public abstract class Tweener : Tween
    {
        internal Tweener() { }
    }

    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly Func<T> _get;
        private readonly Action<T> _set;
        private readonly Func<T, T, float, T> _lerp;
        private readonly Func<T, T, T> _add;
        private T _start;
        private T _end;

        public ValueTweener(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            this.target = target;
            this.duration = duration;
            _get = get;
            _set = set;
            _end = end;
            _lerp = lerp;
            _add = add;
            TweenRunner.Add(this);
        }

        internal override void Begin()
        {
            _start = _get();
            if (relative)
                _end = _add(_start, _end);
        }

        internal override void Apply(float time) =>
            _set(_lerp(_start, _end, duration > 0 ? time / duration : 1f));
    }

    internal sealed class ShakeTweener : Tweener
    {
        private readonly Transform _transform;
        private readonly float _strength;
        private readonly int _vibrato;
        private readonly bool _snapping;
        private readonly bool _fadeOut;
        private Vector3 _start;

        public ShakeTweener(Transform transform, float duration, float strength, int vibrato, bool snapping, bool fadeOut)
        {
            target = transform;
            this.duration = duration;
            _transform = transform;
            _strength = strength;
            _vibrato = vibrato;
            _snapping = snapping;
            _fadeOut = fadeOut;
            TweenRunner.Add(this);
        }

        internal override void Begin() => _start = _transform.localPosition;

        /// <summary>
        /// The offset traces a fixed curve that is the same on every run, whereas DOTween shakes in
        /// random directions.
        /// </summary>
        internal override void Apply(float time)
        {
            float p = duration > 0 ? time / duration : 1f;
            if (p >= 1f)
            {
                _transform.localPosition = _start;
                return;
            }
            float angle = p * _vibrato * 2f * (float)Math.PI;
            float size = _strength * (_fadeOut ? 1f - p : 1f) * (float)Math.Sin(angle);
            float x = (float)Math.Cos(angle * 0.37f) * size;
            float y = (float)Math.Sin(angle * 0.37f) * size;
            if (_snapping)
            {
                x = (float)Math.Round(x);
                y = (float)Math.Round(y);
            }
            _transform.localPosition = new Vector3(_start.x + x, _start.y + y, _start.z);
        }
    }

    internal sealed class CallbackTween : Tween
    {
        private readonly Action _callback;

        public CallbackTween(Action callback) => _callback = callback;

        internal override void Begin() => _callback?.Invoke();
        internal override void Apply(float time) { }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<(float at, Tween tween)> _children = new List<(float, Tween)>();
        private float _lastStart;

        internal Sequence() => TweenRunner.Add(this);

        public Sequence Append(Tween t) => Insert(duration, t);

        public Sequence Join(Tween t) => Insert(_lastStart, t);

        public Sequence Insert(float atPosition, Tween t)
        {
            TweenRunner.Remove(t);
            int i = _children.Count;
            while (i > 0 && _children[i - 1].at > atPosition)
                i--;
            _children.Insert(i, (atPosition, t));
            _lastStart = atPosition;
            duration = Math.Max(duration, atPosition + t.Length);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(Action callback)
        {
            _children.Add((duration, new CallbackTween(callback)));
            return this;
        }

        internal override void Apply(float time)
        {
            foreach (var (at, tween) in _children)
            {
                if (killed)
                    return;
                if (!tween.killed && !tween.completed)
                    tween.Goto(time - at);
            }
        }

        internal override bool Targets(object obj) =>
            base.Targets(obj) || _children.Exists(c => c.tween.Targets(obj));
    }

    internal sealed class TweenCompletion : CustomYieldInstruction
    {
        private readonly Tween _tween;

        public TweenCompletion(Tween tween) => _tween = tween;

        public override bool keepWaiting => _tween.IsActive();
    }
}
