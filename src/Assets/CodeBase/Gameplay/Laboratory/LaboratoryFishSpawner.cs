/*
 * Creates four fish from the current day's first start genotype. Two go into the lab's parent
 * aquarium and move from a shared spawn point to their own roots. The other two are placed
 * directly at the parent-aquarium screen's roots. The lab pair is exposed through public fields so
 * it can later be moved onto the _hybrymedatorFishRoot transforms. All four are kept in one list
 * so their animations can be forced to idle together. ReleaseNewParentFishes must run before
 * RemoveFishFromLabToHybry, which reads the lab fields.
 */
using System.Collections.Generic;
using Assets.CodeBase.Gameplay.Characters;
using Assets.CodeBase.Hero;
using Assets.CodeBase.Infrastructure.Factories;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Logic.PennetTable;
using UnityEngine;

namespace Assets.CodeBase.Gameplay.Laboratory
{
    public class LaboratoryFishSpawner : MonoBehaviour
    {
        [SerializeField] private Transform _parentAquaSpawnTarget;
        [SerializeField] private Transform _parentAquaFishRoot_1;
        [SerializeField] private Transform _parentAquaFishRoot_2;
        [SerializeField] private Transform _hybrymedatorFishRoot_1;
        [SerializeField] private Transform _hybrymedatorFishRoot_2;

        /// <summary>
        /// Holds the fish made by the latest ReleaseNewParentFishes call; it is cleared at the
        /// start of each call, so ForceIdle reaches only the newest four.
        /// </summary>
        private List<Fish> _parentAquaFishes = new List<Fish>();

        /// <summary>
        /// Set by ReleaseNewParentFishes and null until that has run.
        /// </summary>
        [HideInInspector] public Fish LabParentFish_1;
        [HideInInspector] public Fish LabParentFish_2;
        [HideInInspector] public Fish ParentAquaParentFish_1;
        [HideInInspector] public Fish ParentAquaParentFish_2;
        

        public void ReleaseNewParentFishes()
        {
            _parentAquaFishes.Clear();
            
            Debug.Log($"В родительский аквариум закидываются новые рыбки");
            
            //Init new fishes
            GameManager gameManager = AllServices.Container.Single<IRuntimeSceneProvider>().GameManager;
            
            int currentDay = gameManager.CurrentDayNum;
            
            // All four fish share one skin, built from element 0 of the day's start genotypes and
            // turned into sprites by ConvertToSkin.
            FishSkin mainFishSkin = gameManager.GameConfig.DailyConfigCollector.GetConfigByDay(currentDay)
                .GetStartFishGenotypes()[0].ConvertToSkin(gameManager.GameConfig.GlobalFishConfig);

            Fish fish_1 = AllServices.Container.Single<IGameFactory>().CreateFish(mainFishSkin, 
                _parentAquaSpawnTarget.position, _parentAquaFishRoot_1);
            // Both lab fish start at the shared spawn target and move to their own roots; fish_2
            // differs only in the second and third arguments (1.1 and 1.4 against 1 and 1).
            fish_1.FishMover.FinalMove(_parentAquaSpawnTarget.position, _parentAquaFishRoot_1.position, 1, 1, 0.45f, false, 1.6f);
            _parentAquaFishes.Add(fish_1);
            LabParentFish_1 = fish_1;
             
            Fish fish_2 = AllServices.Container.Single<IGameFactory>().CreateFish(mainFishSkin, 
                _parentAquaSpawnTarget.position, _parentAquaFishRoot_2);
            fish_2.FishMover.FinalMove(_parentAquaSpawnTarget.position, _parentAquaFishRoot_2.position, 1.1f, 1.4f, 0.45f, false, 1.6f);
            _parentAquaFishes.Add(fish_2);
            LabParentFish_2 = fish_2;
            
            //Init their parents fishes
            ParentAquariumScreenProvider screenProvider =
                AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ScreenHandler.ParentAquariumScreenProvider;
            
            // These two are created at the screen provider's roots and get no move call, so they
            // appear in place.
            Fish fish_3 = AllServices.Container.Single<IGameFactory>().CreateFish(mainFishSkin,
                screenProvider.FishRoot_1.position, screenProvider.FishRoot_1);
           
            _parentAquaFishes.Add(fish_3);
            ParentAquaParentFish_1 = fish_3;
            
            Fish fish_4 = AllServices.Container.Single<IGameFactory>().CreateFish(mainFishSkin,
                screenProvider.FishRoot_2.position, screenProvider.FishRoot_2);

            _parentAquaFishes.Add(fish_4);
            ParentAquaParentFish_2 = fish_4;
        }

        public void RemoveFishFromLabToHybry()
        {
            // Reparenting and then resetting local position, scale and rotation drops each lab
            // fish exactly onto its root, whatever transform it had in the aquarium.
            LabParentFish_1.transform.SetParent(_hybrymedatorFishRoot_1);
            LabParentFish_1.transform.localPosition = Vector3.zero;
            LabParentFish_1.transform.localScale = Vector3.one;
            LabParentFish_1.transform.localRotation = Quaternion.identity;
            
            LabParentFish_2.transform.SetParent(_hybrymedatorFishRoot_2);
            LabParentFish_2.transform.localPosition = Vector3.zero;
            LabParentFish_2.transform.localScale = Vector3.one;
            LabParentFish_2.transform.localRotation = Quaternion.identity;
        }

        public void ForceIdle()
        {
            foreach (Fish fish in _parentAquaFishes)
            {
                fish.FishAnimator.ForceIdle();
            }
        }
    }
}
