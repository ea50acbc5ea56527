// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObjectValue;

        public GameObject gameObject => gameObjectValue;

        public Transform transform => gameObjectValue.transform;

        internal override string GetName() => gameObjectValue != null ? gameObjectValue.name : base.GetName();

        internal override void SetName(string value)
        {
            if (gameObjectValue != null)
                gameObjectValue.name = value;
            else
                base.SetName(value);
        }

        /// <summary>
        /// A destroyed component keeps its game object here, so lookups still search that object;
        /// Unity throws MissingReferenceException.
        /// </summary>
        public T GetComponent<T>() => gameObjectValue.GetComponent<T>();

        public T GetComponentInChildren<T>(bool includeInactive = false) =>
            gameObjectValue.GetComponentInChildren<T>(includeInactive);

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            gameObjectValue.GetComponentsInChildren<T>(includeInactive);
    }
}
