/*
 * Coin economy built on the balance held by the running GameManager. Every change is mirrored on
 * two coin panels, one on the Hybrymiodator screen and one on the child aquarium screen. Sales
 * take two calls: the Total methods raise the stored balance, and the Effect methods update the
 * panels, record day income and recheck which areas can be paid for. Purchases go through CellBuy,
 * which checks the balance and then either charges or shows a no-money hint. Before day 7, every
 * purchase counts as affordable and nothing is charged.
 */
using System.Collections.Generic;
using Assets.CodeBase.Hero;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.Economy;
using UnityEngine;

public class EconomyService : IEconomyService
{
    /// <summary>
    /// This is the day number from which purchases really cost coins. IsMoneyEnough and
    /// DecreaseCoinsEffect both compare against it.
    /// </summary>
    private const int PAY_DAY = 7;
    private readonly IRuntimeSceneProvider _runtimeSceneProvider;
    private readonly EconomyConfig _economyConfig;

    /// <summary>
    /// These are read through the scene provider on every access, so they follow the current
    /// GameManager and need no syncing.
    /// </summary>
    private int _currentCoins => _runtimeSceneProvider.GameManager.CurrentCoins;
    private int _currentDayNum => _runtimeSceneProvider.GameManager.CurrentDayNum;

    /// <summary>
    /// The panels are looked up again on each use, so the ScreenHandler and its providers must
    /// exist before any method here runs.
    /// </summary>
    private CoinPanelHandler _hybroCoinsPanelHandler
        => _runtimeSceneProvider.GameManager.ScreenHandler.HybrymiodatorScreenProvider.HybryCoinPanelHandler;

    private CoinPanelHandler _childAquaCoinsPanelHandler
        => _runtimeSceneProvider.GameManager.ScreenHandler.ChildAquariumScreenProvider.ChildAquaCoinPanelHandler;

    public EconomyService(IRuntimeSceneProvider runtimeSceneProvider, EconomyConfig economyConfig)
    {
        _runtimeSceneProvider = runtimeSceneProvider;
        _economyConfig = economyConfig;
    }
    
    public void InitCoinEffects()
    {
        _hybroCoinsPanelHandler.Init();
        _childAquaCoinsPanelHandler.Init();
    }

    public void CheckEnableCoinsPanels()
    {
        _hybroCoinsPanelHandler.CheckEnablePanel();
        _childAquaCoinsPanelHandler.CheckEnablePanel();
    }

    public void UpdateCoins()
    {
        _hybroCoinsPanelHandler.TotalUpdateValue();
        _childAquaCoinsPanelHandler.TotalUpdateValue();
    }

    public int GetStartMoneyValue() => _economyConfig.StartMoneyValue;

    /// <summary>
    /// For example, three fish with sell costs 10, 10 and 25 add 45 coins. Only the stored balance
    /// changes here; the panels wait for FishSellEffect.
    /// </summary>
    public void TotalFishSell(List<Fish> fishes)
    {
        var cost = 0;
        foreach (var fish in fishes)
            cost += fish.FishView.SellCost;

        Debug.Log($"FishSell: {fishes.Count} * cost = {cost}");
        _runtimeSceneProvider.GameManager.IncreaseCoinsValue(cost);
    }

    /// <summary>
    /// With a kitchen price of 5, four fish add 20 coins. As with TotalFishSell, the panels are
    /// left to FishKitchenSellEffect.
    /// </summary>
    public void TotalFishKitchenSell(int fishCount)
    {
        Debug.Log($"FishKitchenSell: {fishCount} * {_economyConfig.FishKitchenSellCost} " +
                  $"= {fishCount * _economyConfig.FishKitchenSellCost}");
        _runtimeSceneProvider.GameManager.IncreaseCoinsValue(fishCount * _economyConfig.FishKitchenSellCost);
    }

    public bool MinCellBuy() => CellBuy(_economyConfig.MinSelectAreaCost);

    public bool MiddleCellBuy() => CellBuy(_economyConfig.MiddleSelectAreaCost);

    public bool MaxCellBuy() => CellBuy(_economyConfig.MaxSelectAreaCost);

    /// <summary>
    /// Goes through the global container instead of the injected provider, and has the area
    /// controller re-evaluate which areas can be paid for.
    /// </summary>
    public void CheckPayPossibility()
    {
        AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ScreenHandler.HybrymiodatorScreenProvider.
            HybromidatorFasade.AreaController.CheckPayPossibility();
    }

    /// <summary>
    /// Returns whether the buy may go ahead. On false nothing is charged, and both panels show the
    /// no-money hint.
    /// </summary>
    private bool CellBuy(int cellCost)
    {
        var isPaid = IsMoneyEnough(cellCost);
        if (isPaid) DecreaseCoinsEffect(cellCost);
        else NoMoneyEffect();
        return isPaid;
    }

    public bool IsMoneyEnough(int cost)
    {
        // Это условие нужно, что бы отключить тратиться деньгами в ситуации,
        // когда игрок работает как child, а обучение - hybro.
        if (_currentDayNum < PAY_DAY) return true;
        // From day 7 on, a cost equal to the balance is accepted and leaves zero coins.
        return cost <= _currentCoins;
    }

    private void NoMoneyEffect()
    {
        _hybroCoinsPanelHandler.NoMoneyTextEffect();
        _childAquaCoinsPanelHandler.NoMoneyTextEffect();
    }

    /// <summary>
    /// The panels and the day income counter get the delta, but the stored balance must already
    /// have been raised by a Total method.
    /// </summary>
    private void IncreaseCoinsEffect(int deltaValue)
    {
        _hybroCoinsPanelHandler.IncreaseCoins(deltaValue);
        _childAquaCoinsPanelHandler.IncreaseCoins(deltaValue);
        _runtimeSceneProvider.GameManager.ScreenHandler.ChildAquariumScreenProvider.OrderPanelWithIncome
            .DayIncomeInfo.Income(deltaValue);
        CheckPayPossibility();
    }

    private void DecreaseCoinsEffect(int deltaValue)
    {
        // A zero cost skips every update. Before day 7 nothing is charged, which matches
        // IsMoneyEnough.
        if (deltaValue == 0 || _currentDayNum < PAY_DAY) return;
        
        // Unlike the increase path, this one changes the stored balance itself before updating the
        // panels.
        _runtimeSceneProvider.GameManager.DecreaseCoinsValue(deltaValue);
        _hybroCoinsPanelHandler.DecreaseCoins(deltaValue);
        _childAquaCoinsPanelHandler.DecreaseCoins(deltaValue);
        CheckPayPossibility();
    }

    public void FishSellEffect(int sellCost) => IncreaseCoinsEffect(sellCost);

    public void FishKitchenSellEffect() => IncreaseCoinsEffect(_economyConfig.FishKitchenSellCost);
}
