using System;
using UnityEngine;

namespace AtomicCommon
{
    /// <summary>
    /// Debug.DrawLine shapes for the scene view.
    /// </summary>
    public static class AtCoDebugDrawHelper
    {
        private const int SphereSegments = 16;

        /// <summary>
        /// A cross of world-axis lines of the given size centered on position, and the normal as a
        /// line of that size from it.
        /// </summary>
        public static void DrawCrossNormal(Vector3 position, Vector3 normal, float size, Color color, float duration)
        {
            var half = size * 0.5f;
            Debug.DrawLine(position - new Vector3(half, 0f, 0f), position + new Vector3(half, 0f, 0f), color, duration);
            Debug.DrawLine(position - new Vector3(0f, half, 0f), position + new Vector3(0f, half, 0f), color, duration);
            Debug.DrawLine(position - new Vector3(0f, 0f, half), position + new Vector3(0f, 0f, half), color, duration);
            Debug.DrawLine(position, position + normal * size, color, duration);
        }

        /// <summary>
        /// World axes at position: x red, y green, z blue.
        /// </summary>
        public static void DrawAxis(Vector3 position, float size, float duration)
        {
            Debug.DrawLine(position, position + new Vector3(size, 0f, 0f), Color.red, duration);
            Debug.DrawLine(position, position + new Vector3(0f, size, 0f), Color.green, duration);
            Debug.DrawLine(position, position + new Vector3(0f, 0f, size), Color.blue, duration);
        }

        /// <summary>
        /// Three great circles of the rotated sphere.
        /// </summary>
        public static void DrawSphere(Vector3 center, Quaternion rotation, float radius, Color color, float duration)
        {
            for (var i = 0; i < SphereSegments; i++)
            {
                const float step = 2f * MathF.PI / SphereSegments;
                float ax = radius * MathF.Cos(i * step), ay = radius * MathF.Sin(i * step);
                float bx = radius * MathF.Cos((i + 1) * step), by = radius * MathF.Sin((i + 1) * step);
                Debug.DrawLine(center + rotation * new Vector3(ax, ay, 0f), center + rotation * new Vector3(bx, by, 0f), color, duration);
                Debug.DrawLine(center + rotation * new Vector3(ax, 0f, ay), center + rotation * new Vector3(bx, 0f, by), color, duration);
                Debug.DrawLine(center + rotation * new Vector3(0f, ax, ay), center + rotation * new Vector3(0f, bx, by), color, duration);
            }
        }
    }
}
