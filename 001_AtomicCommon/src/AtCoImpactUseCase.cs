using System.Linq;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    using static AtCoEntityAPI;

    public static class AtCoImpactUseCase
    {
        /// <summary>
        /// Matches on part of the material name, so a runtime material whose name extends the
        /// asset's name still matches.
        /// </summary>
        public static bool IsImpactMaterialContains(IEntity owner, RaycastHit hit) =>
            GetImpactPhysicMaterials(owner).Any(material => hit.collider.material.name.Contains(material.name));

        public static Transform? ShowImpactPrefabFromPool(IEntity owner, RaycastHit hit)
        {
            if (!IsImpactMaterialContains(owner, hit)) return null;

            var instance       = GetImpactPool(owner).Rent();
            var instanceRot    = Quaternion.LookRotation(hit.normal);
            // Offset by 0.01 along the normal so the mark sits just above the surface rather than
            // inside it.
            var instancePos    = hit.point + 0.01f * hit.normal;
            instance.SetPositionAndRotation(instancePos, instanceRot);

            if (instance.TryGetComponent<AtCoLifeTimer>(out var component))
            {
                component.lifeTimer.Reset(GetImpactLife(owner));
                // The pool is assigned only when the instance has none yet.
                component.transformPool ??= GetImpactPool(owner);
            }

            return instance;
        }

        public static void TryToCreateImpact(IEntity entity, float maxDistance)
        {
            if (HasImpactPool(entity) &&
                HasImpactLife(entity) &&
                HasImpactPhysicMaterials(entity) &&
                HasImpactLayerMask(entity) &&
                Physics.Raycast(GetTransform(entity).position, GetTransform(entity).forward, out var hit, maxDistance,
                    GetImpactLayerMask(entity)))
            {
                ShowImpactPrefabFromPool(entity, hit);
            }
        }
    }
}
