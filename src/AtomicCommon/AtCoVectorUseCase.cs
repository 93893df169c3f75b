/*
 * Returns the offset from the current position to the target position, pointing toward the target.
 */
using UnityEngine;

namespace AtomicCommon {
	public static class AtCoVectorUseCase {
		public static Vector3 DistanceVector(in Vector3 currentPosition, in Vector3 targetPosition) {
			return targetPosition - currentPosition;
		}
	}
}
