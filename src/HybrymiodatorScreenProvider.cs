/*
 * Screen provider for the Hybrymiodator screen. Init registers it as ScreenType.Hybrymiodator,
 * hides its objects, and caches the fish spawner and animation component from the same GameObject;
 * these stay null if absent. EconomyService reaches the facade and coin panel set in the
 * inspector. Opening this screen turns the underwater music effect off.
 */
using Assets.CodeBase.Gameplay.Gibromedator;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.Audio;
using Assets.CodeBase.Infrastructure.Services.Economy;
using CodeBase.Gameplay.Gibromedator;

using UnityEngine;


public class HybrymiodatorScreenProvider : ScreenProvider
{
    [field: SerializeField]
    public HybromidatorFasade HybromidatorFasade { get; private set; }

    [field: SerializeField]
    public CoinPanelHandler HybryCoinPanelHandler { get; private set; }

    public HybryFishSpawner HybroFishSpawner { get; private set; }
    public HybryAnimationComponent HybryAnimationComponent { get; private set; }

    public override void Init(ScreenHandler sceneHandler)
    {
        Registry(ScreenType.Hybrymiodator, sceneHandler, this);
        CloseScreen();
        HybroFishSpawner = GetComponent<HybryFishSpawner>();
        HybryAnimationComponent = GetComponent<HybryAnimationComponent>();
    }

    public override void SetMusicEffect()
    {
        AllServices.Container.Single<IAudioManager>().MusicUnderWaterEffect(false);
    }
}
