/*
 * Plays the cargo-in clip on demand, or stops it and snaps the tube, cargo and hand back to their
 * start anchors so the scene is placed straight into its resting layout.
 */
using UnityEngine;

namespace Assets.CodeBase.Gameplay.Laboratory
{
    public class LaboratoryAnimator : MonoBehaviour
    {
        [SerializeField] private Animation _cargoInAnimation;
        [Space]
        [SerializeField] private Transform _tubeTransform;
        [SerializeField] private Transform _tubeStartRoot;
        [Space]
        [SerializeField] private Transform _cargoTransform;
        [SerializeField] private Transform _cargoStartRoot;
        [Space]
        [SerializeField] private Transform _handTransform;
        [SerializeField] private Transform _handStartRoot;
        
        public void PlayCargoIn()
        {
            _cargoInAnimation.Play();
        }

        public void ForceCargoIn()
        {
            // Stopping the clip first keeps it from writing over the positions set below on later
            // frames.
            _cargoInAnimation.Stop();

            _tubeTransform.position = _tubeStartRoot.position;
            _cargoTransform.position = _cargoStartRoot.position;
            _handTransform.position = _handStartRoot.position;
        }
    }
}
