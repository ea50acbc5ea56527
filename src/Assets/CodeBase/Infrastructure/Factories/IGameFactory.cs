/*
 * Service contract for building the HUD, laboratory, cutscene slides and fish. A fish is built
 * from a FishSkin at a spawn point under a parent, with scale 1 by default. The contract also
 * exposes progress reader and writer lists plus Cleanup.
 */
using System.Collections.Generic;
using Assets.CodeBase.Gameplay.Characters;
using Assets.CodeBase.Hero;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.PersistenceProgress;
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.Factories
{
  public interface IGameFactory : IService
  {
    List<ISavedProgressReader> ProgressReaders { get; }
    List<ISavedProgress> ProgressWriters { get; }
    void Cleanup();
    GameObject CreateHud();
    GameObject CreateLaboratory();
    Fish CreateFish(FishSkin fishSkin, Vector3 spawnPoint, Transform parent, float scale = 1);
    GameObject CreateCutsceneSlides();
  }
}
