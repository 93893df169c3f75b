using Atomic.Contexts;
using Atomic.Entities;
using YusamCommon;

namespace AtomicCommon
{
    using static AtCoEntityAPI;
    using static AtCoGameContextAPI;

    public class AtCoEntityPointerInstaller : SceneEntityInstaller
    {
        IEntity           _owner       = null!;
        AtCoGameContext  _gameContext = null!;

        public override void Install(IEntity entity)
        {
            _gameContext = SingletonSceneContext<AtCoGameContext>.Instance;
            _owner = entity;
            AddTransform(entity, transform);
            // Adds the entity to the game context's pointers while it is enabled and removes it
            // when it is disabled.
            entity.WhenEnable(() => { GetPointerAddAction(_gameContext).Invoke(entity); });
            entity.WhenDisable(() => GetPointerDelAction(_gameContext).Invoke(entity));
        }

        /// <summary>
        /// Manual add and remove, using the owner stored by Install.
        /// </summary>
        public void GetPointerAddAction()
        {
            GetPointerAddAction(_gameContext).Invoke(_owner);
        }

        public void GetPointerDelAction()
        {
            GetPointerDelAction(_gameContext).Invoke(_owner);
        }
    }
}
