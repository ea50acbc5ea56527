/*
 * Makes a 2D collider area act as a highlighted button that switches screens. Pointer enter shows
 * the light object and plays a hover sound, and exit hides the light. A click hides the light,
 * asks the running GameManager's ScreenHandler to switch to the configured screen, and plays a
 * click sound.
 */
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.Audio;
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(PolygonCollider2D))]
public class CursorChecker : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    [SerializeField]
    private ScreenType _transitionScreenType;

    [SerializeField]
    private GameObject _onMouseEnterLight;

    public void OnPointerClick(PointerEventData eventData)
    {
        // The light is switched off before the screen change, so it is not left on once this
        // area's screen closes.
        _onMouseEnterLight?.SetActive(false);
        AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ScreenHandler.SetScreen(_transitionScreenType);
        AllServices.Container.Single<IAudioManager>().PlayClickSound();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        _onMouseEnterLight?.SetActive(true);
        AllServices.Container.Single<IAudioManager>().PlayOnPointerEnterSound();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        _onMouseEnterLight?.SetActive(false);
    }
}
