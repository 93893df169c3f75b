/*
 * Spawns impact effects where an entity's forward ray hits a surface. TryToCreateImpact checks
 * that all four impact elements are installed and then raycasts from the entity's transform.
 * ShowImpactPrefabFromPool rents a pooled transform only when the hit collider's physic material
 * matches a configured one.
 */
using System.Linq;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    using static AtCoEntityAPI;

    public static class AtCoImpactUseCase
    {
        /// <summary>
        /// Matches by name substring, so a configured material named "Metal" also matches a
        /// collider material named "Metal (Instance)".
        /// </summary>
        public static bool IsImpactMaterialContains(IEntity owner, RaycastHit hit) =>
            owner.GetImpactPhysicMaterials().Any(material => hit.collider.material.name.Contains(material.name));

        public static Transform? ShowImpactPrefabFromPool(IEntity owner, RaycastHit hit)
        {
            if (!IsImpactMaterialContains(owner, hit)) return null;

            var instance       = owner.GetImpactPool().Rent();
            var instanceRot    = Quaternion.LookRotation(hit.normal);
            // LookRotation(normal) points the effect's forward out of the surface, and the 0.01
            // offset along the normal lifts it slightly off that surface.
            var instancePos    = hit.point + 0.01f * hit.normal;
            instance.SetPositionAndRotation(instancePos, instanceRot);

            if (instance.TryGetComponent<AtCoLifeTimer>(out var component))
            {
                component.lifeTimer.Reset(owner.GetImpactLife());
                // The pool is assigned only when the component has none, so a pool already set on
                // the component is kept.
                component.transformPool ??= owner.GetImpactPool();
            }

            return instance;
        }

        public static void TryToCreateImpact(IEntity entity, float maxDistance)
        {
            if (entity.HasImpactPool() &&
                entity.HasImpactLife() &&
                entity.HasImpactPhysicMaterials() &&
                entity.HasImpactLayerMask() &&
                Physics.Raycast(entity.GetTransform().position, entity.GetTransform().forward, out var hit, maxDistance,
                    entity.GetImpactLayerMask()))
            {
                ShowImpactPrefabFromPool(entity, hit);
            }
        }
    }
}
