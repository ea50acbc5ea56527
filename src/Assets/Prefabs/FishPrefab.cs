/*
 * Builds the fish prefab on one root carrying Fish, FishView, Animator, FishAnimator, Animation
 * and FishMover, then fills their private fields by name through Set. FishView gets five
 * SpriteRenderer children, one for each body part. FishAnimator gets the root's Animator.
 * FishMover gets three curves, the root's Animation and three move clips.
 */
using Assets.CodeBase.Gameplay.Characters;
using Assets.CodeBase.Hero;
using UnityEngine;

namespace Assets.Prefabs
{
    /// <summary>
    /// A fish: five sprite parts, its animator and the mover's curves and clips.
    /// </summary>
    public static class FishPrefab
    {
        public static GameObject Create() => Prefab.Create(() =>
        {
            GameObject root = new GameObject("Fish",
                typeof(Fish), typeof(FishView), typeof(Animator), typeof(FishAnimator), typeof(Animation), typeof(FishMover));
            Transform t = root.transform;

            // Each part is its own child object, named like the part and carrying a
            // SpriteRenderer.
            root.GetComponent<FishView>()
                .Set("_bodyRend", Renderer(t, "Body"))
                .Set("_tailRend", Renderer(t, "Tail"))
                .Set("_topFinRend", Renderer(t, "TopFin"))
                .Set("_downBackFinRend", Renderer(t, "DownBackFin"))
                .Set("_downFrontFinRend", Renderer(t, "DownFrontFin"));

            root.GetComponent<FishAnimator>().Set("_fishAnimator", root.GetComponent<Animator>());

            // The curves start with no keys. The clips hold only a name and a length: 1 s to the
            // child aquarium, 1.2 s to the cargo and 0.8 s to the kitchen.
            root.GetComponent<FishMover>()
                .Set("_moveCurve", new AnimationCurve())
                .Set("_moveShortCurve", new AnimationCurve())
                .Set("_rotateCurve", new AnimationCurve())
                .Set("_moveAnimation", root.GetComponent<Animation>())
                .Set("_moveToChildAquaClip", new AnimationClip { name = "MoveToChildAqua", length = 1f })
                .Set("_moveToCargoClip", new AnimationClip { name = "MoveToCargo", length = 1.2f })
                .Set("_moveToKitchenClip", new AnimationClip { name = "MoveToKitchen", length = 0.8f });
            return root;
        });

        /// <summary>
        /// Adds a child with a SpriteRenderer under parent and returns that renderer.
        /// </summary>
        private static SpriteRenderer Renderer(Transform parent, string name) =>
            parent.Child(name, true, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
    }
}
