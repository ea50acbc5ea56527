using CodeBase.Gameplay.Gibromedator;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Prefabs
{
    /// <summary>
    /// One cell of the Punnett table: its back in the phenotype's colour, a shine frame and the genotype.
    /// </summary>
    public static class PennetCellPrefab
    {
        public static GameObject Create() => Prefab.Create(() =>
        {
            GameObject root = new GameObject("PennetCell", typeof(RectTransform), typeof(Image), typeof(PennetTableIcon));

            Image shineFrame = root.transform.Child("ShineFrame", true, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
            shineFrame.color = Color.clear;
            TextMeshProUGUI genText = root.transform.Child("GenText", true, typeof(RectTransform), typeof(TextMeshProUGUI))
                .GetComponent<TextMeshProUGUI>();

            root.GetComponent<PennetTableIcon>()
                .Set("_cellBack", root.GetComponent<Image>())
                .Set("_shineFrame", shineFrame)
                .Set("_genText", genText);
            return root;
        });
    }
}
