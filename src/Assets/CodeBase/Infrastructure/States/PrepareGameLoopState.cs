/*
 * Starts the next day: it increments the day number, destroys the factory's fish, resets
 * GameManager, then enters GameLoopState.
 */
using Assets.CodeBase.Infrastructure.Factories;
using Assets.CodeBase.Infrastructure.Services;
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.States
{
    public class PrepareGameLoopState : IState, IExitableState
    {
        private readonly IGameFactory _gameFactory;
        private readonly GameStateMachine _gameStateMachine;

        public PrepareGameLoopState(GameStateMachine gameStateMachine, IGameFactory gameFactory)
        {
            _gameFactory = gameFactory;
            _gameStateMachine = gameStateMachine;
        }

        public void Enter()
        {
            var gameManager = AllServices.Container.Single<IRuntimeSceneProvider>().GameManager;
            // The day is increased before cleanup, so GameManager.Cleanup runs with the new day
            // number already set.
            gameManager.IncreaseDayNum();
            Debug.Log("Increase Day Num");

            Debug.Log("PrepareGameLoopState ENTER");

            _gameFactory.Cleanup();

            AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.Cleanup();

            // ActiveState is still this state when the argument is evaluated, so GameLoopState
            // receives PrepareGameLoopState and switches to the Laboratory screen.
            _gameStateMachine.Enter<GameLoopState, IExitableState>(_gameStateMachine.ActiveState);
        }

        public void Exit()
        {
            Debug.Log("PrepareGameLoopState EXIT");
        }
    }
}
