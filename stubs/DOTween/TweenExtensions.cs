// Stand-in for the DOTween plug-in (DG.Tweening): plain C# tweens played on game time by EngineLoop.Frame; every ease is linear.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        /// <summary>
        /// Both SetEase overloads return the tween unchanged and ignore the ease or curve. DOTween
        /// applies the ease and uses OutQuad by default.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;

        public static T SetEase<T>(this T t, AnimationCurve curve) where T : Tween => t;

        public static T SetRelative<T>(this T t) where T : Tween
        {
            t.relative = true;
            return t;
        }

        public static T SetLink<T>(this T t, GameObject gameObject) where T : Tween
        {
            t.link = gameObject;
            return t;
        }

        public static T OnStart<T>(this T t, Action action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        public static T OnComplete<T>(this T t, Action action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || t.killed || t.completed)
                return;
            if (complete)
                t.Goto(float.PositiveInfinity);
            t.killed = true;
        }

        public static bool IsActive(this Tween t) => t != null && !t.killed && !t.completed;

        public static CustomYieldInstruction WaitForCompletion(this Tween t) => new TweenCompletion(t);
    }
}
