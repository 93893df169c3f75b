/*
 * Holds the inspector settings for surface impact effects, and Compose writes them onto an entity.
 * It adds a transform pool of impact prefabs with its initial size, the effect lifetime, the
 * physic materials that accept impacts and the raycast layer mask. Compose also moves the pool
 * container under the game context's world container.
 */
using System;
using Atomic.Contexts;
using Atomic.Entities;
using UnityEngine;
using YusamCommon;

namespace AtomicCommon
{
    using static AtCoEntityAPI;
    using static AtCoGameContextAPI;

    [Serializable]
    public class AtCoImpactFields
    {
        public Transform         impactPoolContainer = null!;
        public int               impactPoolInitSize  = 100;
        public Transform         impactPrefab        = null!;
        public float             impactLife          = 5;
        public LayerMask         impactLayerMask;
        public PhysicsMaterial[] impactPhysicMaterials = null!;

        private IAtCoGameContext _gameContext = null!;

        public void Compose(IEntity entity)
        {
            _gameContext = SingletonSceneContext<AtCoGameContext>.Instance;

            // The parent's name is appended before SetParent replaces the parent, so "Impacts"
            // under "Rifle" becomes "Impacts - Rifle"; the container must have a parent at this
            // point.
            impactPoolContainer.name =
                impactPoolContainer.name + " - " + impactPoolContainer.parent.name;
            impactPoolContainer.SetParent(_gameContext.GetWorldContainer());

            entity.AddImpactPool(new YuCoTransformPool(impactPrefab, impactPoolContainer));
            entity.GetImpactPool().Init(impactPoolInitSize);
            entity.AddImpactLife(impactLife);
            entity.AddImpactPhysicMaterials(impactPhysicMaterials);
            entity.AddImpactLayerMask(impactLayerMask);
        }
    }
}
