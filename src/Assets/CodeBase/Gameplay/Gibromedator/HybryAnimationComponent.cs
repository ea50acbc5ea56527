/*
 * Starts each particle system in its assigned array, in array order, as the enable effect.
 */
using UnityEngine;

namespace Assets.CodeBase.Gameplay.Gibromedator
{
    public class HybryAnimationComponent : MonoBehaviour
    {
        [SerializeField] private ParticleSystem[] _enableHybrydatorParticles;

        public void PlayEnableEffects()
        {
            foreach (var particles in _enableHybrydatorParticles)
                particles.Play();
        }
    }
}
