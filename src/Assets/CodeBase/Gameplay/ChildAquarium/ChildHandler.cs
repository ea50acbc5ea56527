/*
 * Spawns fish children from the hybridizer's results, moves them into the child aquarium, and
 * later sends the valid ones to the cargo and the rest to the kitchen. FillChildAquarium has to
 * run first, because it fills the valid and invalid lists that the cargo and kitchen steps copy.
 * Each public step copies one list into a working list, then a local coroutine draws fish from
 * that copy at random and hands each one to its FishMover with staggered waits. Services and scene
 * objects are looked up through AllServices.Container on every call, and UI input is switched off
 * while filling and while loading the cargo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.CodeBase.Gameplay.Characters;
using Assets.CodeBase.Hero;
using Assets.CodeBase.Infrastructure.Factories;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.Services.Audio;
using Assets.CodeBase.Logic.PennetTable;
using CodeBase.Gameplay.Gibromedator;
using UnityEngine;

namespace Assets.CodeBase.Gameplay.ChildAquarium
{
    public class ChildHandler : MonoBehaviour
    {
        /// <summary>
        /// Fish built from the phenotypes of fish created by order; filled by CreateFishChildren
        /// and copied by the cargo step.
        /// </summary>
        private List<Fish> _validFishChildren = new List<Fish>();

        /// <summary>
        /// Fish built from the lost-fish phenotypes; copied by the kitchen step.
        /// </summary>
        private List<Fish> _invalidFishChildren = new List<Fish>();

        /// <summary>
        /// Working copies: each coroutine removes fish from its own copy as it releases them, so
        /// the valid and invalid lists stay whole.
        /// </summary>
        private List<Fish> _fishesForFillChildAqua = new List<Fish>();

        private List<Fish> _fishesForCargo = new List<Fish>();

        private List<Fish> _fishesForKitchen = new List<Fish>();

        /// <summary>
        /// Parent transform that new fish are created under and that moving fish are handed to.
        /// </summary>
        [field: SerializeField] public Transform UniversalRoot { get; private set; }
        /// <summary>
        /// Each of these three roots holds one slot child per fish, for a fill of 3, 6 or 10 fish.
        /// </summary>
        [field: SerializeField] public Transform ThreeFishesChildRoots { get; private set; }
        [field: SerializeField] public Transform SixFishesChildRoots { get; private set; }
        [field: SerializeField] public Transform TenFishesChildRoots { get; private set; }
        [field: SerializeField] public Transform CargoChildRoots { get; private set; }

        public void FillChildAquarium()
        {
            AllServices.Container.Single<IAudioManager>().PlayFillChildAquariumSound();
            
            // Input stays off until the release coroutine ends, so no other step can start while
            // the fish are moving.
            BlockEventSystem();

            // The lists are cleared even when the count check below rejects the fill, so they are
            // left empty in that case.
            _validFishChildren.Clear();
            _invalidFishChildren.Clear();

            var fasade = AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ScreenHandler
                .HybrymiodatorScreenProvider.HybromidatorFasade;

            List<Color> validPhenotypes = fasade.GetCreatedFishByOrder().ToPhenotypeList();
            Debug.Log("validPhenotypes - " + validPhenotypes.Count);
            List<Color> invalidPhenotypes = fasade.GetLostFish().ToPhenotypeList();
            Debug.Log("invalidPhenotypes - " + invalidPhenotypes.Count);
            
            List<Transform> childRoots;
            // The slot layout is chosen by total count. For example, 4 valid plus 2 invalid gives
            // 6 and uses SixFishesChildRoots. Any count other than 3, 6 or 10 logs an error, turns
            // input back on and spawns nothing.
            var totalCount = validPhenotypes.Count + invalidPhenotypes.Count;
            Transform root = ThreeFishesChildRoots;
            switch (totalCount)
            {
                case 3:
                    break;
                case 6:
                    root = SixFishesChildRoots;
                    break;
                case 10:
                    root = TenFishesChildRoots;
                    break;
                default:
                    Debug.LogError("ERROR! Fish children COUNT is NOT VALIDATE!!!");
                    UnblockEventSystem();
                    return;
            }
            
            childRoots = new List<Transform>(totalCount);
            // Slots are the direct children of the chosen root, in hierarchy order; the root needs
            // at least totalCount of them.
            foreach (var child in root)
            {
                childRoots.Add((Transform) child);
            }

            List<Vector3> path =
                AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ScreenHandler
                    .ChildAquariumScreenProvider.ChildMoveNavigator.GetPathToChildAquaPoints();

            // All fish spawn at the first path point and are released toward the last one, so the
            // path needs at least one point.
            CreateFishChildren(validPhenotypes, invalidPhenotypes, path[0]);

            _fishesForFillChildAqua = new List<Fish>(_validFishChildren);
            _fishesForFillChildAqua.AddRange(_invalidFishChildren);

            // This local coroutine captures totalCount, childRoots and path. Each pass takes a
            // random fish and a random free slot and removes both, so no fish or slot is used
            // twice.
            IEnumerator ReleaseChildrenRoutine()
            {
                yield return new WaitForSeconds(0.05f);
                for (int i = 0, r; i < totalCount; i++)
                {
                    if (_fishesForFillChildAqua.Count == 0)
                        break;

                    // Unity's integer Random.Range excludes its maximum, so r is always a valid
                    // index while the list is not empty.
                    r = UnityEngine.Random.Range(0, _fishesForFillChildAqua.Count);
                    var child = _fishesForFillChildAqua[r];
                    _fishesForFillChildAqua.Remove(child);

                    r = UnityEngine.Random.Range(0, childRoots.Count);
                    var childRoot = childRoots[r];
                    childRoots.Remove(childRoot);

                    ReleaseFishChild(child, childRoot, path[path.Count - 1]);
                    
                    // The wait between fish is 0.08 to 0.2 s; with 6 fish that adds up to 0.48 to
                    // 1.2 s before the final 2 s wait.
                    float t = UnityEngine.Random.Range(0.08f, 0.2f);
                    yield return new WaitForSeconds(t);
                }

                // Gives the last movement time to finish before input comes back.
                yield return new WaitForSeconds(2f);

                UnblockEventSystem();
            }

            StartCoroutine(ReleaseChildrenRoutine());
        }

        public void SendValidFishesIntoCargo()
        {
            BlockEventSystem();
            AllServices.Container.Single<IAudioManager>().PlayFishToCargoSound();
            
            // The copy is taken from the valid list, which stays intact. The economy call gets the
            // copy while it is still full, because the coroutine only starts removing fish after
            // its first wait.
            _fishesForCargo = new List<Fish>(_validFishChildren);
            AllServices.Container.Single<IEconomyService>().TotalFishSell(_fishesForCargo);
            
            var roots = new List<Transform>();
            // Cargo slots are used in hierarchy order: the i-th fish drawn goes to the i-th slot,
            // while which fish is drawn is random.
            foreach (var root in CargoChildRoots)
            {
                roots.Add((Transform) root);
            }
            
            var path = AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ScreenHandler.ChildAquariumScreenProvider.ChildMoveNavigator.GetPathToCargoPoints();
            var universalRoot = AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ScreenHandler.ChildAquariumScreenProvider.ChildHandler.UniversalRoot;

            IEnumerator ReleaseChildrenRoutine()
            {
                yield return new WaitForSeconds(0.05f);
                for (int i = 0, r; i < _validFishChildren.Count; i++)
                {
                    if (_fishesForCargo.Count == 0)
                        break;

                    r = UnityEngine.Random.Range(0, _fishesForCargo.Count);
                    var child = _fishesForCargo[r];
                    _fishesForCargo.Remove(child);
                    
                    float t = UnityEngine.Random.Range(0.4f, 0.7f);
                    // Each fish travels from the first to the last cargo path point, under
                    // universalRoot, into its slot, taking 0.4 to 0.7 s; the null checks skip a
                    // missing fish or mover.
                    child?.FishMover?.MoveToCargo(path[0], path[path.Count -1], universalRoot, roots[i], t);
                    
                    t = UnityEngine.Random.Range(0.15f, 0.3f);
                    yield return new WaitForSeconds(t);
                }

                yield return new WaitForSeconds(1.2f);
                
                UnblockEventSystem();
            }

            StartCoroutine(ReleaseChildrenRoutine());

        }

        public void KillInvalideFish()
        {
            AllServices.Container.Single<IAudioManager>().PlayFinalSellSound();
            
            // Only the number of invalid fish goes to the economy service, not the fish
            // themselves.
            _fishesForKitchen = new List<Fish>(_invalidFishChildren);
            AllServices.Container.Single<IEconomyService>().TotalFishKitchenSell(_fishesForKitchen.Count);
            // Only the first kitchen path point is used as the target.
            var path = AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ScreenHandler.ChildAquariumScreenProvider.ChildMoveNavigator.GetPathToKitchenPoints();
            var universalRoot = AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ScreenHandler.ChildAquariumScreenProvider.ChildHandler.UniversalRoot;

            // Same random draw as the cargo routine, but without slots and without switching
            // input, which this method never turned off.
            IEnumerator ReleaseChildrenRoutine()
            {
                yield return new WaitForSeconds(0.05f);
                for (int i = 0, r; i < _invalidFishChildren.Count; i++)
                {
                    if (_fishesForKitchen.Count == 0)
                        break;

                    r = UnityEngine.Random.Range(0, _fishesForKitchen.Count);
                    var child = _fishesForKitchen[r];
                    _fishesForKitchen.Remove(child);
                    
                    float t = UnityEngine.Random.Range(0.4f, 0.7f);
                    child?.FishMover?.MoveToKitchen(path[0], universalRoot, t);
                    
                    t = UnityEngine.Random.Range(0.15f, 0.3f);
                    yield return new WaitForSeconds(t);
                }
            }

            StartCoroutine(ReleaseChildrenRoutine());
        }

        /// <summary>
        /// Valid phenotypes become fish first, then invalid ones. Each colour is converted to a
        /// skin through the global fish config, created by the factory at spawnPoint under
        /// UniversalRoot, and added to its matching list.
        /// </summary>
        private void CreateFishChildren
            (List<Color> validPhenotypes, List<Color> invalidPhenotypes, Vector3 spawnPoint)
        {
            GameManager gm = AllServices.Container.Single<IRuntimeSceneProvider>().GameManager;
            Transform root = AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ScreenHandler
                .ChildAquariumScreenProvider.ChildHandler.UniversalRoot;

            foreach (var validPh in validPhenotypes)
            {
                FishSkin skin = validPh.ConvertToSkin(gm.GameConfig.GlobalFishConfig);
                var child = AllServices.Container.Single<IGameFactory>().CreateFish(skin, spawnPoint, root, 1f);
                _validFishChildren.Add(child);
            }

            foreach (var invalidPh in invalidPhenotypes)
            {
                FishSkin skin = invalidPh.ConvertToSkin(gm.GameConfig.GlobalFishConfig);
                var child = AllServices.Container.Single<IGameFactory>().CreateFish(skin, spawnPoint, root, 1f);
                _invalidFishChildren.Add(child);
            }
        }

        private void ReleaseFishChild(Fish fish, Transform root, Vector3 lastPathPoint, Action onComplete = null)
        {
            // Passes the slot root, the last path point and a fixed 0.7f to the mover.
            fish?.FishMover?.MoveToChildAqua(lastPathPoint, root, 0.7f, null);
        }

        /// <summary>
        /// Disabling the scene EventSystem stops all UI input until UnblockEventSystem runs.
        /// </summary>
        private void BlockEventSystem()
        {
            AllServices.Container.Single<IRuntimeSceneProvider>().EventSystem.enabled = false;
        }

        private void UnblockEventSystem()
        {
            AllServices.Container.Single<IRuntimeSceneProvider>().EventSystem.enabled = true;
        }

        /// <summary>
        /// Only empties the five lists; the fish objects they referred to stay in the scene.
        /// </summary>
        public void Cleanup()
        {
            _validFishChildren.Clear();
            _invalidFishChildren.Clear();
            _fishesForFillChildAqua.Clear();
            _fishesForCargo.Clear();
            _fishesForKitchen.Clear();
        }
    }
}
