// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Sends Awake/OnEnable/Start/Update/OnDisable/OnDestroy to behaviours as their object's state changes.
    /// A behaviour is live (OnEnable sent, no OnDisable since) while it is enabled, its object is active
    /// in hierarchy and not waiting for a deferred build to end.
    /// </summary>
    internal static class Lifecycle
    {
        internal static void Refresh(Component component)
        {
            // Any Behaviour gets Awake, OnEnable, Start, Update, OnDisable and OnDestroy here if
            // it declares them, not only MonoBehaviour scripts as in Unity.
            if (!(component is Behaviour behaviour) || behaviour.destroyed)
                return;

            GameObject gameObject = behaviour.gameObject;
            if (gameObject.pending || !gameObject.activeInHierarchy)
            {
                if (behaviour.live)
                    Disable(behaviour);
                return;
            }

            if (!behaviour.awakened)
            {
                behaviour.awakened = true;
                Messages.Send(behaviour, Messages.For(behaviour.GetType()).Awake);
                if (behaviour.destroyed || gameObject.pending || !gameObject.activeInHierarchy)
                    return;
            }

            if (behaviour.enabled && !behaviour.live)
            {
                behaviour.live = true;
                Messages.Send(behaviour, Messages.For(behaviour.GetType()).OnEnable);
            }
            else if (!behaviour.enabled && behaviour.live)
            {
                Disable(behaviour);
            }
        }

        private static void Disable(Behaviour behaviour)
        {
            behaviour.live = false;
            Messages.Send(behaviour, Messages.For(behaviour.GetType()).OnDisable);
        }

        /// <summary>
        /// After an object's activeInHierarchy may have changed: itself and its children, parents first.
        /// Objects that are no longer active lose their coroutines.
        /// </summary>
        internal static void RefreshTree(GameObject root)
        {
            foreach (GameObject gameObject in World.Tree(root))
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    Refresh(component);
                    if (!gameObject.activeInHierarchy && component is MonoBehaviour script)
                        script.StopAllCoroutines();
                }
            }
        }

        /// <summary>
        /// End of a deferred build: Awake then OnEnable for each component, in hierarchy order.
        /// </summary>
        internal static void Activate(List<GameObject> built)
        {
            var set = new HashSet<GameObject>(built);
            foreach (GameObject gameObject in World.Hierarchy())
            {
                if (!set.Contains(gameObject))
                    continue;
                gameObject.pending = false;
                foreach (Component component in gameObject.components.ToArray())
                    Refresh(component);
            }

            foreach (GameObject gameObject in built)
                gameObject.pending = false;
        }

        internal static void StartAndUpdate()
        {
            // Start and then Update go out in World.Hierarchy order; Unity promises no order among
            // scripts beyond its script execution order settings.
            foreach (Behaviour behaviour in LiveBehaviours(started: false))
            {
                if (!behaviour.live || behaviour.started)
                    continue;
                behaviour.started = true;
                Messages.Send(behaviour, Messages.For(behaviour.GetType()).Start);
            }

            foreach (Behaviour behaviour in LiveBehaviours(started: true))
            {
                if (behaviour.live)
                    Messages.Send(behaviour, Messages.For(behaviour.GetType()).Update);
            }
        }

        private static List<Behaviour> LiveBehaviours(bool started)
        {
            var result = new List<Behaviour>();
            foreach (GameObject gameObject in World.Hierarchy())
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is Behaviour behaviour && behaviour.live && behaviour.started == started)
                        result.Add(behaviour);
                }
            }

            return result;
        }

        /// <summary>
        /// OnDisable for the live ones, then OnDestroy for the awakened ones, parents before children.
        /// </summary>
        internal static void DestroyGameObject(GameObject root)
        {
            if (root.dying)
                return;

            List<GameObject> tree = World.Tree(root);
            foreach (GameObject gameObject in tree)
                gameObject.dying = true;

            foreach (GameObject gameObject in tree)
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (component is Behaviour behaviour && behaviour.live)
                        Disable(behaviour);
                }
            }

            foreach (GameObject gameObject in tree)
            {
                foreach (Component component in gameObject.components.ToArray())
                    Finish(component);
            }

            root.transform.Detach();
            foreach (GameObject gameObject in tree)
            {
                World.Unregister(gameObject);
                foreach (Component component in gameObject.components)
                    component.destroyed = true;
                gameObject.destroyed = true;
            }
        }

        internal static void DestroyComponent(Component component)
        {
            if (component.dying || component.gameObject.dying)
                return;

            component.dying = true;
            if (component is Behaviour behaviour && behaviour.live)
                Disable(behaviour);
            Finish(component);
            component.gameObject.components.Remove(component);
            component.destroyed = true;
        }

        private static void Finish(Component component)
        {
            if (component is MonoBehaviour script)
                script.StopAllCoroutines();
            if (component is Behaviour behaviour && behaviour.awakened)
                Messages.Send(behaviour, Messages.For(behaviour.GetType()).OnDestroy);
        }
    }
}
