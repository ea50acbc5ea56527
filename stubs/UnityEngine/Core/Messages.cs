// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The parameterless lifecycle methods a script type declares (any visibility, anywhere in its
    /// base types), looked up by name once per type, as Unity does.
    /// </summary>
    internal sealed class Messages
    {
        private const BindingFlags Declared =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<Type, Messages> Cache = new Dictionary<Type, Messages>();

        public MethodInfo Awake, OnEnable, Start, Update, OnDisable, OnDestroy;

        internal static Messages For(Type type)
        {
            lock (Cache)
            {
                if (!Cache.TryGetValue(type, out Messages messages))
                {
                    messages = new Messages
                    {
                        Awake = Find(type, "Awake"),
                        OnEnable = Find(type, "OnEnable"),
                        Start = Find(type, "Start"),
                        Update = Find(type, "Update"),
                        OnDisable = Find(type, "OnDisable"),
                        OnDestroy = Find(type, "OnDestroy"),
                    };
                    Cache[type] = messages;
                }

                return messages;
            }
        }

        private static MethodInfo Find(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                MethodInfo method = t.GetMethod(name, Declared, null, Type.EmptyTypes, null);
                if (method != null)
                    return method;
            }

            return null;
        }

        /// <summary>
        /// A script's exception is logged and the engine carries on.
        /// </summary>
        internal static void Send(Object target, MethodInfo method)
        {
            if (method == null)
                return;

            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }
    }
}
