/*
 * Supplies an abstract base, derived from YuCoScriptableObject, that implements the Atomic entity
 * lifecycle interfaces with empty virtual methods. A subclass overrides only the phases it needs:
 * init, enable, update, late update, fixed update, disable, dispose and gizmo drawing. The entity
 * and delta time arrive as in parameters, which are read-only references.
 */
using Atomic.Entities;
using UnityEngine;
using YusamCommon;

namespace AtomicCommon
{
    public abstract class AtCoBaseEntityCycleSo : YuCoScriptableObject, IEntityUpdate, IEntityBehaviour,
        IEntityLateUpdate,
        IEntityFixedUpdate, IEntityInit, IEntityEnable, IEntityDisable, IEntityDispose, IEntityGizmos
    {
        /// <summary>
        /// Empty by default. An override receives the entity being driven and that frame's delta
        /// time.
        /// </summary>
        public virtual void OnUpdate(in IEntity entity, in float deltaTime)
        {
        }

        public virtual void OnLateUpdate(in IEntity entity, in float deltaTime)
        {
        }

        public virtual void OnFixedUpdate(in IEntity entity, in float deltaTime)
        {
        }


        public virtual void Init(in IEntity entity)
        {
        }

        public virtual void Enable(in IEntity entity)
        {
        }

        public virtual void Disable(in IEntity entity)
        {
        }

        public virtual void Dispose(in IEntity entity)
        {
        }

        public virtual void OnGizmosDraw(in IEntity entity)
        {
        }
    }
}
