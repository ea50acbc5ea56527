/*
 * Builds the loading curtain as one object whose LoadingCurtain has its Curtain field set to the
 * CanvasGroup on that same object. The host passes this LoadingCurtain to GameBootstrapper, which
 * instantiates a copy in Awake.
 */
using Assets.CodeBase.Logic;
using UnityEngine;

namespace Assets.Prefabs
{
    /// <summary>The loading curtain: a full-screen CanvasGroup that LoadingCurtain fades.</summary>
    public static class CurtainPrefab
    {
        public static GameObject Create() => Prefab.Create(() =>
        {
            GameObject root = new GameObject("LoadingCurtain");
            CanvasGroup curtain = root.AddComponent<CanvasGroup>();
            root.AddComponent<LoadingCurtain>().Set("Curtain", curtain);
            return root;
        });
    }
}
