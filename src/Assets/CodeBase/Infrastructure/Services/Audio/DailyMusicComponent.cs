/*
 * Plays day music from the audio manager's library. Init must run first to list three tracks. Play
 * picks one by dayIndex modulo three and loops it, so day indices 1 and 4 both play
 * GibromedatorMusic.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.Services.Audio
{
    public class DailyMusicComponent : MonoBehaviour
    {
        private List<AudioClip> _dailyMusic;

        public void Init()
        {
            GlobalAudioLibrary library = AllServices.Container.Single<IAudioManager>().SoundLibrary;
            _dailyMusic = new List<AudioClip> { library.ChillFishMusic, library.GibromedatorMusic, library.ScienceRoomMusic };
        }

        public void Play(int dayIndex)
        {
            AllServices.Container.Single<IAudioManager>()
                .PlayClip(_dailyMusic[dayIndex % _dailyMusic.Count], MyAudioType.Music, true);
        }
    }
}
