/*
 * Per-day task data: the start and order genotype lists, which are private but handed out as the
 * same list instances by the getters, plus public colour counts for orders.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CodeBase.Gameplay.DailyTaskSystem
{
    public class DailyTaskConfig : ScriptableObject, ITaskInfoGetter
    {
        [SerializeField] private List<string> _startFishGenotypes;
        [SerializeField] private List<string> _orderFishGenotypes;

        public List<FishPhenotypeCount> OrderFishData;

        public List<string> GetStartFishGenotypes() => _startFishGenotypes;

        public List<string> GetOrderFishGenotypes() => _orderFishGenotypes;
    }
}
