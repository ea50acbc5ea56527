/*
 * Places two fish into their window roots and starts their entry moves.
 */
using Assets.CodeBase.Hero;
using UnityEngine;

namespace Assets.CodeBase.Gameplay.Gibromedator
{
    public class HybryFishSpawner : MonoBehaviour
    {
        [field: SerializeField] public Transform FishRoot_1 { get; private set; }
        [field: SerializeField] public Transform FishStartTarget_1 { get; private set; }

        [field: SerializeField] public Transform FishRoot_2 { get; private set; }
        [field: SerializeField] public Transform FishStartTarget_2 { get; private set; }

        public void SpawnFishIntoWindow(Fish fish1, Fish fish2)
        {
            // The first fish gets duration 1 and delay 0.6; the second gets duration 1.2 and delay
            // 0.1.
            SpawnFish(fish1,FishRoot_1, FishStartTarget_1.position, 1f, 0.6f);
            SpawnFish(fish2, FishRoot_2, FishStartTarget_2.position,1.2f, 0.1f);
        }

        private void SpawnFish(Fish fish,Transform root, Vector3 startPoint, float duration, float delay)
        {
            // Reparents the fish and puts it at its start marker with unit scale and no local
            // rotation. Its mover is then asked to travel from this spawner's position to the
            // root's position.
            fish.transform.SetParent(root);
            fish.transform.position = startPoint;
            fish.transform.localScale = Vector3.one;
            fish.transform.localRotation = Quaternion.identity;
            fish.FishMover.MoveIntoWindow(transform.position, root.position, duration, delay);
        }
    }
}
