// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal List<GameObject> home;
        internal bool isAsset;
        internal bool pending;
        internal Func<GameObject> build;

        private bool _activeSelf = true;
        private Transform _transform;

        public GameObject(string name) : this(name, Type.EmptyTypes)
        {
        }

        /// <summary>
        /// typeof(RectTransform) among the components makes it the object's transform.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            _transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            Attach(_transform);
            World.Register(this);

            foreach (Type type in components)
            {
                if (type != typeof(Transform) && type != typeof(RectTransform))
                    AddComponent(type);
            }
        }

        public Transform transform => _transform;

        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy => !destroyed && !isAsset && ActiveInTree;

        /// <summary>
        /// activeSelf of this object and every parent, asset or not.
        /// </summary>
        internal bool ActiveInTree
        {
            get
            {
                for (Transform t = _transform; t != null; t = t.parent)
                {
                    if (!t.gameObject._activeSelf)
                        return false;
                }

                return true;
            }
        }

        public void SetActive(bool value)
        {
            // A destroyed object ignores this silently here, whereas Unity throws
            // MissingReferenceException.
            if (_activeSelf == value || destroyed)
                return;

            _activeSelf = value;
            Lifecycle.RefreshTree(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// RequireComponent and DisallowMultipleComponent are not honored here: Unity adds the
        /// required components and refuses a duplicate, while this just creates and attaches the
        /// requested type.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
                return _transform;
            if (componentType == typeof(RectTransform))
                return _transform as RectTransform ?? SwapToRectTransform();

            var component = (Component)Activator.CreateInstance(componentType, true);
            Attach(component);
            Lifecycle.Refresh(component);
            return component;
        }

        private RectTransform SwapToRectTransform()
        {
            var rect = new RectTransform();
            rect.TakePlaceOf(_transform);
            components[components.IndexOf(_transform)] = rect;
            rect.gameObjectValue = this;
            _transform = rect;
            return rect;
        }

        private void Attach(Component component)
        {
            component.gameObjectValue = this;
            components.Add(component);
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T match)
                    return match;
            }

            return default;
        }

        internal Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (type.IsInstanceOfType(component))
                    return component;
            }

            return null;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] found = GetComponentsInChildren<T>(includeInactive);
            return found.Length > 0 ? found[0] : default;
        }

        /// <summary>
        /// This object and its children depth-first; inactive ones only when asked.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            if (includeInactive || ActiveInTree)
                Collect(this, includeInactive, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject gameObject, bool includeInactive, List<T> found)
        {
            foreach (Component component in gameObject.components)
            {
                if (component is T match)
                    found.Add(match);
            }

            foreach (Transform child in gameObject._transform.children)
            {
                if (includeInactive || child.gameObject._activeSelf)
                    Collect(child.gameObject, includeInactive, found);
            }
        }
    }
}
