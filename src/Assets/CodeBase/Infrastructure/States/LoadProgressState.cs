/*
 * Fills IPersistenceProgressService.Progress from the save service, or with a fresh PlayerProgress
 * when nothing was loaded. It then goes to LoadCutsceneState for a new game, or straight to
 * LoadLevelState otherwise.
 */
using Assets.CodeBase.Data;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.PersistenceProgress;
using Assets.CodeBase.Infrastructure.Services.SaveLoad;
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.States
{
    public class LoadProgressState : IState, IExitableState
    {
        private readonly GameStateMachine _gameStateMachine;
        private readonly IPersistenceProgressService _progressService;
        private readonly ISaveLoadService _saveLoadService;
        /// <summary>
        /// Set true only by NewProgress, so the cutscene route is taken only when a fresh progress
        /// was created.
        /// </summary>
        private bool _isCutSceneNeed;

        public LoadProgressState(GameStateMachine gameStateMachine, IPersistenceProgressService progressService, 
            ISaveLoadService saveLoadService)
        {
            _gameStateMachine = gameStateMachine;
            _progressService = progressService;
            _saveLoadService = saveLoadService;
        }

        public void Enter()
        {
            LoadProgressOrInitNew();

            if (_isCutSceneNeed)
            {
                _gameStateMachine.Enter<LoadCutsceneState>();
            }
            else
            {
                _gameStateMachine.Enter<LoadLevelState>();
            }
        }

        public void Exit()
        {

        }

        private void LoadProgressOrInitNew()
        {
            // A null result from LoadProgress means there is no save, so ?? calls NewProgress,
            // which also marks the cutscene as needed.
            _progressService.Progress =
                _saveLoadService.LoadProgress()
                ?? NewProgress();

            Debug.Log("Загрузка УСПЕШНО");
            Debug.Log("Progress.CurrentDayNum : " + _progressService.Progress.CurrentDayNum);
           
        }

        private PlayerProgress NewProgress()
        {
            _isCutSceneNeed = true;
            var economyService = AllServices.Container.Single<IEconomyService>();
            // A new game starts with the money value that EconomyService provides, so
            // IEconomyService must be registered before this runs.
            var playerProgress = new PlayerProgress(economyService.GetStartMoneyValue());

            return playerProgress;
        }
    }
}
