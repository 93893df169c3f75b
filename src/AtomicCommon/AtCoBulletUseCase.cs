/*
 * Rents a bullet and gives it the shooter's impact settings, so that hits can spawn impacts.
 */
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    public static class AtCoBulletUseCase
    {
        public static IEntity RentBulletWithImpact(in IEntity entity, in Transform firePointNozzle,
            in float bulletLife, in float bulletSpeed, in int bulletDamage, in Transform bulletDamageSource)
        {
            var bullet = AtCoFireUseCase.BulletRentPool(entity, firePointNozzle,
                bulletLife, bulletSpeed, bulletDamage, bulletDamageSource);
            
            // Impact values are copied only once per pooled bullet: a bullet that already has an
            // impact pool keeps the settings of whoever rented it first.
            if (!bullet.HasImpactPool())
            {
                bullet.AddImpactPool(entity.GetImpactPool());
                bullet.AddImpactLife(entity.GetImpactLife());
                bullet.AddImpactPhysicMaterials(entity.GetImpactPhysicMaterials());
                bullet.AddImpactLayerMask(entity.GetImpactLayerMask());
            }

            return bullet;
        }
    }

}
