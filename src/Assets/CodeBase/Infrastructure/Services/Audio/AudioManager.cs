/*
 * Routes clips to one of two sources from AudioSourcesProvider. Music goes through a DOTween
 * sequence that fades the current track out over one second, swaps the clip and pitch, and fades
 * back in; every other type plays as a one-shot on the sound source. Game events map to fixed
 * clips in GlobalAudioLibrary, dialog voices pick a random clip from a per-mood array, and the
 * underwater effect tweens two mixer parameters. Track changes and volume changes share _musicSeq,
 * so starting one kills any other that is still running.
 */
using Assets.CodeBase.Infrastructure.Services.DialogSystem;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Audio;

namespace Assets.CodeBase.Infrastructure.Services.Audio
{
    public class AudioManager : IAudioManager
    {
        private const string UNDERWATER_EFFECT_5000_NAME = "underwaterEffect5000";
        private const string UNDERWATER_EFFECT_1_NAME = "underwaterEffect1";
        
        private readonly AudioSourcesProvider _audioSourcesProvider;
        private AudioSource _musicSource => _audioSourcesProvider.MusicAudioSource;
        private AudioSource _sfxSoure => _audioSourcesProvider.SoundAudioSource;
        
        /// <summary>
        /// _musicSeq carries both track-change fades and volume fades; _underwaterEffectSeq is
        /// separate, so the mixer tween can run alongside them.
        /// </summary>
        private Sequence _musicSeq;
        private Sequence _underwaterEffectSeq;
        private float _startMusicVolume;
        
        public GlobalAudioLibrary SoundLibrary => _audioSourcesProvider.GlobalAudioLibrary;
        public AudioSourcesProvider AudioSourcesProvider => _audioSourcesProvider;
        
        public AudioManager(AudioSourcesProvider audioSourcesProvider) =>
            _audioSourcesProvider = audioSourcesProvider;


        public void PlayClip(AudioClip clip, MyAudioType type, bool loop = false)
        {
            if (type.Equals(MyAudioType.Music))
                PlayMusic(clip);
            else
                PlaySound(clip);
        }

        private void PlayMusic(AudioClip clip, float pitch = 1f)
        {
            // Asking for the clip that is already assigned does nothing, so the same track is
            // neither restarted nor faded.
            if (_musicSource.clip != clip)
            {
                // The volume read before the first change is the level each new track fades back up
                // to, and the base that ChangeVolume scales from.
                if (_musicSeq == null)
                    _startMusicVolume = _musicSource.volume;
                
                // Killing the old sequence first stops a half-finished fade from competing with
                // the new one.
                _musicSeq?.Kill();
                _musicSeq = DOTween.Sequence();

                // The swap happens in a callback between the two fades, so the new clip starts at
                // volume zero and rises over one second; SetLink ties the sequence's life to the
                // music source's GameObject.
                _musicSeq.Append(_musicSource.DOFade(0, 1f)).AppendCallback((() =>
                {
                    _musicSource.Stop();
                    _musicSource.clip = clip;
                    _musicSource.pitch = pitch;
                    _musicSource.Play();
                })).Append(_musicSource.DOFade(_startMusicVolume, 1f))
                .SetLink(_musicSource.gameObject);
            }
        }

        private void PlaySound(AudioClip clip, float pitch = 1f)
        {
            // The pitch stays set on the shared source after the call, so each later one-shot sets
            // it again; the default of 1 resets it.
            _sfxSoure.pitch = pitch;
            _sfxSoure.PlayOneShot(clip);
        }

        public void PlayClipWithPitch(AudioClip clip, MyAudioType type, float pitch = 1f)
        {
            if (type.Equals(MyAudioType.Music))
                PlayMusic(clip, pitch);
            else PlaySound(clip, pitch);
        }

        public void ChangeVolume(MyAudioType type, float multiply)
        {
            if (type.Equals(MyAudioType.Music))
            {
                // Scales from the fixed base rather than from the current volume: with a base of
                // 0.8, multiply 0.5 fades to 0.4, and a later multiply 1 fades back to 0.8.
                float value = _startMusicVolume * multiply;
                
                _musicSeq?.Kill();
                _musicSeq = DOTween.Sequence();
                _musicSeq.Append(_musicSource.DOFade(value, 1f));
            }
        }

        public void PlayTableCellSound(Vector2Int cellIndex)
        {
            // Adds the cell coordinates and wraps the sum by the tone count: with four tones, cell
            // (2, 3) gives 5 % 4 = 1.
            int index = (cellIndex.x + cellIndex.y) % SoundLibrary.GM_SellTones.Length;
            
            PlaySound(SoundLibrary.GM_SellTones[index]);
        }

        public void PlaySelectAreaStateChange(bool isFreese)
        {
            if(isFreese)
                PlaySound(SoundLibrary.GM_SelectArea);
            else
                PlaySound(SoundLibrary.GM_DeselectArea);
        }

        public void PlaySelectAreaResize(int size)
        {
            // Only sizes 2, 3 and 4 have a sound; any other size plays nothing.
            switch(size)
            {
                case 2:
                    PlaySound(SoundLibrary.GM_SelectMinCell);
                    break;
                case 3:
                    PlaySound(SoundLibrary.GM_SelectMiddleCell);
                    break;
                case 4:
                    PlaySound(SoundLibrary.GM_SelectMaxCell);
                    break;
            }
        }

        public void PlayClickSound() => PlaySound(SoundLibrary.UIButtonClick);
        
        public void PlayOnPointerEnterSound() => PlaySound(SoundLibrary.OnAquaSelectedSound);

        public void PlayFillChildAquariumSound() => PlaySound(SoundLibrary.FishFillChildAqua);

        public void PlayFishToCargoSound() => PlaySound(SoundLibrary.FishGoToCargo);

        public void PlayFinalSellSound() => PlaySound(SoundLibrary.FishSellFinally);

        public void PlayStartDialogSound() => PlaySound(SoundLibrary.StartDialogSound);

        public void PlayDialogVoice(ReplicSoundType soundType)
        {
            // Each mood picks a random clip from its own array; any type not listed plays nothing.
            switch (soundType)
            {
                case ReplicSoundType.HappyPupil:
                    PlaySound(GetRandomClip(SoundLibrary.PupilHappy));
                    break;
                case ReplicSoundType.NormalPupil:
                    PlaySound(GetRandomClip(SoundLibrary.PupilNormal));
                    break;
                case ReplicSoundType.ThinkingPupil:
                    PlaySound(GetRandomClip(SoundLibrary.PupilThinking));
                    break;
                case ReplicSoundType.HappyTeacher:
                    PlaySound(GetRandomClip(SoundLibrary.TeacherHappy));
                    break;
                case ReplicSoundType.NormalTeacher:
                    PlaySound(GetRandomClip(SoundLibrary.TeacherNormal));
                    break;
                case ReplicSoundType.ThinkingTeacher:
                    PlaySound(GetRandomClip(SoundLibrary.TeacherThinking));
                    break;
            }
        }

        public void MusicUnderWaterEffect(bool isActive)
        {
            // The first mixer parameter tweens to 600 when active and to 5000 when not; the second
            // goes to 2 when active and to 1 when not, because its two targets are passed in
            // swapped order below.
            float deActiveValue_1 = 5000f;
            float activeValue_1 = 600f;
            float currentValue_1 = -1f;
            float activeValue_2 = 1f;
            float deActiveValue_2 = 2f;
            float currentValue_2 = -1f;
            
            _underwaterEffectSeq?.Kill();

            // Each tween starts from the mixer's current value, so a toggle in the middle of an
            // earlier tween carries on from where that tween stopped.
            AudioSourcesProvider.AudioMixer.GetFloat(UNDERWATER_EFFECT_5000_NAME, out currentValue_1);
            AudioSourcesProvider.AudioMixer.GetFloat(UNDERWATER_EFFECT_1_NAME, out currentValue_2);
            
            _underwaterEffectSeq = DOTween.Sequence()
                .SetLink(AudioSourcesProvider.MusicAudioSource.gameObject);
            // Appended, so the two 0.3 second tweens run one after the other, about 0.6 seconds in
            // all.
            _underwaterEffectSeq.Append(DOVirtual.Float(currentValue_1, isActive ? activeValue_1:deActiveValue_1, 0.3f, value =>
                AudioSourcesProvider.AudioMixer.SetFloat(UNDERWATER_EFFECT_5000_NAME, value)).SetEase(Ease.InOutSine));
            _underwaterEffectSeq.Append(DOVirtual.Float(currentValue_2, isActive ? deActiveValue_2:activeValue_2, 0.3f, value => 
                AudioSourcesProvider.AudioMixer.SetFloat(UNDERWATER_EFFECT_1_NAME, value)).SetEase(Ease.InOutSine));
        }

        /// <summary>
        /// Random.Range with int bounds excludes the maximum, so any index from 0 to Length - 1 can
        /// come up.
        /// </summary>
        private AudioClip GetRandomClip(AudioClip[] clips) => clips[Random.Range(0, clips.Length)];
    }
}
