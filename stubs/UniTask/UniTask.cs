// Stand-in for the UniTask plug-in (Cysharp.Threading.Tasks): async/await on the player loop, no threads; delays run on game time.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder))]
    public readonly struct UniTask
    {
        private readonly UniTaskSource _source;

        internal UniTask(UniTaskSource source) => _source = source;

        public static UniTask Delay(TimeSpan delayTimeSpan)
        {
            var source = new UniTaskSource();
            UniTaskDelays.Add(Time.time + (float)delayTimeSpan.TotalSeconds, source);
            return new UniTask(source);
        }

        public Awaiter GetAwaiter() => new Awaiter(_source);

        internal UniTaskSource Source => _source;

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            private readonly UniTaskSource _source;

            internal Awaiter(UniTaskSource source) => _source = source;

            public bool IsCompleted => _source == null || _source.IsCompleted;

            public void GetResult()
            {
                if (_source?.Error != null)
                    ExceptionDispatchInfo.Capture(_source.Error).Throw();
            }

            /// <summary>
            /// Continuations add up on a multicast delegate, so a task can be awaited more than
            /// once here. UniTask allows a task to be awaited only once.
            /// </summary>
            public void OnCompleted(Action continuation)
            {
                if (IsCompleted)
                    continuation();
                else
                    _source.Continuation += continuation;
            }

            public void UnsafeOnCompleted(Action continuation) => OnCompleted(continuation);
        }
    }

    internal sealed class UniTaskSource
    {
        public bool IsCompleted;
        public Exception Error;
        public Action Continuation;
        public Action MoveNext;

        public void SetResult()
        {
            IsCompleted = true;
            Action next = Continuation;
            Continuation = null;
            next?.Invoke();
        }

        // nobody awaits it yet: log it so it is not lost; a later awaiter still gets it rethrown
        public void SetException(Exception error)
        {
            Error = error;
            if (Continuation == null)
                Debug.LogException(error);
            SetResult();
        }
    }

    internal static class UniTaskDelays
    {
        private static readonly List<(float due, UniTaskSource source)> Pending = new List<(float, UniTaskSource)>();

        static UniTaskDelays()
        {
            EngineLoop.Frame += Update;
            EngineLoop.Resetting += Pending.Clear;
        }

        public static void Add(float due, UniTaskSource source) => Pending.Add((due, source));

        private static void Update(float deltaTime)
        {
            // the small margin absorbs the rounding of summed frame times
            float now = Time.time + 0.0001f;
            var due = Pending.FindAll(p => now >= p.due);
            Pending.RemoveAll(p => now >= p.due);
            foreach (var (_, source) in due)
                source.SetResult();
        }
    }

    public static class UniTaskExtensions
    {
        public static void Forget(this UniTask task)
        {
            var source = task.Source;
            if (source == null || source.IsCompleted)
                return;
            source.Continuation += () =>
            {
                if (source.Error != null)
                    Debug.LogException(source.Error);
            };
        }
    }
}
