/*
 * Saves and loads PlayerProgress as JSON in PlayerPrefs under one key. Saving first lets every
 * progress writer copy its state into the shared Progress object: first those the game factory
 * holds, then those registered through AddSavedProgress. Only after that is the object serialized.
 * Loading reads the same key and returns null when nothing was saved.
 */
using System.Collections.Generic;
using Assets.CodeBase.Data;
using Assets.CodeBase.Infrastructure.Factories;
using Assets.CodeBase.Infrastructure.Services.PersistenceProgress;
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.Services.SaveLoad
{
    public class SaveLoadService : ISaveLoadService
    {
        private const string ProgressKey = "Progress";

        private readonly IGameFactory _gameFactory;
        private readonly IPersistenceProgressService _progressService;
        private readonly List<ISavedProgress> _savedProgresses = new List<ISavedProgress>();

        public SaveLoadService(IGameFactory gameFactory, IPersistenceProgressService progressService)
        {
            _gameFactory = gameFactory;
            _progressService = progressService;
        }

        public void SaveProgress()
        {
            foreach (ISavedProgress progressWriter in _gameFactory.ProgressWriters)
                progressWriter.UpdateProgress(_progressService.Progress);

            foreach (ISavedProgress progressWriter in _savedProgresses)
                progressWriter.UpdateProgress(_progressService.Progress);

            // Progress must be set before saving. It is written after all writers have run, so the
            // stored JSON carries their latest values.
            PlayerPrefs.SetString(ProgressKey, _progressService.Progress.ToJson());
        }

        public PlayerProgress LoadProgress()
        {
            string json = PlayerPrefs.GetString(ProgressKey);
            // A missing key reads as an empty string, which yields null rather than a blank
            // progress.
            return string.IsNullOrEmpty(json) ? null : json.ToDeserialized<PlayerProgress>();
        }

        /// <summary>
        /// There is no duplicate check, so a writer added twice updates twice per save.
        /// </summary>
        public void AddSavedProgress(ISavedProgress progress) =>
            _savedProgresses.Add(progress);
    }
}
