/*
 * Steers along waypoints. Each call returns the unit direction from the transform to the current
 * waypoint. It advances the shared index when within the stopping distance and sets finish once
 * the last waypoint is reached. The second overload also ends the walk as soon as the moving
 * checker reports no movement.
 */
using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    public static class AtCoNavMeshUseCase
    {
        public static Vector3 MoveEndToWayPointsReturnDirection(Transform transform, Vector3[] wayPoints,
            IReactiveVariable<int> wayPointIndex, out bool finish, float wayPointStoppingDistance = 0.1f)
        {
            finish = false;
            var index     = wayPointIndex.Value;
            // The index must lie inside wayPoints; the -1 that AtCoNavMeshCalc uses for no path
            // would throw IndexOutOfRangeException here.
            var direction = wayPoints[index] - transform.position;
            
            // Squared comparison: the default 0.1 means within 0.01 squared units of the waypoint.
            if (direction.sqrMagnitude <= wayPointStoppingDistance * wayPointStoppingDistance)
            {
                index++;
                // On the last waypoint the index is not moved past the end; with 3 points,
                // reaching index 2 gives 3, which exceeds 2, so finish is set and the index stays
                // 2.
                if (index > wayPoints.Length - 1)
                {
                    finish = true;
                }
                else
                {
                    wayPointIndex.Value = index;
                }
            }
            
            // The direction points at the waypoint just checked, not at the next one; when the
            // transform sits on that waypoint, normalized gives a zero vector.
            return direction.normalized;
        }

        public static Vector3 MoveEndToWayPointsReturnDirection(AtCoMovingChecker movingChecker, 
            Transform                            transform, 
            Vector3[]                            wayPoints,
            IReactiveVariable<int>               wayPointIndex,
            out bool                             finish, 
            float                                wayPointStoppingDistance = 0.1f)
        {
            finish = false;
            var index     = wayPointIndex.Value;
            var direction = wayPoints[index] - transform.position;
            
            // The position is recorded before the check, so the checker sees this frame's
            // position.
            movingChecker.FrameStore(transform.position);
            if (movingChecker.IsNotMoving())
            {
                // A stalled walk also reports finish, even mid-path, so callers cannot tell
                // arrival from being stuck by finish alone.
                finish = true;
                return direction.normalized;
            }
            
            if (direction.sqrMagnitude <= wayPointStoppingDistance * wayPointStoppingDistance)
            {
                index++;
                if (index > wayPoints.Length - 1)
                {
                    finish = true;
                }
                else
                {
                    wayPointIndex.Value = index;
                }
            }
            
            
            return direction.normalized;
        }
    }
}
