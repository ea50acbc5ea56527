/*
 * Shows the cutscene slides built by the game factory and wires the first Button found inside
 * them, so that clicking it moves the game on to LoadLevelState.
 */
using Assets.CodeBase.Infrastructure.Factories;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CodeBase.Infrastructure.States
{
    public class CutsceneState : IState, IExitableState
    {
        private readonly GameStateMachine _gameStateMachine;
        private readonly IGameFactory _gameFactory;

        public CutsceneState(GameStateMachine gameStateMachine, IGameFactory gameFactory)
        {
            _gameStateMachine = gameStateMachine;
            _gameFactory = gameFactory;
        }

        public void Enter()
        {
            GameObject slides = _gameFactory.CreateCutsceneSlides();
            // GetComponentInChildren returns the first matching Button in the hierarchy, so that
            // button becomes the continue button.
            Button continueButton = slides.GetComponentInChildren<Button>();

            continueButton.onClick.AddListener(() =>
            {
                // The button is disabled first, so a second click cannot enter LoadLevelState
                // again.
                continueButton.interactable = false;
                _gameStateMachine.Enter<LoadLevelState>();
            });
        }

        public void Exit()
        {
            
        }
    }
}
