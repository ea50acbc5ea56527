/*
 * Screen provider for the child aquarium. Init registers it in the ScreenHandler's screen table
 * under ScreenType.ChildAquarium, hides its objects, and caches gameplay components found on the
 * same GameObject so other code can reach them through these properties. Buttons and panels set in
 * the inspector are exposed read-only, and opening this screen turns the underwater music effect
 * on.
 */
using Assets.CodeBase.Gameplay.ChildAquarium;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.Audio;
using Assets.CodeBase.Infrastructure.Services.Economy;
using UnityEngine;
using UnityEngine.UI;

public class ChildAquariumScreenProvider : ScreenProvider
{
    [field: SerializeField]
    public Button CloseScreenButton { get; private set; }

    [field: SerializeField]
    public Button SendFishButton { get; private set; }

    [field: SerializeField]
    public Button DayFinishButton { get; private set; }

    [field: SerializeField]
    public CoinPanelHandler ChildAquaCoinPanelHandler { get; private set; }


    [field: SerializeField]
    public OrderPanelWithIncome OrderPanelWithIncome { get; private set; }

    /// <summary>
    /// These four are null until Init runs. Each comes from GetComponent, so a component missing
    /// from this GameObject leaves its property null.
    /// </summary>
    public ChildHandler ChildHandler { get; private set; }
    public FishSeller FishSeller { get; private set; }
    public ChildMoveNavigator ChildMoveNavigator { get; private set; }
    public ChildAquariumAnimator ChildAquariumAnimator { get; private set; }

    public override void Init(ScreenHandler sceneHandler)
    {
        Registry(ScreenType.ChildAquarium, sceneHandler, this);
        // It is hidden right after registering, so the screen stays closed until
        // ScreenHandler.SetScreen opens it.
        CloseScreen();

        ChildHandler = GetComponent<ChildHandler>();
        FishSeller = GetComponent<FishSeller>();
        ChildMoveNavigator = GetComponent<ChildMoveNavigator>();
        ChildAquariumAnimator = GetComponent<ChildAquariumAnimator>();
    }

    public override void SetMusicEffect()
    {
        AllServices.Container.Single<IAudioManager>().MusicUnderWaterEffect(true);
    }
}
