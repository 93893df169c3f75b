/*
 * Gives the entity an empty reactive slot for a pool and keeps the entity, so ReturnToPool can
 * hand it back to whatever pool is later put in that slot; while the slot is null, ReturnToPool
 * does nothing.
 */
using Atomic.Entities;
using Atomic.Elements;

namespace AtomicCommon
{
    public class AtCoProxyEntityPoolSceneInstaller : SceneEntityInstaller
    {
        private IEntity _entity;

        public override void Install(IEntity entity)
        {
            _entity = entity;
            AtCoEntityAPI.AddProxyEntityPool(entity, new ReactiveVariable<IEntityPool>());
        }

        private void ReturnToPool()
        {
            if (AtCoEntityAPI.GetProxyEntityPool(_entity).Value != null)
            {
                AtCoEntityAPI.GetProxyEntityPool(_entity).Value.Return(_entity);
            }
        }
    }
}
