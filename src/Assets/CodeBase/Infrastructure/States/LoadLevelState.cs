/*
 * Loads the game scene after destroying fish from any earlier session, then builds the world. The
 * laboratory prefab supplies GameManager and the HUD supplies the EventSystem, and both are stored
 * in IRuntimeSceneProvider. Saved progress is then pushed into every reader the factory registered
 * and into the dialog manager, coin effects are set up, and GameLoopState is entered with this
 * state as its payload.
 */
using Assets.CodeBase.Infrastructure.AssetManagement;
using Assets.CodeBase.Infrastructure.Factories;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.DialogSystem;
using Assets.CodeBase.Infrastructure.Services.PersistenceProgress;
using Assets.CodeBase.Logic;
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.States
{
    public class LoadLevelState : IState, IExitableState
    {
        private readonly GameStateMachine _gameStateMachine;
        private readonly SceneLoader _sceneLoader;
        private readonly IGameFactory _gameFactory;
        private readonly IPersistenceProgressService _progressService;
        private readonly LoadingCurtain _curtain;
        private readonly GameConfig _gameConfig;

        public LoadLevelState(GameStateMachine gameStateMachine, SceneLoader sceneLoader,
            IGameFactory gameFactory, IPersistenceProgressService progressService, LoadingCurtain curtain,
            GameConfig gameConfig)
        {
            _gameStateMachine = gameStateMachine;
            _sceneLoader = sceneLoader;
            _gameFactory = gameFactory;
            _progressService = progressService;
            _curtain = curtain;
            _gameConfig = gameConfig;
        }

        public void Enter()
        {
            _gameFactory.Cleanup();

            _sceneLoader.Load(SceneName.GameScene, OnLoaded);
        }

        public void Exit()
        {

        }

        private void OnLoaded()
        {
            // создание мира
            InitGameWorld();
            // The world must exist before this call, because the factory fills ProgressReaders
            // while it instantiates the laboratory and the HUD.
            InformProgressReaders();

            AllServices.Container.Single<IRuntimeSceneProvider>().LoadingCurtain = _curtain;

            // инициализация экономики
            AllServices.Container.Single<IEconomyService>().InitCoinEffects();

            // Passing this makes GameLoopState replay ScreenEvent for the active screen rather
            // than switching to the Laboratory screen.
            _gameStateMachine.Enter<GameLoopState, IExitableState>(this);
        }

        private void InformProgressReaders()
        {
            foreach (ISavedProgressReader progressReader in _gameFactory.ProgressReaders)
                progressReader.LoadProgress(_progressService.Progress);

            ((ISavedProgress)AllServices.Container.Single<IDialogManager>()).LoadProgress(_progressService.Progress);
        }

        private void InitGameWorld()
        {
            GameObject laboratory = _gameFactory.CreateLaboratory();
            // GameManager must sit on the laboratory prefab's root object, because GetComponent
            // does not search children.
            GameManager gameManager = laboratory.GetComponent<GameManager>();

            AllServices.Container.Single<IRuntimeSceneProvider>().GameManager = gameManager;
            gameManager.SetGameConfig(_gameConfig);

            Debug.Log("INIT GAME MANAGER");

            var hud = _gameFactory.CreateHud();
            var eventSystem = hud.GetComponentInChildren<UnityEngine.EventSystems.EventSystem>();
            AllServices.Container.Single<IRuntimeSceneProvider>().EventSystem = eventSystem;
        }
    }
}
