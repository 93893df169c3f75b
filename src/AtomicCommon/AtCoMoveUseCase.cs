/*
 * Moves a transform one frame step. The step is either linear, along a direction scaled by speed
 * and deltaTime, or ballistic. The ballistic start, end, height and progress are read from the
 * entity and advanced through AtCoBallisticHelper.
 */
using UnityEngine;
using Atomic.Elements;
using Atomic.Entities;

namespace AtomicCommon {
	public static class AtCoMoveUseCase {
        public static bool MoveStepByDirection(in IEntity entity, in float deltaTime, in Vector3 direction) {
            if (direction == Vector3.zero) return false;
            // Direction is not normalized here, so its length scales the step: direction (2,0,0)
            // with speed 3 and deltaTime 0.5 moves 3 units.
            var step = direction * AtCoEntityAPI.GetMoveSpeedComputed(entity).Value * deltaTime;
            AtCoEntityAPI.GetTransform(entity).position += step;
            return true;
        }

        public static bool MoveStepByDirection(in Transform transform, in float speed, in float deltaTime, in Vector3 direction) {
            if (direction == Vector3.zero) return false;
            var step = direction * speed * deltaTime;
            transform.position += step;
            return true;
        }
        
        public static bool MoveStepBallistic(in IEntity entity, in float speed, in float deltaTime, out bool finished) {
	        var direction = AtCoEntityAPI.GetBallisticEndPosition(entity).Value - AtCoEntityAPI.GetBallisticStartPosition(entity).Value;
	        // A zero span reports not finished and leaves both the transform and the progress
	        // unchanged.
	        if (direction == Vector3.zero) {
		        finished = false;
		        return false;
	        }

	        // The entity's current-distance variable is passed itself, so the helper advances the
	        // stored progress as a side effect.
	        var newPosition = AtCoBallisticHelper.BallisticStepReturnPosition(
		        AtCoEntityAPI.GetBallisticCurrentDistance(entity),
		        AtCoEntityAPI.GetBallisticStartPosition(entity).Value,
		        direction, 
		        AtCoEntityAPI.GetBallisticParabolaHeight(entity).Value,
		        speed,
		        deltaTime,
		        out finished
	        );
	        
	        AtCoEntityAPI.GetTransform(entity).position = newPosition;
	        return true;
        }
	}
}
