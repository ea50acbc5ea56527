/*
 * Loads a prefab from a Resources folder by path and clones it with identity rotation, plus an
 * optional position and parent. Each call runs Resources.Load again.
 */
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.AssetManagement
{
    public class AssetProvider : IAssetProvider
    {
        public GameObject Instantiate(string path, Vector3 at, Transform parent) => 
            Object.Instantiate(Resources.Load<GameObject>(path), at, Quaternion.identity, parent);

        public GameObject Instantiate(string path, Vector3 at) => 
            Object.Instantiate(Resources.Load<GameObject>(path), at, Quaternion.identity);

        public GameObject Instantiate(string path) => 
            Object.Instantiate(Resources.Load<GameObject>(path));
    }
}
