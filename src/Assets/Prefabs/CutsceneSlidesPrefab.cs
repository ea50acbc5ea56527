/*
 * Builds the cutscene root with a PlaySoundComponent set to play MainThemeMusic as music, two text
 * slides, and a ContinueButton.
 */
using System.Collections.Generic;
using Assets.CodeBase.Infrastructure.Services.Audio;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Prefabs
{
    /// <summary>The opening cutscene: its slides, the main theme and the continue button.</summary>
    public static class CutsceneSlidesPrefab
    {
        public static GameObject Create(GlobalAudioLibrary audio) => Prefab.Create(() =>
        {
            GameObject root = new GameObject("CusceneSlides", typeof(RectTransform));
            root.AddComponent<PlaySoundComponent>()
                .Set("_clips", new List<AudioClip> { audio.MainThemeMusic })
                .Set("_type", MyAudioType.Music);

            Text(root.transform, "Slide1", "Лаборатория у моря. Здесь выводят новых рыбок.");
            Text(root.transform, "Slide2", "Каждый день приходит заказ: скрести родителей и вырасти нужных мальков.");

            // The button's caption is a separate child named Text, with the Button on the parent.
            GameObject continueButton = root.transform.Child("ContinueButton", true, typeof(RectTransform));
            continueButton.AddComponent<Button>();
            Text(continueButton.transform, "Text", "Далее");

            return root;
        });

        /// <summary>
        /// Makes a named RectTransform child of parent with a TextMeshProUGUI showing the given
        /// text.
        /// </summary>
        private static void Text(Transform parent, string name, string text) =>
            parent.Child(name, true, typeof(RectTransform)).AddComponent<TextMeshProUGUI>().text = text;
    }
}
