using System;
using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    /// <summary>
    /// Keeps the camera in front of obstacles: a ray from the follow point back to the camera
    /// shortens the distance to the hit; otherwise the distance eases toward the target distance.
    /// </summary>
    [Serializable]
    public sealed class AtCoCameraObstruction
    {
        public LayerMask obstructionLayers = -1;

        private bool _distanceIsObstructed;

        public bool DistanceIsObstructed() => _distanceIsObstructed;

        /// <summary>
        /// Writes currentDistance; the camera must already have its rotation for this frame.
        /// </summary>
        public void HandleObstructions(Transform cameraTransform, float targetDistance, Vector3 followPosition,
            AtCoCameraDistance cameraDistance, ReactiveVariable<float> currentDistance, float deltaTime)
        {
            _distanceIsObstructed = Physics.Raycast(followPosition, -cameraTransform.forward, out var hit,
                targetDistance, obstructionLayers, QueryTriggerInteraction.Ignore);

            currentDistance.Value = _distanceIsObstructed
                ? hit.distance
                : Mathf.Lerp(currentDistance.Value, targetDistance,
                    1f - Mathf.Exp(-cameraDistance.distanceMovementSharpness * deltaTime));
        }
    }
}
