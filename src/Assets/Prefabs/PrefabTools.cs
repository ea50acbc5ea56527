using System;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Prefabs
{
    /// <summary>
    /// What the inspector does for the prefab and config assets built in this folder: sets serialized
    /// fields, private ones and [field: SerializeField] properties too, and lays out child objects.
    /// </summary>
    public static class PrefabTools
    {
        public static T Set<T>(this T target, string field, object value) where T : Object
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                                 ?? type.GetField($"<{field}>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (info == null)
                    continue;
                info.SetValue(target, value);
                return target;
            }

            throw new ArgumentException($"{target.GetType().Name} has no serialized field {field}");
        }

        public static GameObject Child(this Transform parent, string name, bool active = true, params Type[] components)
        {
            GameObject child = new GameObject(name, components);
            child.transform.SetParent(parent, false);
            child.SetActive(active);
            return child;
        }
    }
}
