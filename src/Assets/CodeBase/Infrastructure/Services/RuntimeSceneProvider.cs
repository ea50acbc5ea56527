/*
 * Shares scene objects through the service container. The state machine is fixed at construction,
 * while GameManager, LoadingCurtain and EventSystem have setters so they can be filled in later;
 * CoinPanelHandler reads GameManager from here.
 */
using Assets.CodeBase.Infrastructure.States;
using Assets.CodeBase.Logic;
using UnityEngine.EventSystems;

namespace Assets.CodeBase.Infrastructure.Services
{
    public class RuntimeSceneProvider : IRuntimeSceneProvider
    {
        public GameStateMachine GameStateMachine { get; }
        public GameManager GameManager { get; set; }
        public LoadingCurtain LoadingCurtain { get; set; }
        public EventSystem EventSystem { get; set; }

        public RuntimeSceneProvider(GameStateMachine gameStateMachine) =>
            GameStateMachine = gameStateMachine;
    }
}
