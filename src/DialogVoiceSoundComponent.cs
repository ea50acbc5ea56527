/*
 * Plays the configured dialog voice through the audio manager each time this component becomes
 * enabled, so showing a dialog object starts its voice.
 */
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.Audio;
using Assets.CodeBase.Infrastructure.Services.DialogSystem;

using UnityEngine;

public class DialogVoiceSoundComponent : MonoBehaviour
{
    [SerializeField]
    private ReplicSoundType _replicSoundType; // real sound type

    private void OnEnable()
    {
        AllServices.Container.Single<IAudioManager>().PlayDialogVoice(_replicSoundType);
    }
}
