// Stand-in for the UniTask plug-in (Cysharp.Threading.Tasks): async/await on the player loop, no threads; delays run on game time.
using System;
using System.Runtime.CompilerServices;

namespace Cysharp.Threading.Tasks
{
    public struct AsyncUniTaskMethodBuilder
    {
        private UniTaskSource _source;

        public static AsyncUniTaskMethodBuilder Create() => default;

        public UniTask Task => new UniTask(_source ??= new UniTaskSource());

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine =>
            stateMachine.MoveNext();

        public void SetStateMachine(IAsyncStateMachine stateMachine) { }

        public void SetResult() => (_source ??= new UniTaskSource()).SetResult();

        public void SetException(Exception exception) => (_source ??= new UniTaskSource()).SetException(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine =>
            awaiter.OnCompleted(MoveNextFor(ref stateMachine));

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine =>
            awaiter.UnsafeOnCompleted(MoveNextFor(ref stateMachine));

        // the first suspension boxes the state machine; that box runs it from then on
        private Action MoveNextFor<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine
        {
            var source = _source ??= new UniTaskSource();
            if (source.MoveNext == null)
            {
                IAsyncStateMachine boxed = stateMachine;
                source.MoveNext = boxed.MoveNext;
            }
            return source.MoveNext;
        }
    }
}
