// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Prefab assets made by code: the build function is kept on the asset and run again for every copy.
    /// </summary>
    public static class Prefab
    {
        /// <summary>
        /// Runs build now in asset mode: what it creates is in no scene and gets no lifecycle calls.
        /// </summary>
        public static GameObject Create(Func<GameObject> build)
        {
            GameObject asset = World.BuildAsset(build);
            asset.build = build;
            return asset;
        }

        /// <summary>
        /// Builds a copy in deferred mode, names and places it, then activates it. For a part of the
        /// asset (a child or a component) returns the same part of the copy.
        /// </summary>
        internal static T Instantiate<T>(T original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
            where T : Object
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");

            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            GameObject asset = source?.transform.root.gameObject;
            if (asset == null || !asset.isAsset || asset.build == null)
                throw new NotSupportedException($"'{original.name}' is not a prefab asset made by Prefab.Create; only those can be instantiated.");

            List<int> path = SiblingPath(asset.transform, source.transform);

            GameObject copy;
            World.BeginDeferred();
            try
            {
                copy = asset.build();
                copy.name = asset.name + "(Clone)";
                if (parent != null)
                    copy.transform.SetParent(parent, false);
                if (placed)
                {
                    copy.transform.position = position;
                    copy.transform.rotation = rotation;
                }
            }
            finally
            {
                World.EndDeferred();
            }

            Transform part = copy.transform;
            foreach (int index in path)
                part = part.GetChild(index);

            if (original is GameObject)
                return part.gameObject as T;
            return part.gameObject.GetComponent(original.GetType()) as T;
        }

        private static List<int> SiblingPath(Transform root, Transform part)
        {
            var path = new List<int>();
            for (Transform t = part; t != root; t = t.parent)
                path.Insert(0, t.parent.children.IndexOf(t));
            return path;
        }
    }
}
