/*
 * Screen provider for the laboratory. Init registers it as ScreenType.Laboratory, hides its
 * objects, and caches its animator and fish spawner from the same GameObject; these stay null if
 * absent. Opening it turns the underwater music effect off.
 */
using Assets.CodeBase.Gameplay.Laboratory;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.Audio;

public class LaboratoryScreenProvider : ScreenProvider
{
    public LaboratoryAnimator LaboratoryAnimator { get; private set; }
    public LaboratoryFishSpawner LaboratoryFishSpawner { get; private set; }

    public override void Init(ScreenHandler sceneHandler)
    {
        Registry(ScreenType.Laboratory, sceneHandler, this);
        CloseScreen();
        
        LaboratoryAnimator = GetComponent<LaboratoryAnimator>();
        LaboratoryFishSpawner = GetComponent<LaboratoryFishSpawner>();
    }

    public override void SetMusicEffect()
    {
        AllServices.Container.Single<IAudioManager>().MusicUnderWaterEffect(false);
    }
}
