/*
 * Forwards each damage raised on the entity's shield take-damage event to the ragdoll dispatcher
 * as a hit at the damage point with the damage force; AtCoShieldInstaller adds that event, so it
 * must run on the entity first.
 */
using System;
using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoRagdollInstaller : Atomic.Entities.IEntityInstaller
    {
        [SerializeField] private AtCoRagdollDispatcher ragdollDispatcher;
        
        public void Install(Atomic.Entities.IEntity entity)
        {
            AtCoEntityAPI.GetShieldTakeDamageEvent(entity).Subscribe(damageStruct =>
            {
                ragdollDispatcher.Hit(damageStruct.damagePoint, damageStruct.damageForce);
            });
        }
    }
}
