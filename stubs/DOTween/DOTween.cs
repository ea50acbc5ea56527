// Stand-in for the DOTween plug-in (DG.Tweening): plain C# tweens played on game time by EngineLoop.Frame; every ease is linear.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Sequence Sequence() => new Sequence();

        public static int Kill(object target)
        {
            int count = 0;
            foreach (var t in TweenRunner.Active)
            {
                if (!t.killed && t.Targets(target))
                {
                    t.killed = true;
                    count++;
                }
            }
            return count;
        }
    }

    public static class DOVirtual
    {
        public static Tweener Float(float from, float to, float duration, Action<float> onVirtualUpdate) =>
            new ValueTweener<float>(null, () => from, v => onVirtualUpdate(v), to, duration, Mathf.Lerp, (a, b) => a + b);

        public static Tweener Int(int from, int to, float duration, Action<int> onVirtualUpdate) =>
            new ValueTweener<int>(null, () => from, v => onVirtualUpdate(v), to, duration,
                (a, b, p) => Mathf.RoundToInt(Mathf.Lerp(a, b, p)), (a, b) => a + b);
    }

    internal static class TweenRunner
    {
        internal static readonly List<Tween> Active = new List<Tween>();

        static TweenRunner()
        {
            EngineLoop.Frame += Update;
            EngineLoop.Resetting += Active.Clear;
        }

        internal static void Add(Tween t) => Active.Add(t);

        internal static void Remove(Tween t) => Active.Remove(t);

        private static void Update(float deltaTime)
        {
            foreach (var t in Active.ToArray())
            {
                if (t.killed || t.completed)
                    continue;
                if ((object)t.link != null && t.link == null)
                {
                    t.killed = true;
                    continue;
                }
                t.elapsed += deltaTime;
                t.Goto(t.elapsed);
            }
            Active.RemoveAll(t => t.killed || t.completed);
        }
    }
}
