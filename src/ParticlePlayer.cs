/*
 * Plays the particle system at a given array index together with its child systems. An index
 * outside the array throws.
 */
using UnityEngine;

public class ParticlePlayer : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem[] _particleSystems;

    public void PlayParticleAtIndex(int index)
    {
        _particleSystems[index].Play(true);
    }
}
