/*
 * Declares the audio service contract: it exposes a clip library and a source provider, and offers
 * one play method per game event plus generic typed clip playback.
 */
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.Services.Audio {
	public interface IAudioManager : IService {
		GlobalAudioLibrary SoundLibrary { get; }
		AudioSourcesProvider AudioSourcesProvider { get; }

		void MusicUnderWaterEffect(bool isActive);
		void PlayClickSound();
		/// <summary>
		/// Callers that omit loop pass false.
		/// </summary>
		void PlayClip(AudioClip clip, MyAudioType type, bool loop = false);
		void PlayDialogVoice(DialogSystem.ReplicSoundType soundType);
		void PlayFillChildAquariumSound();
		void PlayFinalSellSound();
		void PlayFishToCargoSound();
		void PlayOnPointerEnterSound();
		void PlaySelectAreaResize(int size);
		void PlaySelectAreaStateChange(bool isFreese);
		void PlayStartDialogSound();
		void PlayTableCellSound(Vector2Int cellIndex);
	}
}
