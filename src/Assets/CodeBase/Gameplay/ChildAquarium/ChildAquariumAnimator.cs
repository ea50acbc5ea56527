/*
 * Shows the circle table object and plays its Animation component, or hides it at once with no
 * animation; the object is activated before Play so the clip runs on an active object.
 */
using UnityEngine;

namespace Assets.CodeBase.Gameplay.ChildAquarium
{
    public class ChildAquariumAnimator : MonoBehaviour
    {
        [SerializeField] private Animation _circleTableAnimation;

        public void PlayTableOn()
        {
            _circleTableAnimation.gameObject.SetActive(true);
            _circleTableAnimation.Play();
        }

        public void ForceTableOff()
        {
            _circleTableAnimation.gameObject.SetActive(false);
        }
    }
}
