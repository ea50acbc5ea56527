/*
 * Enter sets the child aquarium buttons for the working phase, then starts
 * HybromidatorFasade.StartWork without waiting for it to finish. Exit only logs.
 */
using Assets.CodeBase.Gameplay.Characters;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.Audio;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.States
{
    public class HybrymedatorWorkState : IState, IExitableState
    {
        public void Enter()
        {
            Debug.Log("HybrymedatorWorkState ENTER");

            SetObjectsState();

            Debug.Log("работа гибримедатора");

            Debug.Log("визуальные эффекты рандомизации генов, казино, пузырьки бегут");

            Debug.Log("работа гибримедатора");

            // Forget() runs the UniTask fire-and-forget: Enter returns at once, and any exception
            // goes to UniTask's unobserved-exception handling instead of to this caller.
            AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ScreenHandler.HybrymiodatorScreenProvider.HybromidatorFasade.StartWork().Forget();
        }

        public void Exit()
        {
            Debug.Log("HybrymedatorWorkState EXIT");
        }

        private void SetObjectsState()
        {
            var screenHandler = AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ScreenHandler;

            //work hybro
            screenHandler.ChildAquariumScreenProvider.CloseScreenButton.interactable = false;
            // During the working phase the close and day-finish buttons are disabled, the
            // day-finish and send-fish buttons are shown, and only the send-fish button is
            // clickable.
            screenHandler.ChildAquariumScreenProvider.DayFinishButton.interactable = false;
            screenHandler.ChildAquariumScreenProvider.DayFinishButton.gameObject.SetActive(true);

            screenHandler.ChildAquariumScreenProvider.SendFishButton.interactable = true;
            screenHandler.ChildAquariumScreenProvider.SendFishButton.gameObject.SetActive(true);
        }
    }
}
