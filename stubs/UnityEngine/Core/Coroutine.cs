// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A routine run by its MonoBehaviour. After each step it waits on what it yielded; EngineLoop.Step
    /// checks every waiting coroutine once, after Update, from the frame after the wait began.
    /// A coroutine waiting on another one resumes as soon as that one ends.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal static readonly List<Coroutine> Running = new List<Coroutine>();

        // Game time adds up float steps; this keeps e.g. three 1/30 s steps from falling short of 0.1 s.
        private const float TimeTolerance = 1e-4f;

        internal readonly MonoBehaviour owner;
        internal bool done;

        private readonly IEnumerator _routine;
        private readonly List<Coroutine> _waiters = new List<Coroutine>();
        private object _wait;
        private float _waitStart;
        private int _waitFrame;
        private Coroutine _nested;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            _routine = routine;
        }

        internal void Advance()
        {
            while (true)
            {
                _wait = null;
                _nested = null;

                bool more;
                try
                {
                    more = _routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                }

                if (done)
                    return;
                if (!more)
                {
                    Stop();
                    ResumeWaiters();
                    return;
                }

                object yielded = _routine.Current;
                if (yielded is IEnumerator routine && !(yielded is CustomYieldInstruction))
                {
                    _nested = owner.Run(routine);
                    if (_nested.done)
                        continue;
                    yielded = _nested;
                }

                _wait = yielded;
                _waitStart = Time.time;
                _waitFrame = Time.frameCount;
                if (yielded is Coroutine other && !other.done)
                    other._waiters.Add(this);
                return;
            }
        }

        private void ResumeWaiters()
        {
            foreach (Coroutine waiter in _waiters.ToArray())
            {
                if (!waiter.done && waiter._wait == this)
                    waiter.Advance();
            }

            _waiters.Clear();
        }

        private bool Ready()
        {
            if (Time.frameCount <= _waitFrame)
                return false;

            switch (_wait)
            {
                case WaitForSeconds wait:
                    return Time.time + TimeTolerance >= _waitStart + wait.seconds;
                case CustomYieldInstruction custom:
                    return !custom.keepWaiting;
                case Coroutine other:
                    return other.done;
                case AsyncOperation operation:
                    return operation.isDone;
                default:
                    return true;
            }
        }

        internal void Stop()
        {
            if (done)
                return;

            done = true;
            owner.coroutines.Remove(this);
            _nested?.Stop();
        }

        /// <summary>
        /// Resumes each waiting coroutine whose wait is over.
        /// </summary>
        internal static void Tick()
        {
            foreach (Coroutine coroutine in Running.ToArray())
            {
                if (coroutine.done)
                    continue;

                bool ready;
                try
                {
                    ready = coroutine.Ready();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    coroutine.Stop();
                    continue;
                }

                if (ready)
                    coroutine.Advance();
            }

            Running.RemoveAll(c => c.done);
        }
    }
}
