/*
 * Main gameplay state. Enter resets two first-visit flags, puts the screen objects into their idle
 * state and picks the starting screen from the previous state. It then shows the day title, starts
 * the daily music, warms up HybromidatorFasade, hides the loading curtain, saves progress and
 * checks the coin panels. ScreenEvent is public and runs one-time steps the first time the
 * Hybrymiodator or Laboratory screen is handled after each Enter. Everything is reached through
 * AllServices.Container, so GameManager must already be set.
 */
using Assets.CodeBase.Data;
using Assets.CodeBase.Gameplay.ChildAquarium;
using Assets.CodeBase.Gameplay.Laboratory;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.Audio;
using Assets.CodeBase.Infrastructure.Services.DialogSystem;
using Assets.CodeBase.Infrastructure.Services.Input;
using Assets.CodeBase.Infrastructure.Services.PersistenceProgress;
using Assets.CodeBase.Infrastructure.Services.SaveLoad;
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.States
{
    public class GameLoopState : IPayloadState<IExitableState>, IExitableState, IGameplayState
    {
        /// <summary>
        /// Set true on each Enter and cleared by the first matching ScreenEvent, so the one-time
        /// work runs once per Enter, not once per session.
        /// </summary>
        private bool _isFirstHybryScreen;

        private bool _isFirstLabScreen;

        public void Enter(IExitableState previousState)
        {
            Debug.Log("GameLoopState ENTER");

            UpdateScreenStateBooleans();

            SetObjectsState();

            // After a level load, the currently active screen is replayed through ScreenEvent so
            // its first-visit work runs. After PrepareGameLoopState, the Laboratory screen is set
            // instead. Any other previous state takes neither branch.
            if (previousState is LoadLevelState)
            {

                ScreenEvent(AllServices.Container.Single<IRuntimeSceneProvider>().
                    GameManager.ScreenHandler.ActiveScreenType);
            }
            else if(previousState is PrepareGameLoopState)
            {
                AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ScreenHandler.SetScreen(ScreenType.Laboratory);
            }

            AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ShowDayTitle();

            AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.PlayDailyMusic();

            AllServices.Container.Single<IRuntimeSceneProvider>().
                GameManager.ScreenHandler.HybrymiodatorScreenProvider.HybromidatorFasade.WarmUp();

            AllServices.Container.Single<IRuntimeSceneProvider>().LoadingCurtain.Hide();

            // Progress is saved on every Enter, including the one that follows a fresh level load.
            AllServices.Container.Single<ISaveLoadService>().SaveProgress();

            AllServices.Container.Single<IEconomyService>().CheckEnableCoinsPanels();
        }

        public void Exit()
        {
            Debug.Log("GameLoopEXIT");
        }


        public void ScreenEvent(ScreenType screenType)
        {
            // Hybrymiodator breaks out of the switch and reaches the check below, so it also
            // force-hides the day title and forces the cargo in. Laboratory returns early and
            // never reaches that check. Any other screen type skips the switch and gets the same
            // hide and force-in as Hybrymiodator.
            switch (screenType)
            {
                case ScreenType.Hybrymiodator:
                    if (_isFirstHybryScreen)
                    {
                        _isFirstHybryScreen = false;

                        Debug.Log("в лаборатории на общем плане они удаляются из аквариума и появляются в круглях окошках");
                        // The parent fish are removed from the lab aquarium before
                        // FishesSwimIntoWindows reads ParentAquaParentFish_1 and
                        // ParentAquaParentFish_2 from the same spawner.
                        RemoveParentFishesFromAqua();

                        Debug.Log("Рыбки заплывают в круглые окошки");
                        FishesSwimIntoWindows();

                        Debug.Log("выдача заданий на день, отображение на экране");
                    }
                    break;

                case ScreenType.Laboratory:
                    if (_isFirstLabScreen)
                    {
                        _isFirstLabScreen = false;

                        Debug.Log("Рука ставит аквариум на место, если его там нет");
                        CheckCargo();

                        Debug.Log("Под капотом создаётся задание на день для сохранения");

                        ReleaseNewParentFishes();
                    }
                    return;
            }

            if (screenType != ScreenType.Laboratory)
            {
                AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ForceHideDayTitle();
                AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ScreenHandler.LaboratoryScreenProvider.LaboratoryAnimator.ForceCargoIn();
            }
        }

        private void FishesSwimIntoWindows()
        {
            var hybroFishSpawner = AllServices.Container.Single<IRuntimeSceneProvider>().
                GameManager.ScreenHandler.HybrymiodatorScreenProvider.HybroFishSpawner;
            var labFishSpawner = AllServices.Container.Single<IRuntimeSceneProvider>().
                GameManager.ScreenHandler.LaboratoryScreenProvider.LaboratoryFishSpawner;

            var parentFish_1 = labFishSpawner.ParentAquaParentFish_1;
            var parentFish_2 = labFishSpawner.ParentAquaParentFish_2;
            hybroFishSpawner.SpawnFishIntoWindow(parentFish_1, parentFish_2);
        }

        private void RemoveParentFishesFromAqua()
        {
            AllServices.Container.Single<IRuntimeSceneProvider>().
                GameManager.ScreenHandler.LaboratoryScreenProvider.LaboratoryFishSpawner.RemoveFishFromLabToHybry();
        }

        /// <summary>
        /// When FishSeller.IsCargoOut is true, the laboratory plays its cargo-in animation and the
        /// seller's cargo is forced back in; otherwise nothing changes.
        /// </summary>
        private void CheckCargo()
        {
            FishSeller fishSeller = AllServices.Container.Single<IRuntimeSceneProvider>().
                GameManager.ScreenHandler.ChildAquariumScreenProvider.FishSeller;

            if (fishSeller.IsCargoOut)
            {
                AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ScreenHandler.
                    LaboratoryScreenProvider.LaboratoryAnimator.PlayCargoIn();

                fishSeller.ForceCargoIn();
            }
        }

        private void ReleaseNewParentFishes()
        {
            AllServices.Container.Single<IRuntimeSceneProvider>().
                GameManager.ScreenHandler.LaboratoryScreenProvider.LaboratoryFishSpawner.ReleaseNewParentFishes();
        }

        private void UpdateScreenStateBooleans()
        {
            _isFirstHybryScreen = true;
            _isFirstLabScreen = true;
        }

        /// <summary>
        /// Returns the child aquarium and HybromidatorFasade controls to idle at the start of each
        /// Enter: the close button is enabled, the table is closed without animation and the stick
        /// is reset.
        /// </summary>
        private void SetObjectsState()
        {
            var screenHandler = AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ScreenHandler;

            screenHandler.ChildAquariumScreenProvider.CloseScreenButton.interactable = true;

            screenHandler.ChildAquariumScreenProvider.ChildAquariumAnimator.ForceTableOff();

            // обнулили стик если был
            screenHandler.HybrymiodatorScreenProvider.HybromidatorFasade.HybroStickController.ResetStick();
        }
    }
}
