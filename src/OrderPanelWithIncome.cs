/*
 * Builds the order list on the child aquarium panel. Each InitOrderInfo call destroys the previous
 * rows and creates one prefab row per phenotype count under the holder. It then moves the day
 * income block after the rows and reinitializes it.
 */
using System.Collections.Generic;
using CodeBase.Gameplay.DailyTaskSystem;
using CodeBase.Gameplay.Gibromedator;
using UnityEngine;
using UnityEngine.UI;

public class OrderPanelWithIncome : MonoBehaviour
{
    [SerializeField]
    private Transform _orderInfoHolder;

    [SerializeField]
    private FishOrderInfo _orderInfoPrefab;

    [SerializeField]
    private DayIncomeInfo _dayIncomeInfo;

    /// <summary>
    /// Holds the rows created here, so the next call can remove them.
    /// </summary>
    private List<FishOrderInfo> _fishsInOrder = new List<FishOrderInfo>();

    public DayIncomeInfo DayIncomeInfo => _dayIncomeInfo;

    public void InitOrderInfo(List<FishPhenotypeCount> orderList)
    {
        if (_fishsInOrder.Count != 0)
        {
            foreach (FishOrderInfo fishInfo in _fishsInOrder)
            {
                // Destroy is deferred to the end of the frame, so old rows stay in the holder
                // until then. The list is still cleared below right away.
                Destroy(fishInfo.gameObject);
            }
        }

        _fishsInOrder.Clear();

        foreach (FishPhenotypeCount fishPhenotypeCount in orderList)
        {
            var orderInfoCopy = Instantiate(_orderInfoPrefab, _orderInfoHolder);
            orderInfoCopy.Init(fishPhenotypeCount);
            _fishsInOrder.Add(orderInfoCopy);
        }

        // Moving the income block to the last sibling places it after the new rows in the holder's
        // order.
        DayIncomeInfo.transform.SetAsLastSibling();

        DayIncomeInfo.Init();
    }
}
