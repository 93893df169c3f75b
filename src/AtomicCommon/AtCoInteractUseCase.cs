/*
 * Interaction rules. The Interact overloads take the target from a collider, from an explicit
 * entity or from the source's stored interact target, and each path ends by invoking the target's
 * interactible action with the source. FindClosest scans a sphere for the nearest entity tagged as
 * interactible.
 */
using System.Buffers;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;
using YusamCommon;

namespace AtomicCommon
{
    using static AtCoEntityAPI;

    public static class AtCoInteractUseCase
    {
        /// <summary>
        /// OverlapSphereNonAlloc fills at most the rented array's length, which is at least this
        /// size, so colliders beyond that are ignored.
        /// </summary>
        const int COLLIDER_BUFFER_SIZE = 32;

        public static bool Interact(in IEntity source, in Collider collider)        
        {
            return collider != null
                && collider.TryGetComponent<IEntity>(out var target)
                && Interact(in source, in target);
        }

        public static bool Interact(in IEntity source, in IEntity? target)
        {
            if (source is null) return false;
            if (target is null) return false;
            // Untagged targets are refused, so a true result always means the target's
            // interactible action was invoked.
            if (!target.HasInteractibleTag()) return false;
            
            target.GetInteractibleAction().Invoke(source);
            
            return true;
        }

        public static bool Interact(in IEntity entity)
        {
            // False when the entity lacks the interact target element; a present but null target
            // also ends as false through the null check.
            if (entity.HasInteractTarget())
            {
                ref readonly var source = ref entity; // to aviod copy
                var target = entity.GetInteractTarget().Value;
                
                return Interact(in source, in target);
            }

            return false;
        }

        public static bool FindClosest(in Vector3 center, in float radius, in LayerMask layerMask,
            in QueryTriggerInteraction triggerInteraction, out IEntity? interactible)
        {
            var pool    = ArrayPool<Collider>.Shared;
            var buffer  = pool.Rent(COLLIDER_BUFFER_SIZE);
            var count   = Physics.OverlapSphereNonAlloc(center, radius, buffer, layerMask, triggerInteraction);
            var closest = float.MaxValue;
            interactible = null;
            
            for (var i = 0; i < count; i++)
            {
                if (!buffer[i].TryGetEntity(out var entity)) continue;
                if (!entity.HasInteractibleTag()) continue;

                // Squared distance from the entity's transform keeps the same order as real
                // distance without a square root; entities at 2 and 3 units compare as 4 and 9, so
                // the first wins, and on a tie the earlier one found is kept.
                var distance = (entity.GetTransform().position - center).sqrMagnitude;
                if (distance >= closest) continue;

                interactible = entity;
                closest      = distance;
            }

            pool.Return(buffer);
            return interactible != null;
        }
    }
}
