/*
 * Holds the music and sound sources, the audio library and the mixer that the bootstrapper passes
 * on. Its private setters leave serialization as the only way in.
 */
using Assets.CodeBase.Infrastructure.Services.Audio;
using UnityEngine;
using UnityEngine.Audio;

namespace Assets.CodeBase.Infrastructure
{
    public class AudioSourcesProvider : MonoBehaviour
    {
        [field: SerializeField] public AudioSource MusicAudioSource { get; private set; }
        [field: SerializeField] public AudioSource SoundAudioSource { get; private set; }
        [field: SerializeField] public GlobalAudioLibrary GlobalAudioLibrary { get; private set; }
        [field: SerializeField] public AudioMixer AudioMixer { get; private set; }
    }
}
