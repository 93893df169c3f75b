/*
 * Registers the inspector-assigned transform on the entity as its transform center.
 */
using System;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoTransformCenterInstaller : Atomic.Entities.IEntityInstaller
    {
        [SerializeField] private Transform transformCenter;

        public void Install(Atomic.Entities.IEntity entity)
        {
            AtCoEntityAPI.AddTransformCenter(entity, transformCenter);
        }
    }
}
