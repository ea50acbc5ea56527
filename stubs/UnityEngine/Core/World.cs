// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Where game objects live: the loaded scene, the DontDestroyOnLoad set (each in creation order),
    /// or the prefab assets. Also the two build modes: asset mode (Prefab.Create) and deferred mode
    /// (Instantiate, scene builders), which holds back Awake/OnEnable until the build is done.
    /// </summary>
    internal static class World
    {
        internal static readonly List<GameObject> SceneObjects = new List<GameObject>();
        internal static readonly List<GameObject> KeptObjects = new List<GameObject>();
        internal static readonly List<GameObject> Assets = new List<GameObject>();
        internal static string ActiveSceneName = "";

        private static int _assetDepth;
        private static int _deferDepth;
        private static List<GameObject> _pending = new List<GameObject>();

        internal static void Register(GameObject gameObject)
        {
            if (_assetDepth > 0)
            {
                gameObject.isAsset = true;
                Assets.Add(gameObject);
                return;
            }

            gameObject.home = SceneObjects;
            SceneObjects.Add(gameObject);
            if (_deferDepth > 0)
            {
                gameObject.pending = true;
                _pending.Add(gameObject);
            }
        }

        internal static void Unregister(GameObject gameObject)
        {
            if (gameObject.isAsset)
                Assets.Remove(gameObject);
            gameObject.home?.Remove(gameObject);
            gameObject.home = null;
        }

        /// <summary>
        /// Moves an object and its children to another list (scene or DontDestroyOnLoad).
        /// </summary>
        internal static void MoveTree(GameObject root, List<GameObject> list)
        {
            if (list == null)
                return;

            foreach (GameObject gameObject in Tree(root))
            {
                if (gameObject.home == null || gameObject.home == list)
                    continue;
                gameObject.home.Remove(gameObject);
                gameObject.home = list;
                list.Add(gameObject);
            }
        }

        internal static GameObject BuildAsset(Func<GameObject> build)
        {
            _assetDepth++;
            try
            {
                return build();
            }
            finally
            {
                _assetDepth--;
            }
        }

        internal static void BeginDeferred() => _deferDepth++;

        /// <summary>
        /// Leaving the outermost deferred build activates everything it made.
        /// </summary>
        internal static void EndDeferred()
        {
            if (--_deferDepth > 0)
                return;

            List<GameObject> built = _pending;
            _pending = new List<GameObject>();
            Lifecycle.Activate(built);
        }

        internal static List<GameObject> Roots(List<GameObject> list)
        {
            var roots = new List<GameObject>();
            foreach (GameObject gameObject in list)
            {
                if (gameObject.transform.parent == null)
                    roots.Add(gameObject);
            }

            return roots;
        }

        /// <summary>
        /// Loaded objects: the scene's roots in creation order, then the DontDestroyOnLoad ones,
        /// each followed by its children depth-first in sibling order.
        /// </summary>
        internal static List<GameObject> Hierarchy()
        {
            var result = new List<GameObject>();
            foreach (GameObject root in Roots(SceneObjects))
                AddTree(root, result);
            foreach (GameObject root in Roots(KeptObjects))
                AddTree(root, result);
            return result;
        }

        internal static List<GameObject> Tree(GameObject root)
        {
            var result = new List<GameObject>();
            AddTree(root, result);
            return result;
        }

        private static void AddTree(GameObject gameObject, List<GameObject> result)
        {
            result.Add(gameObject);
            foreach (Transform child in gameObject.transform.children)
                AddTree(child.gameObject, result);
        }

        internal static void Clear()
        {
            List<GameObject> roots = Roots(SceneObjects);
            roots.AddRange(Roots(KeptObjects));
            roots.AddRange(Roots(Assets));
            foreach (GameObject root in roots)
                Object.Destroy(root);

            SceneObjects.Clear();
            KeptObjects.Clear();
            Assets.Clear();
            _pending = new List<GameObject>();
            _assetDepth = 0;
            _deferDepth = 0;
            ActiveSceneName = "";
        }
    }
}
