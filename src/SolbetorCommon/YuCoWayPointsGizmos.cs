using System;
using UnityEngine;

namespace SolbetorCommon
{
    /// <summary>
    /// Draws a looping waypoint route: a sphere per point and a line to the next one.
    /// </summary>
    [Serializable]
    public class YuCoWayPointsGizmos
    {
        [SerializeField] private Color _color = Color.yellow;
        [SerializeField] private float _radius = 0.25f;

        public void OnDrawGizmos(Transform[] points)
        {
            Gizmos.color = _color;
            for (int i = 0; i < points.Length; i++)
            {
                Gizmos.DrawWireSphere(points[i].position, _radius);
                Gizmos.DrawLine(points[i].position, points[(i + 1) % points.Length].position);
            }
        }
    }
}
