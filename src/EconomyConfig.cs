/*
 * Asset holding economy numbers: the starting balance, the coins earned per fish sold through the
 * kitchen, and three price tiers for buying select areas.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Configs/EconomyConfig", fileName = "EconomyConfig")]
public class EconomyConfig : ScriptableObject
{
    [Header("START VALUE")]
    public int StartMoneyValue;

    [Header("INCOME")]
    public int FishKitchenSellCost;

    [Header("CONSUMPTION")]
    public int MinSelectAreaCost;
    public int MiddleSelectAreaCost;
    public int MaxSelectAreaCost;
}
