/*
 * Wraps Unity's JsonUtility so an object converts to JSON and a JSON string converts back to T.
 */
using UnityEngine;

namespace Assets.CodeBase.Data
{
    public static class DataExtensions
    {
        public static T ToDeserialized<T>(this string json) =>
            JsonUtility.FromJson<T>(json);

        public static string ToJson(this object obj) =>
            JsonUtility.ToJson(obj);
    }
}
