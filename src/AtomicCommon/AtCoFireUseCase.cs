/*
 * Stateless firing helpers: invoking an entity's fire actions when present, renting and setting up
 * pooled bullets, raycast hits, and team-based damage checks.
 */
using System.Runtime.CompilerServices;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    public static class AtCoFireUseCase
    {
        /// <summary>
        /// Entities without a registered fire action are skipped silently; the ballistic variant
        /// does the same.
        /// </summary>
        public static void FireAbstract(in IEntity entity)
        {
            if (AtCoEntityAPI.HasFireAction(entity))
            {
                AtCoEntityAPI.GetFireAction(entity).Invoke();
            }
        }

        public static void FireBallisticAbstract(in IEntity entity, in Vector3 targetPosition,
            in float ballisticParabolaHeight)
        {
            if (AtCoEntityAPI.HasFireBallisticAction(entity))
            {
                AtCoEntityAPI.GetFireBallisticAction(entity).Invoke(targetPosition, ballisticParabolaHeight);
            }
        }

        /// <summary>
        /// Takes a bullet from the owner's pool, places it at the nozzle's position and rotation,
        /// and writes life, speed, damage and damage source onto it.
        /// </summary>
        public static IEntity BulletRentPool(IEntity owner, Transform firePointNozzle, float bulletLife,
            float bulletSpeed,
            int bulletDamage, Transform bulletDamageSource)
        {
            IEntity bullet = AtCoEntityAPI.GetBulletPool(owner).Rent();

            AtCoEntityAPI.GetTransform(bullet).SetPositionAndRotation(firePointNozzle.position,
                firePointNozzle.rotation);

            AtCoEntityAPI.GetBulletLife(bullet).Value = bulletLife;
            AtCoEntityAPI.GetBulletSpeed(bullet).Value = bulletSpeed;
            AtCoEntityAPI.GetBulletDamage(bullet).Value = bulletDamage;
            AtCoEntityAPI.GetBulletDamageSource(bullet).Value = bulletDamageSource;

            // The bullet gets a reference to the owner's pool on its first rent; a reused bullet
            // keeps the entry it already has.
            if (!AtCoEntityAPI.HasBulletPool(bullet))
            {
                AtCoEntityAPI.AddBulletPool(bullet, AtCoEntityAPI.GetBulletPool(owner));
            }

            return bullet;
        }

        public static void CreateRayCastFireWithImpact(IEntity owner, Transform firePointNozzle,
            int damage)
        {
            // The ray has no distance limit and stops at the first collider along the nozzle's
            // forward axis.
            if (Physics.Raycast(firePointNozzle.position, firePointNozzle.forward, out RaycastHit hit))
            {
                bool TargetLogic(IEntity value)
                {
                    return AtCoEntityAPI.HasHealth(value) && AtCoHealthUseCase.IsAlive(in value);
                }

                Transform hitTransform = hit.transform;

                // A live entity with health takes damage, with the owner's transform as source;
                // any other hit only shows a pooled impact.
                if (AtCoPhysicUseCase.TryGetEntity(in hitTransform, TargetLogic, out IEntity target))
                {
                    hitTransform = AtCoEntityAPI.GetTransform(owner);
                    AtCoHealthUseCase.HealthTakeDamage(in target, in hitTransform, in damage);
                }
                else
                {
                    AtCoImpactUseCase.ShowImpactPrefabFromPool(owner, hit);
                }
            }
        }

        /// <summary>
        /// Both entities need a team; damage is then allowed when the owner's friendly-fire flag is
        /// set or the teams differ. For example, the same team with the flag off gives false.
        /// </summary>
        public static bool CanTakeDamageTargetWithTeam(IEntity owner, IEntity target)
        {
            return AtCoEntityAPI.HasTeam(owner)
                   && AtCoEntityAPI.HasTeam(target)
                   && (AtCoEntityAPI.GetTeamIsFireFriendly(owner).Value
                       || AtCoEntityAPI.GetTeam(target).Value != AtCoEntityAPI.GetTeam(owner).Value
                   );
        }
    }
}
