/*
 * Economy service contract covering coin panels and updates, sale totals, per-fish sell effects
 * for cargo and kitchen, three cell purchases returning success, affordability checks and the
 * starting money value.
 */
using System.Collections.Generic;
using Assets.CodeBase.Hero;
using Assets.CodeBase.Infrastructure.Services;

public interface IEconomyService : IService
{
    void CheckEnableCoinsPanels();
    void TotalFishKitchenSell(int fishCount);
    void FishKitchenSellEffect();
    void TotalFishSell(List<Fish> fishes);
    void FishSellEffect(int sellCost);
    bool MaxCellBuy();
    bool MiddleCellBuy();
    bool MinCellBuy();
    bool IsMoneyEnough(int cost);
    void UpdateCoins();
    void InitCoinEffects();
    void CheckPayPossibility();
    int GetStartMoneyValue();
}
