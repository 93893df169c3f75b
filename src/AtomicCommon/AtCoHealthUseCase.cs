/*
 * Static helpers that route damage and health notifications to an entity's health elements. The
 * damage helpers pack their arguments into a YuCoDamageStruct and hand it to the entity's
 * take-damage action, returning false when the entity has none. The handler helpers raise the
 * entity's death-before, death-after or restore event and do nothing for a null entity.
 */
using Atomic.Entities;
using UnityEngine;
using YusamCommon;

namespace AtomicCommon
{
    using static AtCoEntityAPI;

    public static class AtCoHealthUseCase
    {
        /// <summary>
        /// Zero or negative health counts as dead; health 0 returns false and health 1 returns
        /// true.
        /// </summary>
        public static bool IsAlive(in IEntity entity) => entity.GetHealth().Value > 0;

        public static bool HealthTakeDamage(in IEntity entity, in Transform damageSource, in int damageVolume)
        {
            if (!entity.TryGetHealthTakeDamageAction(out var action)) return false;

            // Plain damage carries no hit data, so force and point go out as zero vectors, unlike
            // HealthTakeDamageHit.
            action.Invoke(new YuCoDamageStruct()
            {
                damageSource = damageSource,
                damageVolume = damageVolume,
                damageForce  = Vector3.zero,
                damagePoint  = Vector3.zero,
            });
            return true;
        }

        public static bool HealthTakeDamageHit(in IEntity entity, in Transform damageSource, in Vector3 damagePoint,
            in Vector3 damageForce, in int damageVolume)
        {
            if (!entity.TryGetHealthTakeDamageAction(out var action)) return false;

            action.Invoke(new YuCoDamageStruct()
            {
                damageSource = damageSource,
                damageVolume = damageVolume,
                damageForce  = damageForce,
                damagePoint  = damagePoint,
            });
            return true;
        }

        public static void HealthDeathBeforeHandlerInvoke(in IEntity entity)
        {
            // Only null is filtered here; the event getter is called without a Has check, so the
            // entity must already carry the event.
            if (entity is null) return;
            entity.GetHealthDeathBeforeHandlerEvent().Invoke();
        }

        public static void HealthDeathAfterHandlerInvoke(in IEntity entity)
        {
            if (entity is null) return;
            entity.GetHealthDeathAfterHandlerEvent().Invoke();
        }

        public static void HealthRestoreHandlerInvoke(in IEntity entity)
        {
            if (entity is null) return;
            entity.GetHealthRestoreHandlerEvent().Invoke();
        }
    }
}
