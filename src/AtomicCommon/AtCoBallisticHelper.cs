/*
 * Moves a point along the straight span from startPos to startPos+direction and lifts it by a
 * parabolic height offset, keeping progress in a reactive distance value. Also derives a facing
 * rotation from two successive positions.
 */
using UnityEngine;
using Atomic.Elements;

namespace AtomicCommon
{
	public static class AtCoBallisticHelper {
		public static Vector3 BallisticStepReturnPosition(
			IReactiveVariable<float> currentDistance,
			Vector3 startPos,
			Vector3 direction,
			float parabolaHeight,
			float speed,
			float deltaTime,
			out bool finished
		)
		{
			finished = false;
			var totalDistance = direction.magnitude;
			var endPos = startPos + direction;
					
			if (currentDistance.Value >= totalDistance) {
				finished = true;
				return endPos;
			}

			var normalizedTime = currentDistance.Value / totalDistance;
			// The offset is zero at both ends and peaks at a quarter of parabolaHeight halfway
			// along: height 4 at t=0.5 gives 4*0.5*0.5=1.
			var parabolaOffset = parabolaHeight * normalizedTime * (1 - normalizedTime);

			var newPosition = Vector3.Lerp(startPos, endPos, normalizedTime);
			newPosition.y += parabolaOffset;

			// Progress advances after the position is computed, so each call returns the position
			// for the distance held before this step.
			currentDistance.Value += speed * deltaTime;
			return newPosition;
		}

		public static bool RotateToTrajectory(Vector3 prevPosition, Vector3 currentPosition, out Quaternion rotation)
		{
			var directionVector = currentPosition - prevPosition;
			// Below epsilon the two points coincide and give no direction to look along, so
			// identity is returned with false.
			if (directionVector.sqrMagnitude >= Mathf.Epsilon) {
				rotation = Quaternion.LookRotation(directionVector);
				return true;
			}

			rotation = Quaternion.identity;
			return false;
		}
	}
}
