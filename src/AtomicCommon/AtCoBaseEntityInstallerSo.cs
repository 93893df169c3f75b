/*
 * Turns the lifecycle base into an entity installer. Install remembers the entity and registers a
 * lambda for each phase on it. Each lambda forwards that event to the matching virtual method, so
 * overrides run whenever the entity raises that phase. OnGizmosDraw is not among the hooks
 * registered here.
 */
using Atomic.Entities;

namespace AtomicCommon
{
    public abstract class AtCoBaseEntityInstallerSo : AtCoBaseEntityCycleSo, IEntityInstaller
    {
        private IEntity _entity;

        public IEntity GetEntity()
        {
            return _entity;
        }


        public virtual void Install(IEntity entity)
        {
            // Kept only so GetEntity can return it. A later Install call overwrites it.
            _entity = entity;

            // Each lambda captures the entity parameter, so its hooks act on the entity they were
            // installed into even after _entity changes.
            entity.WhenInit(() => Init(in entity));
            entity.WhenEnable(() => Enable(in entity));
            entity.WhenUpdate((float dt) => OnUpdate(in entity, in dt));
            entity.WhenLateUpdate((float dt) => OnLateUpdate(in entity, in dt));
            entity.WhenFixedUpdate((float dt) => OnFixedUpdate(in entity, in dt));
            entity.WhenDisable(() => Disable(in entity));
            entity.WhenDispose(() => Dispose(in entity));
        }
    }
}
