/*
 * Screen provider for the parent aquarium. It registers as ScreenType.ParentAquarium and starts
 * hidden, and opening it turns the underwater music effect on. The two fish roots are public
 * fields set in the inspector.
 */
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.Audio;
using UnityEngine;

public class ParentAquariumScreenProvider : ScreenProvider
{
    public Transform FishRoot_1;
    public Transform FishRoot_2;

    public override void Init(ScreenHandler sceneHandler)
    {
        Registry(ScreenType.ParentAquarium, sceneHandler, this);
        CloseScreen();
    }

    public override void SetMusicEffect()
    {
        AllServices.Container.Single<IAudioManager>().MusicUnderWaterEffect(true);
    }
}
