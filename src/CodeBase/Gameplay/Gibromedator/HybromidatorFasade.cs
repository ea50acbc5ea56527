/*
 * Runs one round of work against the current day's task config. WarmUp fills _pennetTable from the
 * day's first and last start genotypes and resets both result lists. OnStickPressed checks the
 * select area and its payment, then plays the start effects and fires the stick's success trigger.
 * StartWork draws random children from the phenotypes selected in the table, plays the table
 * animation, and splits the children into order lines and leftovers. GetCreatedFishByOrder and
 * GetLostFish return those two results before GameManager leaves the screen.
 */
using System;
using System.Collections.Generic;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.Audio;
using CodeBase.Gameplay.DailyTaskSystem;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace CodeBase.Gameplay.Gibromedator
{
    public class HybromidatorFasade : MonoBehaviour
    {
        [SerializeField] private PennetTable _pennetTable;
        [SerializeField] private SelectArea _selectArea;
        [SerializeField] private Button _stickButton;

        [field: SerializeField] public HybroStickController HybroStickController { get; private set; }
        [field: SerializeField] public AreaController AreaController { get; private set; }

        /// <summary>
        /// WarmUp and SplitByOrder replace both lists rather than clearing them, so a list a caller
        /// got earlier keeps its old contents.
        /// </summary>
        private List<FishPhenotypeCount> _createdFishByOrder = new List<FishPhenotypeCount>();
        private List<FishPhenotypeCount> _lostFish = new List<FishPhenotypeCount>();

        /// <summary>
        /// Looked up in the service container on every access, not cached.
        /// </summary>
        private GameManager GameManager => AllServices.Container.Single<IRuntimeSceneProvider>().GameManager;

        public List<FishPhenotypeCount> GetCreatedFishByOrder() => _createdFishByOrder;

        public List<FishPhenotypeCount> GetLostFish() => _lostFish;

        public void WarmUp()
        {
            // Only the first and last start genotypes are used. A list of one gives the same
            // genotype for both parents, and an empty list throws at parents[0].
            List<string> parents = GetDailyTaskConfig().GetStartFishGenotypes();
            _pennetTable.FillTable(parents[0], parents[parents.Count - 1]);
            _createdFishByOrder = new List<FishPhenotypeCount>();
            _lostFish = new List<FishPhenotypeCount>();
        }

        public void OnStickPressed()
        {
            // An active select area must be frozen first. Pressing while it is unfrozen only plays
            // a frame effect and fires the fail trigger, and nothing is charged.
            if (_selectArea.IsActive && !_selectArea.IsFreeze)
            {
                _selectArea.FrameNoFreezeEffect();
                HybroStickController.SetFailTrigger();
                return;
            }

            // Payment is tried only when the area is active, and it happens before any effect
            // below, so a failed purchase stops the press. With the area inactive, nothing is
            // charged.
            if (_selectArea.IsActive && !BuySelectArea())
            {
                _selectArea.ImpossiblePayEffect();
                HybroStickController.SetFailTrigger();
                return;
            }

            // The button is made non-interactable so it cannot start the round a second time.
            _stickButton.interactable = false;
            IAudioManager audioManager = AllServices.Container.Single<IAudioManager>();
            audioManager.PlayClip(audioManager.SoundLibrary.GM_BigTurnOnButton, MyAudioType.SFX);
            GameManager.ScreenHandler.HybrymiodatorScreenProvider.HybryAnimationComponent.PlayEnableEffects();
            HybroStickController.SetSuccessTrigger();
        }

        public async UniTask StartWork()
        {
            List<Color> selectedPhenotypes = _pennetTable.GetSelectedPhenotypes();
            // The selected count is treated as a square side. Nine cells give size 3 and 3*4/2 = 6
            // children; four give size 2 and 3 children. A count that is not a perfect square is
            // rounded: 8 cells give size 3 and 6 children. The result never exceeds the selected
            // count, and zero cells give no children.
            int size = (int) Math.Round(Math.Sqrt(selectedPhenotypes.Count));
            int childrenCount = size * (size + 1) / 2;

            List<Color> children = new List<Color>(childrenCount);
            for (int i = 0; i < childrenCount; i++)
            {
                // Drawing is without replacement: each pick removes its entry, so every cell is
                // used at most once, though equal colors from different cells can both be drawn.
                int index = Random.Range(0, selectedPhenotypes.Count);
                children.Add(selectedPhenotypes[index]);
                selectedPhenotypes.RemoveAt(index);
            }

            // The children are fixed before the animation starts, so the animation only shows a
            // result that is already chosen.
            await _pennetTable.StartCasinoRandomAnimation(children);

            // The order is read from the day's config again after the await.
            SplitByOrder(children, GetDailyTaskConfig().OrderFishData);

            GameManager.OnExitFromHybrymedator();
        }

        private void SplitByOrder(List<Color> children, List<FishPhenotypeCount> order)
        {
            // A copy is consumed so that the children list itself stays whole.
            List<Color> restChildren = new List<Color>(children);

            _createdFishByOrder = new List<FishPhenotypeCount>(order.Count);
            foreach (FishPhenotypeCount orderLine in order)
            {
                int count = 0;
                // Each loop removes one matching child and stops at the ordered count or when no
                // match remains. With an order of 3 red, 2 red children give Count 2; 5 red
                // children give 3 and leave 2 red for the lost list. Order lines of the same color
                // draw from the same pool in turn.
                while (count < orderLine.Count && restChildren.Remove(orderLine.PhenotypeColor))
                    count++;
                _createdFishByOrder.Add(new FishPhenotypeCount { PhenotypeColor = orderLine.PhenotypeColor, Count = count });
            }

            _lostFish = new List<FishPhenotypeCount>();
            // Leftovers are grouped by exact color equality into counts, in order of first
            // appearance.
            foreach (Color child in restChildren)
            {
                FishPhenotypeCount lostLine = _lostFish.Find(x => x.PhenotypeColor.Equals(child));
                if (lostLine == null)
                    _lostFish.Add(new FishPhenotypeCount { PhenotypeColor = child, Count = 1 });
                else
                    lostLine.Count++;
            }
        }

        private bool BuySelectArea()
        {
            IEconomyService economyService = AllServices.Container.Single<IEconomyService>();
            // The purchase follows the area size. Sizes 2 and 3 each have their own purchase, and
            // every other size, below 2 or above 3, uses the max purchase.
            switch (_selectArea.CurrentSize)
            {
                case 2:
                    return economyService.MinCellBuy();
                case 3:
                    return economyService.MiddleCellBuy();
                default:
                    return economyService.MaxCellBuy();
            }
        }

        /// <summary>
        /// Reads the config for CurrentDayNum at call time, so each call follows the current day.
        /// </summary>
        private DailyTaskConfig GetDailyTaskConfig() =>
            GameManager.GameConfig.DailyConfigCollector.GetConfigByDay(GameManager.CurrentDayNum);
    }
}
