/*
 * Base class for every game screen. Subclasses register themselves in the ScreenHandler table and
 * choose a music effect, while this class shows or hides the screen's listed objects. OpenScreen
 * moves the shared sea background under this screen's root and resets its local position and
 * scale. It then applies the music effect and activates the objects.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class ScreenProvider : MonoBehaviour
{
    [SerializeField]
    private Transform _seaBackgroundRoot;

    [SerializeField]
    protected List<GameObject> _screenObjects;

    public abstract void Init(ScreenHandler screenHandler);

    public abstract void SetMusicEffect();

    protected void Registry(ScreenType screenType, ScreenHandler screenHandler, ScreenProvider screenProvider)
    {
        // The indexer assignment replaces any provider already registered under the same type
        // instead of throwing.
        screenHandler.GameScreens[screenType] = screenProvider;
    }

    public void CloseScreen() => ScreenSetActive(false);

    public void OpenScreen(Transform seaBackground)
    {
        seaBackground.SetParent(_seaBackgroundRoot);
        seaBackground.localPosition = Vector3.zero;
        seaBackground.localScale = Vector3.one;

        SetMusicEffect();

        ScreenSetActive(true);
    }

    private void ScreenSetActive(bool state)
        => _screenObjects.ForEach(obj => obj.SetActive(state));
}
