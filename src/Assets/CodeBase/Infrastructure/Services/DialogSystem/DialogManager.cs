/*
 * Runs dialogs in a window loaded from the asset provider. ShowDialog plays the start sound,
 * builds the window and defines a local ShowNext that the window's button calls on each click.
 * Each step removes the previous speaker view and shows the next replica's text and view on the
 * side the replica names. It plays a voice from the audio manager unless the view has its own
 * voice component. Past the last replica the window is destroyed, the config's name is recorded
 * and onComplete runs. The constructor registers the manager with the save service, so saving
 * includes the recorded names.
 */
using System;
using System.Collections.Generic;
using Assets.CodeBase.Data;
using Assets.CodeBase.Infrastructure.AssetManagement;
using Assets.CodeBase.Infrastructure.Services.Audio;
using Assets.CodeBase.Infrastructure.Services.PersistenceProgress;
using Assets.CodeBase.Infrastructure.Services.SaveLoad;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Assets.CodeBase.Infrastructure.Services.DialogSystem
{
    /// <summary>
    /// Shows a dialog's replicas one at a time in the replica window; each click on the window
    /// moves on. A completed dialog is kept by its config's name and is not shown again.
    /// </summary>
    public class DialogManager : IDialogManager, ISavedProgress
    {
        private const string LeftCharacterRoot = "LeftCharacterRoot";
        private const string RightCharacterRoot = "RightCharacterRoot";

        private readonly IAssetProvider _assetProvider;
        private List<string> _completedDialogs = new List<string>();

        public DialogManager(IAssetProvider assetProvider, ISaveLoadService saveLoadService)
        {
            _assetProvider = assetProvider;
            saveLoadService.AddSavedProgress(this);
        }

        public void ShowDialog(DialogConfig dialogConfig, Action onComplete)
        {
            // Completion is keyed by asset name, so two configs with the same name count as one. A
            // completed dialog only runs onComplete, with no sound and no window.
            if (_completedDialogs.Contains(dialogConfig.name))
            {
                onComplete?.Invoke();
                return;
            }

            IAudioManager audioManager = AllServices.Container.Single<IAudioManager>();
            audioManager.PlayStartDialogSound();

            GameObject window = _assetProvider.Instantiate(AssetsPath.DialogWindowPath);
            TMP_Text replicText = window.GetComponentInChildren<TMP_Text>();
            // Starts at -1 because ShowNext increments before reading, so the direct call below
            // shows replica 0. With three replicas the third click reaches index 3 and closes the
            // window; with none, the first call closes it at once.
            int replicIndex = -1;
            DialogCharacter characterView = null;

            void ShowNext()
            {
                // The previous replica's view is removed first, so at most one speaker view exists
                // at a time.
                if (characterView != null)
                    Object.Destroy(characterView.gameObject);

                replicIndex++;
                if (replicIndex >= dialogConfig.Replics.Count)
                {
                    Object.Destroy(window);
                    _completedDialogs.Add(dialogConfig.name);
                    onComplete?.Invoke();
                    return;
                }

                ReplicContent replic = dialogConfig.Replics[replicIndex];
                replicText.text = replic.ReplicText;
                characterView = ShowCharacter(window.transform, replic);

                // A view carrying DialogVoiceSoundComponent is left to voice itself. Otherwise the
                // manager plays the replica's SoundType voice, including when there is no view.
                if (characterView == null || characterView.GetComponentInChildren<DialogVoiceSoundComponent>() == null)
                    audioManager.PlayDialogVoice(replic.SoundType);
            }

            // The listener is attached before the first call, and that call shows replica 0
            // without a click.
            window.GetComponentInChildren<Button>().onClick.AddListener(ShowNext);
            ShowNext();
        }

        /// <summary>
        /// Both directions copy the list, so later changes on one side leave the other alone.
        /// </summary>
        public void UpdateProgress(PlayerProgress playerProgress) =>
            playerProgress.CompletedDialogs = new List<string>(_completedDialogs);

        public void LoadProgress(PlayerProgress playerProgress) =>
            _completedDialogs = new List<string>(playerProgress.CompletedDialogs);

        private static DialogCharacter ShowCharacter(Transform window, ReplicContent replic)
        {
            if (replic.CharacterViewPrefab == null)
                return null;

            // Side picks a child root by name, and these names must match the window prefab's
            // children.
            Transform root = window.Find(replic.Side == ReplicSide.Left ? LeftCharacterRoot : RightCharacterRoot);
            return Object.Instantiate(replic.CharacterViewPrefab, root);
        }
    }
}
