/*
 * Creates game objects from prefab paths through IAssetProvider and records every
 * ISavedProgressReader found on them, so the level loader can later push saved progress into them.
 * Fish get extra handling: they are scaled, initialized, skinned and tracked in Fishes, so Cleanup
 * can destroy them before a level reload or a new day.
 */
using System.Collections.Generic;
using Assets.CodeBase.Gameplay.Characters;
using Assets.CodeBase.Hero;
using Assets.CodeBase.Infrastructure.AssetManagement;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.PersistenceProgress;
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.Factories
{
    public class GameFactory : IGameFactory
    {
        private readonly IAssetProvider _assetProvider;
        /// <summary>
        /// Filled by Register. Cleanup does not clear this list or ProgressWriters; it empties only
        /// Fishes.
        /// </summary>
        public List<ISavedProgressReader> ProgressReaders { get; } = new List<ISavedProgressReader>();
        public List<ISavedProgress> ProgressWriters { get; } = new List<ISavedProgress>();
        public List<Fish> Fishes { get; } = new List<Fish>();

        public GameFactory(IAssetProvider assetProvider) => _assetProvider = assetProvider;

        public Fish CreateFish(FishSkin fishSkin, Vector3 spawnPoint, Transform parent, float scale = 1.0f) => 
            InstantiateRegisteredFish(AssetsPath.FishPath, fishSkin, spawnPoint, parent, scale);

        public GameObject CreateLaboratory() => InstantiateRegistered(AssetsPath.LaboratoryPath);

        public GameObject CreateCutsceneSlides() => InstantiateRegistered(AssetsPath.CusceneSlidesPath);

        public GameObject CreateHud() => InstantiateRegistered(AssetsPath.HudPath);

        /// <summary>
        /// Destroys the GameObject of each tracked fish, then empties the list so the next session
        /// starts with no fish recorded.
        /// </summary>
        public void Cleanup()
        {
            foreach (Fish fish in Fishes)
                GameObject.Destroy(fish.gameObject);

            Fishes.Clear();
        }

        /// <summary>
        /// Progress watchers are registered before the Fish check. A prefab without a Fish
        /// component therefore stays in the scene and in the progress lists, while the caller gets
        /// null.
        /// </summary>
        private Fish InstantiateRegisteredFish(string prefabPath, FishSkin fishSkin, Vector3 spawnPosition, Transform parent, float scale = 1.0f)
        {
            GameObject fish = _assetProvider.Instantiate(prefabPath, spawnPosition, parent);
            RegisterProgressWatchers(fish);

            Fish fishComponent = fish.GetComponent<Fish>();
            if (fishComponent == null)
                return null;

            // The scale is uniform: with a scale of 0.5 the fish gets a localScale of (0.5, 0.5,
            // 0.5).
            fish.transform.localScale = Vector3.one * scale;

            Fishes.Add(fishComponent);

            fishComponent.Init();
            fishComponent.FishView.SetSkin(fishSkin);

            return fishComponent;
        }

        private GameObject InstantiateRegistered(string prefabPath, Vector3 spawnPosition)
        {
            GameObject gameObject = _assetProvider.Instantiate(prefabPath, spawnPosition);
            RegisterProgressWatchers(gameObject);

            return gameObject;
        }

        private GameObject InstantiateRegistered(string prefabPath)
        {
            GameObject gameObject = _assetProvider.Instantiate(prefabPath);
            RegisterProgressWatchers(gameObject);

            return gameObject;
        }

        private void RegisterProgressWatchers(GameObject hero)
        {
            // GetComponentsInChildren includes the root and, by default, skips inactive children,
            // so readers on disabled child objects are not registered.
            foreach (ISavedProgressReader progressReader in hero.GetComponentsInChildren<ISavedProgressReader>())
                Register(progressReader);
        }

        private void Register(ISavedProgressReader progressReader)
        {
            // A component that also implements ISavedProgress goes into both lists; a read-only
            // one goes only into ProgressReaders.
            if (progressReader is ISavedProgress progressWriter)
                ProgressWriters.Add(progressWriter);

            ProgressReaders.Add(progressReader);
        }
    }
}
