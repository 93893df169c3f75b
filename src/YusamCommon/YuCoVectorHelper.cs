/*
 * Static helper that averages the world positions of transforms.
 */
using UnityEngine;

namespace YusamCommon
{
    public static class YuCoVectorHelper
    {
        /// <summary>
        /// Mean position of the points.
        /// </summary>
        public static Vector3 FindCenterOfPoints(Transform[] points)
        {
            var sum = Vector3.zero;
            foreach (var point in points)
            {
                sum += point.position;
            }

            // For example, (0,0,0) and (2,4,0) sum to (2,4,0), and dividing by 2 gives (1,2,0). An
            // empty array gives NaN components.
            return sum / points.Length;
        }
    }
}
