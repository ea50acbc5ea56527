// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Assets the host registers by path with Add, read back with Load.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object =>
            Assets.TryGetValue(path, out Object asset) ? asset as T : null;

        public static void Add(string path, Object asset) => Assets[path] = asset;

        internal static void Clear() => Assets.Clear();
    }
}
