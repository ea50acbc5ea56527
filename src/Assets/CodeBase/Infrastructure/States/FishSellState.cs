/*
 * Enter runs the fish-selling steps on the child aquarium screen in order: it fills the aquarium
 * with child fish, plays the table-open animation, then fills the order panel from the current
 * day's config. Every step reaches the scene through IRuntimeSceneProvider.GameManager, so that
 * reference must be set, as LoadLevelState does, before this state is entered.
 */
using Assets.CodeBase.Infrastructure.Services;
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.States
{
    public class FishSellState : IState, IExitableState
    {
        public void Enter()
        {
            Debug.Log("FishSellState ENTER");

            SetObjectsState();

            Debug.Log("переносимся в детский аквариум");

            Debug.Log("в аквариум прилетают по трубам пузыри, вылупляются рыбки");
            CreateFishChildren();

            Debug.Log("через анимацию раскрывается заднее круглое табло с кнопками");
            CircleTableAnimation();

            Debug.Log("смотрим на рыб для продажи");
            SetTotalOrderPanel();
        }

        public void Exit()
        {
            Debug.Log("FishSellState EXIT");
        }

        private void CircleTableAnimation()
        {
            AllServices.Container.Single<IRuntimeSceneProvider>().
                GameManager.ScreenHandler.ChildAquariumScreenProvider.ChildAquariumAnimator.PlayTableOn();
        }

        private void SetTotalOrderPanel()
        {
            var gm = AllServices.Container.Single<IRuntimeSceneProvider>().GameManager;

            var screenHandler = gm.ScreenHandler;
            var currentDayNum = gm.CurrentDayNum;
            // The day number selects the config: on day 3, GetConfigByDay(3) supplies the
            // OrderFishData shown in the order panel.
            var dailyTaskConfig = gm.GameConfig.DailyConfigCollector.GetConfigByDay(currentDayNum);
            screenHandler.ChildAquariumScreenProvider.OrderPanelWithIncome.
                InitOrderInfo(dailyTaskConfig.OrderFishData);
        }

        private void CreateFishChildren()
        {
            AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.
                ScreenHandler.ChildAquariumScreenProvider.ChildHandler.FillChildAquarium();
        }

        private void SetObjectsState()
        {
        }
    }
}
