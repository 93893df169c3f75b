/*
 * Sends interact input to the interact use case for the installed entity. Install takes the input
 * context from the scene's singleton game context, then subscribes to the keyboard interact event
 * and the gamepad right-pad left press. The scene installer lets this be configured in the
 * inspector and forwards Install to it.
 */
using System;
using Atomic.Elements;
using Atomic.Contexts;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoInteractInputInstaller : IEntityInstaller
    {
        private IAtCoGameContext _gameContext;
        private IAtCoInputContext _inputContext;

        public void Install(IEntity entity)
        {
            _gameContext = SingletonSceneContext<AtCoGameContext>.Instance;
            _inputContext = _gameContext.GetInputContext();
            // Each lambda captures the entity, so every installed entity adds its own subscription
            // to the shared input events.
            _inputContext.GetInputKeyboardInteractEvent().Subscribe(() =>
            {
                AtCoInteractUseCase.Interact(entity);
            });
            // The fire installer also subscribes to this gamepad event, so an entity with both
            // installers runs both handlers on one press.
            _inputContext.GetInputGamePadRightPadLeftPressEvent().Subscribe(() =>
            {
                AtCoInteractUseCase.Interact(entity);
            });
        }
    }
    [Serializable]
    public class AtCoInteractInputSceneInstaller : SceneEntityInstaller
    {
        [SerializeField]
        private AtCoInteractInputInstaller interactInput;
        public override void Install(IEntity entity)
        {
            interactInput.Install(entity);
        }
    }
}
