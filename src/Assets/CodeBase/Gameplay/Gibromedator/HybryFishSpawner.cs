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
            SpawnFish(fish1,FishRoot_1, FishStartTarget_1.position, 1f, 0.6f);
            SpawnFish(fish2, FishRoot_2, FishStartTarget_2.position,1.2f, 0.1f);
        }

        private void SpawnFish(Fish fish2,Transform root, Vector3 startPoint, float duration, float delay)
        {
            fish2.transform.SetParent(root);
            fish2.transform.position = startPoint;
            fish2.transform.localScale = Vector3.one;
            fish2.transform.localRotation = Quaternion.identity;
            fish2.FishMover.MoveIntoWindow(transform.position, root.position, duration, delay);
        }
    }
}
