/*
 * Plays one of its clips through the audio service each time the object is enabled. Music and
 * single-clip lists use the first clip; longer lists of other types pick one at random.
 */
using System.Collections.Generic;
using Assets.CodeBase.Infrastructure.Services;
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.Services.Audio
{
    public class PlaySoundComponent: MonoBehaviour
    {
        [SerializeField] private List<AudioClip> _clips;
        [SerializeField] private MyAudioType _type;
        
        private IAudioManager _audioManager;

        /// <summary>
        /// The service is fetched in Awake, which runs before OnEnable, so the first Play already
        /// has it.
        /// </summary>
        private void Awake() => _audioManager = AllServices.Container.Single<IAudioManager>();

        private void OnEnable() => Play();

        public void Play()
        {
            if (_type.Equals(MyAudioType.Music) || _clips.Count == 1)
                _audioManager.PlayClip(_clips[0], _type, _type.Equals(MyAudioType.Music));
            else 
                _audioManager.PlayClip(_clips[Random.Range(0, _clips.Count)], _type);
        }
    }
}
