// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        private bool _enabled;

        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        /// <summary>
        /// Awake then OnEnable at creation, as Unity does.
        /// </summary>
        public static ScriptableObject CreateInstance(Type type)
        {
            var instance = (ScriptableObject)Activator.CreateInstance(type, true);
            Messages messages = Messages.For(type);
            Messages.Send(instance, messages.Awake);
            instance._enabled = true;
            Messages.Send(instance, messages.OnEnable);
            return instance;
        }

        internal void Destroyed()
        {
            if (dying)
                return;

            dying = true;
            Messages messages = Messages.For(GetType());
            if (_enabled)
                Messages.Send(this, messages.OnDisable);
            Messages.Send(this, messages.OnDestroy);
            destroyed = true;
        }
    }
}
