/*
 * Extension methods that advance a Transform by one frame step toward a direction. One moves it,
 * three turn it to face the direction by slerp, lerp or a fixed angle step, and a helper rotates a
 * vector by Euler angles. Each step method returns false and leaves the transform untouched when
 * the direction is zero.
 */
using UnityEngine;

namespace AtomicCommon
{
    public static class AtCoTransformUseCase
    {
        public static bool AtCoTransformMoveStep(this Transform transform,
            Vector3 direction,
            in float moveSpeed,
            in float deltaTime)
        {
            if (direction == Vector3.zero)
            {
                return false;
            }

            // The direction is not normalized, so its length scales the speed: (0,0,2) at speed 5
            // over 0.1 s moves 1 unit.
            transform.position += direction * moveSpeed * deltaTime;
            return true;
        }

        public static bool AtCoTransformRotateStepSlerp(this Transform transform,
            Vector3 direction,
            in float rotateSpeed,
            in float deltaTime)
        {
            if (direction == Vector3.zero)
            {
                return false;
            }

            var directionQuaternion = Quaternion.LookRotation(direction, Vector3.up);
            // The blend factor is speed × deltaTime, which Unity clamps to 0..1. So 15 × 0.02 =
            // 0.3 covers 30% of the remaining angle each step and slows as it closes in; the lerp
            // version uses the same factor.
            var travelRotation = Quaternion.Slerp(transform.rotation, directionQuaternion,
                rotateSpeed * deltaTime);
            transform.rotation = travelRotation;
            return true;
        }

        public static bool AtCoTransformRotateStepLerp(this Transform transform,
            Vector3 direction,
            in float rotateSpeed,
            in float deltaTime)
        {
            if (direction == Vector3.zero)
            {
                return false;
            }

            var directionQuaternion = Quaternion.LookRotation(direction, Vector3.up);
            var travelRotation = Quaternion.Lerp(transform.rotation, directionQuaternion, rotateSpeed * deltaTime);
            transform.rotation = travelRotation;
            return true;
        }

        public static bool AtCoTransformRotateStepTowards(this Transform transform,
            Vector3 direction,
            in float rotateSpeed,
            in float deltaTime)
        {
            if (direction == Vector3.zero)
            {
                return false;
            }

            var directionQuaternion = Quaternion.LookRotation(direction, Vector3.up);
            // Here speed is in degrees per second: 90 × 0.02 allows at most 1.8 degrees per step.
            transform.rotation = Quaternion.RotateTowards(
                transform.rotation,
                directionQuaternion,
                rotateSpeed * deltaTime);
            return true;
        }
        
        public static Vector3 NewDirectionByEuler(Vector3 currentDir, Vector3 euler)
        {
            return Quaternion.Euler(euler.x, euler.y, euler.z) * currentDir;
        }
    }
}
