/*
 * Handles size changes and clicks on the Punnett select area, and keeps the stick's lamp showing
 * whether the current area is affordable. A click freezes the area when it is active and has a
 * selected icon or is already frozen; SetStartState unfreezes it. CheckPayPossibility lights the
 * lamp when the area is inactive or the economy service reports enough money. The cost comes from
 * the game config: size 2 uses the minimum cost, size 3 the middle cost, and any other size the
 * maximum.
 */
using Assets.CodeBase.Infrastructure.Services;
using UnityEngine;
using UnityEngine.EventSystems;

namespace CodeBase.Gameplay.Gibromedator
{
    public class AreaController : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField] private SelectArea _selectArea;
        [SerializeField] private HybroStickController _stickController;

        public void ChangeSize(int size)
        {
            _selectArea.ChangeSize(size, true);
            CheckPayPossibility();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (_selectArea.IsActive && (_selectArea.HasSelectedIcon || _selectArea.IsFreeze))
                _selectArea.ChangeFreezeState(true);
        }

        public void SetStartState()
        {
            if (_selectArea.IsFreeze)
                _selectArea.ChangeFreezeState();
            CheckPayPossibility();
        }

        public void CheckPayPossibility()
        {
            bool isPayable = !_selectArea.IsActive
                || AllServices.Container.Single<IEconomyService>().IsMoneyEnough(GetCurrentSizeCost());
            _stickController.Lamp.SetActive(isPayable);
        }

        private int GetCurrentSizeCost()
        {
            EconomyConfig economyConfig = AllServices.Container.Single<IRuntimeSceneProvider>()
                .GameManager.GameConfig.EconomyConfig;
            switch (_selectArea.CurrentSize)
            {
                case 2:
                    return economyConfig.MinSelectAreaCost;
                case 3:
                    return economyConfig.MiddleSelectAreaCost;
                default:
                    return economyConfig.MaxSelectAreaCost;
            }
        }
    }
}
