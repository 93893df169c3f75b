/*
 * Turns transforms toward directions. Covers a per-frame lerp toward a look rotation, a yaw of a
 * vector about world up, a turn request built from the entity's forward axis, and facing along the
 * path between two positions.
 */
using UnityEngine;
using Atomic.Entities;

namespace AtomicCommon {
	public static class AtCoRotateUseCase {
        public static bool RotateStep(in Transform transform, Vector3 direction, in float rotateSpeed, in float deltaTime) {
            if (direction == Vector3.zero) return false;
            var targetRotation = Quaternion.LookRotation(direction, Vector3.up);
            // The lerp factor is rotateSpeed*deltaTime, which Quaternion.Lerp clamps to 1; speed 5
            // at deltaTime 0.1 covers half the remaining turn per call.
            var newRotation =
                Quaternion.Lerp(transform.rotation, targetRotation, rotateSpeed * deltaTime);
            transform.rotation = newRotation;
            return true;
        }

        public static Vector3 RotateAroundUp(Vector3 start, float angle) {
            return Quaternion.AngleAxis(angle, Vector3.up) * start;
        }

        public static void RotateHorizontalLimitDirectionStep(in IEntity entity, in float angle, in bool resetY) {
            // The rotated forward goes to the entity's rotate request rather than being applied
            // directly; resetY flattens it to the horizontal plane.
            var direction = RotateAroundUp(AtCoEntityAPI.GetTransform(entity).forward, angle);
            if (resetY) direction.y = 0;
            AtCoEntityAPI.GetRotateRequest(entity).Invoke(direction);
        }

        /// <summary>
        /// Faces the entity along its motion since prevPosition, so it belongs after this frame's
        /// move. With no movement the rotation stays as it is.
        /// </summary>
        public static bool RotateToTrajectory(in IEntity entity, Vector3 prevPosition) {
	        var entityTransform = AtCoEntityAPI.GetTransform(entity);
	        if (AtCoBallisticHelper.RotateToTrajectory(prevPosition, entityTransform.position, out var rotation)) {
		        entityTransform.rotation = rotation;
		        return true;
	        }
	        return false;
        }
	}
}
