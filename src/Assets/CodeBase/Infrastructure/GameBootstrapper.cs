/*
 * Starts the game from the initial scene. Awake builds the state machine from several parts: a
 * SceneLoader that runs its coroutines on this component, the service container, a copy of the
 * curtain, the audio provider and the config. It then enters BootstrapState. DontDestroyOnLoad
 * keeps the object, and with it the coroutine runner, alive across scene loads.
 */
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.States;
using Assets.CodeBase.Logic;
using UnityEngine;

namespace Assets.CodeBase.Infrastructure
{
    public class GameBootstrapper : MonoBehaviour, ICoroutineRunner
    {
        [SerializeField] private LoadingCurtain _curtainPrefab;
        [SerializeField] private AudioSourcesProvider _audioSourcesProvider;
        [SerializeField] private GameConfig _gameConfig;

        private GameStateMachine _stateMachine;

        private void Awake()
        {
            _stateMachine = new GameStateMachine(new SceneLoader(this), AllServices.Container,
                Instantiate(_curtainPrefab), _audioSourcesProvider, _gameConfig);
            _stateMachine.Enter<BootstrapState>();

            DontDestroyOnLoad(this);
        }
    }
}
