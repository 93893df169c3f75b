/*
 * Projects camera forward onto the plane of planeNormal and normalises it. If forward is parallel
 * to the normal, for example when looking straight down, projected up is used instead.
 */
using UnityEngine;

namespace AtomicCommon
{
    public static class AtCoCameraContextHelper
    {
        public static Vector3 CalculateCameraDirectionOnPlane(in Quaternion cameraRotation, in Vector3 planeNormal)
        {
            var onPlane = Vector3.ProjectOnPlane(cameraRotation * Vector3.forward, planeNormal).normalized;

            if (onPlane.sqrMagnitude == 0f)
            {
                onPlane = Vector3.ProjectOnPlane(cameraRotation * Vector3.up, planeNormal).normalized;
            }

            return onPlane;
        }
    }
}
