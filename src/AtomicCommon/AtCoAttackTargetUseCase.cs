/*
 * Fires the entity only when the target's center is within attack range. Squared distances are
 * compared so no square root is taken. Returns whether the fire call was made.
 */
using UnityEngine;
using System.Buffers;
using Atomic.Elements;
using Atomic.Entities;
using Object = UnityEngine.Object;

namespace AtomicCommon {
	public static class AtCoAttackTargetUseCase {
		public static bool FireAbstractWithDistanceCheck(in IEntity entity, in IEntity target, in float attackDistance) {
			var entityPosition = AtCoEntityAPI.GetTransform(entity).position;
			var sqrDistanceToTarget = (AtCoEntityAPI.GetTransformCenter(target).position - entityPosition).sqrMagnitude;
			
			if (sqrDistanceToTarget > attackDistance * attackDistance) return false;
			AtCoFireUseCase.FireAbstract(in entity);
			return true;
		}
	}
}
