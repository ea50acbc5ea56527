/*
 * Ends the day on the child aquarium screen: it plays the FishSeller cargo-out animation, then
 * calls ChildHandler.KillInvalideFish. Exit only logs.
 */
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.Audio;
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.States
{
    public class SumUpDayState : IState, IExitableState
    {

        public void Enter()
        {
            Debug.Log("SumUpDayState ENTER");
        
            Debug.Log("анимация забора рыбы для заказчика");
            // On the first Laboratory ScreenEvent after its next Enter, GameLoopState.CheckCargo
            // tests FishSeller.IsCargoOut and brings the cargo back in if it is out.
            AllServices.Container.Single<IRuntimeSceneProvider>().
                            GameManager.ScreenHandler.ChildAquariumScreenProvider.FishSeller.PlayCargoOut();

            Debug.Log("анимация забора рыбы в ресторан");
            AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.
                ScreenHandler.ChildAquariumScreenProvider.ChildHandler.KillInvalideFish();

            Debug.Log("просчитывание прибыли");

            Debug.Log("анимация начисление прибыли");

            Debug.Log("подведение итогов дня");
            Debug.Log("ожидание нажатия кнопки Далее");
        }

        public void Exit()
        {
            Debug.Log("SumUpDayState EXIT");
        }
    }
}
