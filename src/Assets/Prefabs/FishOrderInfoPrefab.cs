/*
 * Builds one order line as a RectTransform root carrying FishOrderInfo, and fills its fields by
 * name. It sets the global fish config, three Image children for the tail, top fin and down fin
 * icons, and a TextMeshProUGUI child for the count.
 */
using CodeBase.Gameplay.Gibromedator;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Prefabs
{
    /// <summary>
    /// A line of the day's order: the ordered fish's icon and how many are ordered.
    /// </summary>
    public static class FishOrderInfoPrefab
    {
        public static GameObject Create(GameConfig config) => Prefab.Create(() =>
        {
            GameObject root = new GameObject("FishOrderInfo", typeof(RectTransform), typeof(FishOrderInfo));
            Transform t = root.transform;

            // Each child is created with its RectTransform and graphic component together, so
            // GetComponent finds the component at once.
            root.GetComponent<FishOrderInfo>()
                .Set("_globalFishConfig", config.GlobalFishConfig)
                .Set("_tailIcon", t.Child("TailIcon", true, typeof(RectTransform), typeof(Image)).GetComponent<Image>())
                .Set("_topFinIcon", t.Child("TopFinIcon", true, typeof(RectTransform), typeof(Image)).GetComponent<Image>())
                .Set("_downFinIcon", t.Child("DownFinIcon", true, typeof(RectTransform), typeof(Image)).GetComponent<Image>())
                .Set("_countText", t.Child("OrderCountText", true, typeof(RectTransform), typeof(TextMeshProUGUI))
                    .GetComponent<TextMeshProUGUI>());
            return root;
        });
    }
}
