/*
 * Supplies starting and order fish genotype lists as strings.
 */
using System.Collections.Generic;

namespace CodeBase.Gameplay.DailyTaskSystem
{
    public interface ITaskInfoGetter
    {
        List<string> GetStartFishGenotypes();
        List<string> GetOrderFishGenotypes();
    }
}
