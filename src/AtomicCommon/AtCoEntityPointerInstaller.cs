/*
 * Registers the entity with the scene's game context as a pointer. Install stores the entity and
 * the singleton game context, adds the entity's transform, and hooks enable and disable so the
 * context's pointer-add action runs on enable and pointer-del on disable.
 */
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
            entity.AddTransform(transform);
            entity.WhenEnable(() => { _gameContext.GetPointerAddAction().Invoke(entity); });
            entity.WhenDisable(() => _gameContext.GetPointerDelAction().Invoke(entity));
        }

        /// <summary>
        /// Runs the same add action by hand for the stored owner, so Install must have run first or
        /// both fields are still unset.
        /// </summary>
        public void GetPointerAddAction()
        {
            _gameContext.GetPointerAddAction().Invoke(_owner);
        }

        public void GetPointerDelAction()
        {
            _gameContext.GetPointerDelAction().Invoke(_owner);
        }
    }
}
