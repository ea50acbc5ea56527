using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Prefabs
{
    /// <summary>The HUD of the Main scene; it brings the scene's EventSystem.</summary>
    public static class HudPrefab
    {
        public static GameObject Create() => Prefab.Create(() =>
        {
            GameObject root = new GameObject("Hud");
            root.transform.Child("EventSystem").AddComponent<EventSystem>();
            return root;
        });
    }
}
