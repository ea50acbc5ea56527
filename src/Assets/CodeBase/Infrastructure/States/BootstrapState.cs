/*
 * First state of the machine. Its constructor registers the global services in AllServices, and
 * Enter loads the scene named "Initial" and then hands control to LoadProgressState.
 * GameStateMachine builds this state before the others, so the services exist by the time the
 * later state constructors look them up. Exit does nothing.
 */
using Assets.CodeBase.Infrastructure.AssetManagement;
using Assets.CodeBase.Infrastructure.Factories;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.Audio;
using Assets.CodeBase.Infrastructure.Services.DialogSystem;
using Assets.CodeBase.Infrastructure.Services.Input;
using Assets.CodeBase.Infrastructure.Services.PersistenceProgress;
using Assets.CodeBase.Infrastructure.Services.SaveLoad;
using UnityEngine;


namespace Assets.CodeBase.Infrastructure.States
{
    public class BootstrapState : IState, IExitableState
    {
        private const string InitialSceneName = "Initial";

        private readonly GameStateMachine _gameStateMachine;
        private readonly SceneLoader _sceneLoader;
        private readonly AllServices _services;
        private readonly AudioSourcesProvider _audioSourcesProvider;
        private readonly GameConfig _gameConfig;

        public BootstrapState(
            GameStateMachine gameStateMachine,
            SceneLoader sceneLoader,
            AllServices services,
            AudioSourcesProvider audioSourcesProvider,
            GameConfig gameConfig)
        {
            _gameStateMachine = gameStateMachine;
            _sceneLoader = sceneLoader;
            _services = services;
            _audioSourcesProvider = audioSourcesProvider;
            _gameConfig = gameConfig;

            // Registration runs in the constructor, not in Enter, because GameStateMachine
            // resolves services for the next states right after creating this one.
            RegisterServices();
        }

        public void Enter()
        {
            // EnterLoadLevel is passed as the callback to SceneLoader.Load, so LoadProgressState
            // is entered from that callback, not directly here.
            _sceneLoader.Load(InitialSceneName, EnterLoadLevel);
        }

        private void EnterLoadLevel()
        {
            _gameStateMachine.Enter<LoadProgressState>();
        }

        private void RegisterServices()
        {
            // Later registrations read earlier ones back through AllServices.Container.Single, so
            // the order of these lines matters. For example, GameFactory needs IAssetProvider,
            // DialogManager needs ISaveLoadService, and EconomyService needs
            // IRuntimeSceneProvider.
            _services.RegisterSingle<IInputService>(SetInputService());
            _services.RegisterSingle<IPersistenceProgressService>(new PersistenceProgressService());
            _services.RegisterSingle<IAssetProvider>(new AssetProvider());
            _services.RegisterSingle<IGameFactory>(new GameFactory(AllServices.Container.Single<IAssetProvider>()));
            _services.RegisterSingle<ISaveLoadService>(new SaveLoadService(
                AllServices.Container.Single<IGameFactory>(),
                AllServices.Container.Single<IPersistenceProgressService>()));
            _services.RegisterSingle<IRuntimeSceneProvider>(new RuntimeSceneProvider(_gameStateMachine));
            _services.RegisterSingle<IDialogManager>(new DialogManager(AllServices.Container.Single<IAssetProvider>(), 
                AllServices.Container.Single<ISaveLoadService>()));
            _services.RegisterSingle<IAudioManager>(new AudioManager(_audioSourcesProvider));
            _services.RegisterSingle<IEconomyService>(new EconomyService(AllServices.Container.Single<IRuntimeSceneProvider>(),
                _gameConfig.EconomyConfig));
        }

        public void Exit()
        {
        }

        /// <summary>
        /// Inside the editor this returns StandaloneInputService; any other build gets
        /// MobileInputService.
        /// </summary>
        private static InputService SetInputService()
        {
            if (Application.isEditor)
                return new StandaloneInputService();

            return new MobileInputService();
        }
    }
}
