/*
 * Returns the vector from the entity to its target entity's transform, optionally normalized; a
 * zero offset normalizes to zero.
 */
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon {
	public static class AtCoTargetUseCase {
		public static Vector3 TargetEntityToDirection(in IEntity entity, bool normalized = false) {
			var direction = AtCoEntityAPI.GetTransform(AtCoEntityAPI.GetTargetEntity(entity)).position - AtCoEntityAPI.GetTransform(entity).position;
			return normalized ? direction.normalized : direction;
		}
	}
}
