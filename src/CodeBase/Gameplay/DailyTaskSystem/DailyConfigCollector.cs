/*
 * Lists daily task configs by day; GetConfigByDay maps day n to index n - 1, clamped so that days
 * past the end reuse the last config.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CodeBase.Gameplay.DailyTaskSystem
{
    [CreateAssetMenu(menuName = "Configs/DailyConfigCollector", fileName = "DailyConfigCollector")]
    public class DailyConfigCollector : ScriptableObject
    {
        public List<DailyTaskConfig> DailyConfigs;

        public DailyTaskConfig GetConfigByDay(int dayNum)
        {
            int index = Mathf.Clamp(dayNum - 1, 0, DailyConfigs.Count - 1);
            return DailyConfigs[index];
        }
    }
}
