// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Scenes are builder functions registered by the host. One scene is loaded at a time, beside the
    /// DontDestroyOnLoad objects.
    /// </summary>
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        private static readonly List<KeyValuePair<string, AsyncOperation>> Queued = new List<KeyValuePair<string, AsyncOperation>>();

        public static void AddScene(string name, Action build) => Builders[name] = build;

        public static Scene GetActiveScene() => new Scene(World.ActiveSceneName);

        /// <summary>
        /// Destroys the current scene's objects (not the DontDestroyOnLoad ones), builds the new scene
        /// in deferred mode, then activates it.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (!Builders.TryGetValue(sceneName, out Action build))
            {
                Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it was not added with SceneManager.AddScene.");
                return;
            }

            foreach (GameObject root in World.Roots(World.SceneObjects))
                Object.Destroy(root);

            World.ActiveSceneName = sceneName;
            World.BeginDeferred();
            try
            {
                build();
            }
            finally
            {
                World.EndDeferred();
            }
        }

        /// <summary>
        /// The load happens at the start of the next EngineLoop.Step.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!Builders.ContainsKey(sceneName))
            {
                Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it was not added with SceneManager.AddScene.");
                return null;
            }

            var operation = new AsyncOperation();
            Queued.Add(new KeyValuePair<string, AsyncOperation>(sceneName, operation));
            return operation;
        }

        internal static void LoadQueued()
        {
            if (Queued.Count == 0)
                return;

            var loads = Queued.ToArray();
            Queued.Clear();
            foreach (KeyValuePair<string, AsyncOperation> load in loads)
            {
                LoadScene(load.Key);
                load.Value.isDone = true;
            }
        }

        internal static void Clear()
        {
            Builders.Clear();
            Queued.Clear();
        }
    }
}
