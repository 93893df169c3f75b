/*
 * Finds entities through physics queries: sphere overlaps that pick the nearest match or collect
 * every match, and forward raycasts from a transform. Each hit collider is mapped to an entity
 * with TryGetEntity. The owner object is skipped, and only entities the caller's predicate accepts
 * are kept. Overlap results go into a buffer rented from the shared ArrayPool and returned at the
 * end, so no array is allocated per call.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using Atomic.Elements;
using UnityEngine;
using Atomic.Entities;
using UnityEngine.Serialization;

namespace AtomicCommon
{
	public static class AtCoPhysicUseCase
	{
		public static bool FindClosestColliderAsEntity(in GameObject owner, in Vector3 center, in float radius, in int bufferSize, in LayerMask layerMask, in Predicate<IEntity> condition, out IEntity entity)
		{
			var pool = ArrayPool<Collider>.Shared;
			// Rent may return an array longer than bufferSize, and the overlap fills up to the
			// array's length, so more colliders than requested can be examined. The returned count
			// bounds the loop.
			var buffer = pool.Rent(bufferSize);
			var overlapCount = Physics.OverlapSphereNonAlloc(center, radius,
				buffer, layerMask);

			var closestSqrDistance = float.MaxValue;
			entity = null;

			for (var i = 0; i < overlapCount; i++)
			{
				var collider = buffer[i];

				// Only the owner's exact game object is skipped; a collider on a child of the
				// owner is not filtered out here.
				if (collider.gameObject == owner) continue;
				if (!collider.TryGetEntity(out var target)) continue;
				if (!condition.Invoke(target)) continue;

				// Distance is measured from the query center to the entity's transform position,
				// not to the collider that was hit.
				var direction = AtCoEntityAPI.GetTransform(target).position - center;
				var sqrDistance = direction.sqrMagnitude;

				// Strict comparison keeps the first of equally near entities in overlap order.
				if (sqrDistance >= closestSqrDistance) continue;

				entity = target;
				closestSqrDistance = sqrDistance;
			}
			
			pool.Return(buffer);
			return entity != null;
		}
		
		/// <summary>
		/// Same search as the masked overload, but the overlap queries Unity's default layer mask.
		/// </summary>
		public static bool FindClosestColliderAsEntity(in GameObject owner, in Vector3 center, in float radius, in int bufferSize, in Predicate<IEntity> condition, out IEntity entity)
		{
			var pool = ArrayPool<Collider>.Shared;
			var buffer = pool.Rent(bufferSize);
			var overlapCount = Physics.OverlapSphereNonAlloc(center, radius,
				buffer);

			var closestSqrDistance = float.MaxValue;
			entity = null;

			for (var i = 0; i < overlapCount; i++)
			{
				var collider = buffer[i];

				if (collider.gameObject == owner) continue;
				if (!collider.TryGetEntity(out var target)) continue;
				if (!condition.Invoke(target)) continue;

				var direction = AtCoEntityAPI.GetTransform(target).position - center;
				var sqrDistance = direction.sqrMagnitude;

				if (sqrDistance >= closestSqrDistance) continue;

				entity = target;
				closestSqrDistance = sqrDistance;
			}
			
			pool.Return(buffer);
			return entity != null;
		}
		
		/// <summary>
		/// Casts one ray along the transform's forward axis and looks only at the first hit. If
		/// that hit is the origin's own transform, has no entity, or fails the predicate, the
		/// method returns false rather than looking further along the ray.
		/// </summary>
		public static bool FindEntityByRayCast(in Transform rayCastPoint, in float maxDistance, in LayerMask layerMask, in QueryTriggerInteraction queryTriggerInteraction, in Predicate<IEntity> condition, out IEntity entity)
		{
			entity = null;
			
			var ray = new Ray(rayCastPoint.position, rayCastPoint.forward);
			if (Physics.Raycast(ray, out var hit, maxDistance, layerMask, queryTriggerInteraction))
			{
				var target = hit.collider;
				if (target.transform == rayCastPoint) return false;
				if (!target.TryGetEntity(out var targetEntity)) return false;
				if (!condition.Invoke(targetEntity)) return false;
				
				entity = targetEntity;
				return true;
			}
			
			// Reached only when nothing was hit; entity is still null here, so this returns false.
			return entity != null;
		}
		
		public static bool FindEntityByRayCast(in Transform rayCastPoint, in float maxDistance, in Predicate<IEntity> condition, out IEntity entity)
		{
			entity = null;
			
			var ray = new Ray(rayCastPoint.position, rayCastPoint.forward);
			// Uses Unity's default layer mask and trigger setting for the cast.
			if (Physics.Raycast(ray, out var hit, maxDistance))
			{
				var target = hit.collider;
				if (target.transform == rayCastPoint) return false;
				if (!target.TryGetEntity(out var targetEntity)) return false;
				if (!condition.Invoke(targetEntity)) return false;
				
				entity = targetEntity;
				return true;
			}
			
			return entity != null;
		}
		
		/// <summary>
		/// Applies the same entity lookup and predicate to a single transform, without any physics
		/// query.
		/// </summary>
		public static bool TryGetEntity(in Transform transform, in Predicate<IEntity> condition, out IEntity entity)
		{
			entity = null;
			if (!transform.TryGetEntity(out var target)) return false;
			if (!condition.Invoke(target)) return false;
			
			entity = target;
			return true;
		}

		/// <summary>
		/// Collects every accepted entity in overlap order, with no sorting by distance.
		/// </summary>
		public static bool FindAllColliderAsEntities(in GameObject owner, in Vector3 center, in float radius,
			in int bufferSize, 
			in LayerMask layerMask, 
			in Predicate<IEntity> condition, 
			in List<IEntity> entities
			)
		{
			var pool = ArrayPool<Collider>.Shared;
			var buffer = pool.Rent(bufferSize);
			var overlapCount = Physics.OverlapSphereNonAlloc(center, radius, buffer, layerMask);

			for (var i = 0; i < overlapCount; i++) {
				var collider = buffer[i];
				if (collider.gameObject == owner) continue;
				if (!collider.TryGetEntity(out var target)) continue;
				if (!condition.Invoke(target)) continue;
				// The caller's list is appended to and never cleared.
				entities.Add(target);
			}
			
			pool.Return(buffer);
			// The count includes entries already in the list, so a non-empty list passed in
			// returns true even when the overlap added nothing.
			return entities.Count > 0;
		}
	}
}
