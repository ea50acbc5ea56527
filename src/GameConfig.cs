/*
 * Asset bundling the daily task, global fish and economy configs, so all three can be handed over
 * as one reference through GameManager.SetGameConfig.
 */
using Assets.CodeBase.Data.ConfigScripts;
using CodeBase.Gameplay.DailyTaskSystem;
using UnityEngine;

[CreateAssetMenu(menuName = "Configs/GameConfig", fileName = "GameConfig")]
public class GameConfig : ScriptableObject
{
    public DailyConfigCollector DailyConfigCollector;
    public GlobalFishConfig GlobalFishConfig;
    public EconomyConfig EconomyConfig;
}
