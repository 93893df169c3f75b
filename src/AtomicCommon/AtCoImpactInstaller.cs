/*
 * Serializable installer that passes the entity straight to AtCoImpactFields.Compose, which does
 * all the impact setup.
 */
using System;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoImpactInstaller : IEntityInstaller
    {
        [SerializeField] private AtCoImpactFields fields = null!;

        public void Install(IEntity entity) => fields.Compose(entity);
    }
}
