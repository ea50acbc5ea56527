using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Prefabs
{
    /// <summary>
    /// The dialog window: one replica's text and the two sides the speaker's view stands on.
    /// A click anywhere on it moves the dialog on.
    /// </summary>
    public static class DialogReplicPrefab
    {
        public static GameObject Create() => Prefab.Create(() =>
        {
            GameObject root = new GameObject("DialogReplic", typeof(RectTransform));
            root.AddComponent<Button>();

            root.transform.Child("ReplicText", true, typeof(RectTransform)).AddComponent<TextMeshProUGUI>();
            root.transform.Child("LeftCharacterRoot", true, typeof(RectTransform));
            root.transform.Child("RightCharacterRoot", true, typeof(RectTransform));

            return root;
        });
    }
}
