/*
 * Plays the cargo-out animation and records that the cargo is out, or stops it and snaps the parts
 * back. ForceCargoIn returns the tube, cargo and hand to their start markers, so a later
 * PlayCargoOut begins from the rest pose.
 */
using UnityEngine;

namespace Assets.CodeBase.Gameplay.ChildAquarium
{
    public class FishSeller : MonoBehaviour
    {
        /// <summary>
        /// Set true when the animation starts, not when it ends; cleared only by ForceCargoIn.
        /// </summary>
        public bool IsCargoOut { get; private set; }

        [SerializeField] private Animation _cargoOutAnimation;
        [SerializeField] private AnimationClip _cargoOutClip;

        [Space]
        [SerializeField] private Transform _tubeTransform;
        [SerializeField] private Transform _tubeStartRoot;

        [Space]
        [SerializeField] private Transform _cargoTransform;
        [SerializeField] private Transform _cargoStartRoot;
        
        [Space]
        [SerializeField] private Transform _handTransform;
        [SerializeField] private Transform _handStartRoot;

        public void PlayCargoOut()
        {
            IsCargoOut = true;
            Play(_cargoOutClip);
        }

        public void ForceCargoIn()
        {
            IsCargoOut = false;
            _cargoOutAnimation.Stop();
            
            _tubeTransform.position = _tubeStartRoot.position;
            _cargoTransform.position = _cargoStartRoot.position;
            _handTransform.position = _handStartRoot.position;
        }
        
        private void Play(AnimationClip clip)
        {
            // The clip is assigned before Play so that Play runs it as the component's default
            // clip.
            _cargoOutAnimation.clip = clip;
            _cargoOutAnimation.Play();
        }
    }
}
