/*
 * Drives a stick button's Animator through hashed trigger parameters. Pointer enter and exit
 * switch between the highlighted and normal states, the success and fail methods play the press
 * results, and ResetStick plays the reset and makes the button clickable again. Only a success
 * press invokes the event assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HybroStickController : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField] private Animator _stickAnimator;
    [SerializeField] private Button _stickButton;
    [SerializeField] private GameObject _lampObject;
    [SerializeField] private UnityEvent _onStickButtonClick;
    public GameObject Lamp => _lampObject;

    /// <summary>
    /// Hashed once per instance, so each trigger call avoids a string lookup.
    /// </summary>
    private readonly int SuccessPressedID = Animator.StringToHash(AnimatorParameters.StickSuccessPressed);
    private readonly int NoSuccessPressedID = Animator.StringToHash(AnimatorParameters.StickNoSuccessPressed);
    private readonly int NormalID = Animator.StringToHash(AnimatorParameters.StickNormal);
    private readonly int HighlightedID = Animator.StringToHash(AnimatorParameters.StickHighlighted);
    private readonly int ResetID = Animator.StringToHash(AnimatorParameters.StickReset);

    public void SetFailTrigger()
    {
        _stickAnimator.SetTrigger(NoSuccessPressedID);
    }

    public void SetSuccessTrigger()
    {
        _stickAnimator.SetTrigger(SuccessPressedID);
        _onStickButtonClick.Invoke();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // With the lamp off there is no highlight, though exit still sets Normal.
        if (!Lamp.activeSelf)
        {
            return;
        }
        
        // Clearing the opposite trigger stops a Normal still pending from a quick exit from
        // overriding this highlight.
        _stickAnimator.ResetTrigger(NormalID);
        _stickAnimator.SetTrigger(HighlightedID);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        _stickAnimator.ResetTrigger(HighlightedID);
        _stickAnimator.SetTrigger(NormalID);
    }

    public void ResetStick()
    {
        _stickAnimator.SetTrigger(ResetID);
        _stickButton.interactable = true;
    }
}
