/*
 * Calculates nav-mesh paths for an entity. The action computes a path over all areas from the
 * entity's transform to the given position. Only for a complete, non-empty path does it store a
 * copy of the corners on the entity and raise the event with the caller's key and target. Install
 * reads the transform, so that element must be added first.
 */
using System;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;
using UnityEngine.AI;

namespace AtomicCommon
{
    using static AtCoEntityAPI;

    [Serializable]
    public class AtCoNavMeshInstaller : IEntityInstaller
    {
        NavMeshPath _navMeshPath;
        Transform   _transform;

        public void Install(IEntity entity)
        {
            _transform = entity.GetTransform();
            _navMeshPath = new NavMeshPath();
            entity.AddNavMeshCalculatedPathPoints(Array.Empty<Vector3>());
            entity.AddNavMeshCalculatedPathEvent(new BaseEvent<string, Vector3>());
            entity.AddNavMeshCalculatePathAction(new BaseAction<string, Vector3>((key, calcPos) =>
            {
                // Failed calculations and partial or invalid paths return without an event, which
                // AtCoNavMeshCalc then reads as a failed request.
                if (!NavMesh.CalculatePath(_transform.position, calcPos, NavMesh.AllAreas, _navMeshPath)) return;
                if (_navMeshPath.status != NavMeshPathStatus.PathComplete) return;
                if (_navMeshPath.corners.Length == 0) return;

                // A new array is stored on each success, so arrays read from the entity earlier
                // are not changed by later calculations.
                var result = new Vector3[_navMeshPath.corners.Length];
                _navMeshPath.corners.CopyTo(result, 0);

                entity.SetNavMeshCalculatedPathPoints(result);
                entity.GetNavMeshCalculatedPathEvent().Invoke(key, calcPos);
            }));
        }

        /// <summary>
        /// Exposes the last calculated path for gizmo drawing; it is null until Install runs.
        /// </summary>
        public NavMeshPath GetNavMeshPath() => _navMeshPath;
    }
}
