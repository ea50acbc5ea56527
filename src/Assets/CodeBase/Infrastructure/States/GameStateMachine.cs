/*
 * Holds one instance of each game state, keyed by its type, and switches between them. Entering a
 * state exits the current one, records the new one as ActiveState, then calls its Enter with or
 * without a payload. The states get their dependencies from AllServices when the constructor
 * builds the table.
 */
using System;
using System.Collections.Generic;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.SaveLoad;
using Assets.CodeBase.Logic;
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.States
{
    public class GameStateMachine
    {
        private readonly Dictionary<Type, IExitableState> _states;

        public IExitableState ActiveState { get; private set; }

        public GameStateMachine(SceneLoader sceneLoader, AllServices services, LoadingCurtain curtain, AudioSourcesProvider audioSourcesProvider,
            GameConfig gameConfig)
        {
            // BootstrapState is built first because its constructor registers the services, and
            // only after that do the following entries call services.Single to fetch them. Placing
            // it lower would look those services up before they are registered.
            _states = new Dictionary<Type, IExitableState>()
            {
                [typeof(BootstrapState)] = new BootstrapState(this, 
                    sceneLoader, services, audioSourcesProvider, gameConfig),
                [typeof(LoadProgressState)] = new LoadProgressState(this,
                    services.Single<Infrastructure.Services.PersistenceProgress.IPersistenceProgressService>(), 
                    services.Single<ISaveLoadService>()),
                [typeof(LoadLevelState)] = new LoadLevelState(this, sceneLoader, 
                    services.Single<Infrastructure.Factories.IGameFactory>(),
                    services.Single<Infrastructure.Services.PersistenceProgress.IPersistenceProgressService>(), 
                    curtain, gameConfig),
                [typeof(GameLoopState)] = new GameLoopState(),
                [typeof(HybrymedatorWorkState)] = new HybrymedatorWorkState(),
                [typeof(FishSellState)] = new FishSellState(),
                [typeof(SumUpDayState)] = new SumUpDayState(),
                [typeof(PrepareGameLoopState)] = new PrepareGameLoopState(this, services.Single<Infrastructure.Factories.IGameFactory>()),
                [typeof(LoadCutsceneState)] = new LoadCutsceneState(sceneLoader, curtain),
                [typeof(CutsceneState)] = new CutsceneState(this, services.Single<Infrastructure.Factories.IGameFactory>())
            };
        }

        public void Enter<TState>() where TState : class, IState
        {
            TState state = ChangeState<TState>();
            state.Enter();
        }

        public void Enter<TState, TPayload>(TPayload payload) where TState : class, IPayloadState<TPayload>
        {
            TState state = ChangeState<TState>();
            state.Enter(payload);
        }

        /// <summary>
        /// The old state's Exit runs before the new state is stored and entered. States call Enter
        /// from inside their own Enter, so the old Exit can run while its Enter is still
        /// unfinished.
        /// </summary>
        private TState ChangeState<TState>() where TState : class, IExitableState
        {
            ActiveState?.Exit();

            TState state = GetState<TState>();
            ActiveState = state;
            return state;
        }

        /// <summary>
        /// An unregistered type makes the dictionary indexer throw a KeyNotFoundException.
        /// </summary>
        private TState GetState<TState>() where TState : class, IExitableState =>
            _states[typeof(TState)] as TState;
    }
}
