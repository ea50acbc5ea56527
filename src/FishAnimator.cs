/*
 * Drives a fish Animator through a Moving flag. The forced variants also fire a trigger and
 * evaluate the animator at once, so the new pose shows in the same frame.
 */
using UnityEngine;

public class FishAnimator : MonoBehaviour
{
    [SerializeField]
    private Animator _fishAnimator;

    /// <summary>
    /// Parameter names are hashed once per instance, so the setters do not look up strings.
    /// </summary>
    private int _movingID = Animator.StringToHash(AnimatorParameters.Moving);
    private int _forceIdleID = Animator.StringToHash(AnimatorParameters.ForceIdle);
    private int _forceMoveID = Animator.StringToHash(AnimatorParameters.ForceMove);

    public void Init()
    {
        // Each fish gets its own playback speed between 0.75 and 1.2, so fish do not animate in
        // step.
        var randomSpeed = Random.Range(0.75f, 1.2f);

        _fishAnimator.speed = randomSpeed;
    }

    public void PlayIdle() => _fishAnimator.SetBool(_movingID, false);

    public void ForceIdle()
    {
        _fishAnimator.SetBool(_movingID, false);
        _fishAnimator.SetTrigger(_forceIdleID);
        // Update(0) applies the flag and trigger now without advancing animation time.
        _fishAnimator.Update(0);
    }

    public void PlayMove() => _fishAnimator.SetBool(_movingID, true);

    public void ForceMove()
    {
        _fishAnimator.SetBool(_movingID, true);
        _fishAnimator.SetTrigger(_forceMoveID);
        _fishAnimator.Update(0);
    }
}
