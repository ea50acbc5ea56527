// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine owns. A destroyed object compares equal to null, as in Unity.
    /// </summary>
    public class Object
    {
        private static int _lastId;

        private readonly int _id = Interlocked.Increment(ref _lastId);
        private string _name = "";

        internal bool destroyed;
        internal bool dying;

        public string name
        {
            get => GetName();
            set => SetName(value);
        }

        internal virtual string GetName() => _name;

        internal virtual void SetName(string value) => _name = value;

        public override string ToString() => name;

        public override bool Equals(object other)
        {
            if (other == null)
                return destroyed;

            return other is Object o && this == o;
        }

        public override int GetHashCode() => _id;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            if (aNull || bNull)
                return aNull && bNull;

            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        private static bool IsNull(Object o) => o is null || o.destroyed;

        public static T Instantiate<T>(T original) where T : Object =>
            Prefab.Instantiate(original, null, false, Vector3.zero, Quaternion.identity);

        public static T Instantiate<T>(T original, Transform parent) where T : Object =>
            Prefab.Instantiate(original, parent, false, Vector3.zero, Quaternion.identity);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Prefab.Instantiate(original, null, true, position, rotation);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            Prefab.Instantiate(original, parent, true, position, rotation);

        /// <summary>
        /// Immediate here, unlike Unity's end-of-frame destroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed)
                return;

            switch (obj)
            {
                case GameObject gameObject:
                    Lifecycle.DestroyGameObject(gameObject);
                    break;
                case Transform transform:
                    Debug.LogError($"Can't destroy the Transform of '{transform.name}'; destroy its game object instead.");
                    break;
                case Component component:
                    Lifecycle.DestroyComponent(component);
                    break;
                case ScriptableObject scriptableObject:
                    scriptableObject.Destroyed();
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject;
            if (target is Component component)
                gameObject = component.gameObject;
            if (gameObject is null || gameObject.destroyed || gameObject.isAsset)
                return;

            // A child object carries its whole root tree over here; Unity only warns that
            // DontDestroyOnLoad works on root objects.
            GameObject root = gameObject.transform.root.gameObject;
            World.MoveTree(root, World.KeptObjects);
        }

        /// <summary>
        /// Components (or game objects) of type T on active objects of the loaded scenes, in hierarchy order.
        /// </summary>
        public static T[] FindObjectsOfType<T>()
        {
            // T has no Object constraint here, so interfaces match too; Unity's generic form
            // requires a UnityEngine.Object type.
            var found = new List<T>();
            foreach (GameObject gameObject in World.Hierarchy())
            {
                if (!gameObject.activeInHierarchy)
                    continue;
                if (gameObject is T self)
                    found.Add(self);
                foreach (Component component in gameObject.components)
                {
                    if (component is T match)
                        found.Add(match);
                }
            }

            return found.ToArray();
        }
    }
}
