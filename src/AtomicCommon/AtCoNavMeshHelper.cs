/*
 * Follows a list of waypoints and returns a unit direction toward the current one. The caller owns
 * the index and the helper advances it when a point is reached.
 */
using UnityEngine;

namespace AtomicCommon
{
    using Atomic.Elements;
    public static class AtCoNavMeshHelper
    {
        public static Vector3 MoveOneWayPointsReturnDirection(Transform transform, Vector3[] wayPoints, IReactiveVariable<int> wayPointIndex, float lastPointStoppingDistance = 1.0f, float wayPointStoppingDistance = 0.1f)
        {
            // wayPoints must be non-empty and the index in range, or the indexing throws.
            var index = wayPointIndex.Value;
            var desDirection = wayPoints[index] - transform.position;

            // 판단 (마지막 웨이포인트에 도착했는지)
            if (index + 1 == wayPoints.Length && desDirection.sqrMagnitude <= lastPointStoppingDistance * lastPointStoppingDistance)
            {
                return Vector3.zero;
            }

            if (desDirection.sqrMagnitude <= wayPointStoppingDistance * wayPointStoppingDistance)
            {
                index = (index + 1) % wayPoints.Length;
                wayPointIndex.Value = index;
            }

            // The direction was computed before any advance, so on the frame a point is reached it
            // still points at that point.
            return desDirection.normalized;
        }
    }
}
