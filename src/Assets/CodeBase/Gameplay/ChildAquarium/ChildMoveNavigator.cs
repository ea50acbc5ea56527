/*
 * Turns three marker roots into waypoint lists for fish moving to the child aquarium, the cargo
 * and the kitchen.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CodeBase.Gameplay.ChildAquarium
{
    public class ChildMoveNavigator : MonoBehaviour
    {
        [field: SerializeField] public Transform PathToChildAquaTargets { get; private set; }
        [field: SerializeField] public Transform PathToCargoTargets { get; private set; }
        [field: SerializeField] public Transform PathToKitchenTargets { get; private set; }
        
        public List<Vector3> GetPathToChildAquaPoints()
        {
            return GetPathFromTargets(PathToChildAquaTargets);
        }

        public List<Vector3> GetPathToCargoPoints()
        {
            return GetPathFromTargets(PathToCargoTargets);
        }

        public List<Vector3> GetPathToKitchenPoints()
        {
            return GetPathFromTargets(PathToKitchenTargets);
        }

        /// <summary>
        /// Each call reads the world positions of the root's direct children, in hierarchy order,
        /// into a fresh list. A root with no children gives an empty list, so callers that index
        /// the first or last point need at least one marker.
        /// </summary>
        private List<Vector3> GetPathFromTargets(Transform targetsRoot)
        {
            List<Vector3> points = new List<Vector3>();

            foreach (var target in targetsRoot)
            {
                points.Add(((Transform) target).position);
            }

            return points;
        }
    }
}
