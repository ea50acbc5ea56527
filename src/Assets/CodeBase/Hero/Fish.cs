/*
 * Gathers the FishView, FishAnimator and FishMover on the same GameObject. Init must run before
 * these properties are read, and it initializes the animator before passing it to the mover.
 */
using Assets.CodeBase.Gameplay.Characters;
using UnityEngine;

namespace Assets.CodeBase.Hero
{
    public class Fish : MonoBehaviour
    {
        public FishView FishView { get; private set; }
        public FishAnimator FishAnimator { get; private set; }
        public FishMover FishMover { get; private set; }
        public bool IsValid { get; set; }

        public void Init()
        {
            FishView = GetComponent<FishView>();
            FishAnimator = GetComponent<FishAnimator>();
            FishAnimator.Init();
            FishMover = GetComponent<FishMover>();
            FishMover.Init(FishAnimator, FishView);
        }
    }
}
