/*
 * Feeds movement input into the entity's move request on every update. Install takes the input
 * context from the scene's singleton game context and registers an update callback. The callback
 * picks keyboard or gamepad direction by the active device, and the scene installer forwards
 * Install from inspector setup.
 */
using System;
using Atomic.Elements;
using Atomic.Contexts;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoMoveInputInstaller : IEntityInstaller
    {
        private IAtCoGameContext _gameContext;
        private IAtCoInputContext _inputContext;

        public void Install(IEntity entity)
        {
            _gameContext = SingletonSceneContext<AtCoGameContext>.Instance;
            _inputContext = _gameContext.GetInputContext();
            
            entity.WhenUpdate((dt) =>
            {
                // Any device value other than KeyboardMouse falls back to the gamepad left stick.
                var direction = _inputContext.GetInputActiveDevice().Value == AtCoInputContextDeviceEnum.KeyboardMouse ? 
                    _inputContext.GetInputKeyboardLeftDirection().Value :
                    _inputContext.GetInputGamePadLeftStickDirection().Value;
                // The 2D input maps onto the ground plane with y set to 0, so stick (0.5, 1)
                // becomes (0.5, 0, 1). It is sent every frame, including zero when idle.
                entity.GetMoveRequest().Invoke(new Vector3(direction.x, 0, direction.y));
            });
        }
    }
    [Serializable]
    public class AtCoMoveInputSceneInstaller : SceneEntityInstaller
    {
        [SerializeField]
        private AtCoMoveInputInstaller moveInput;
        public override void Install(IEntity entity)
        {
            moveInput.Install(entity);
        }
    }
}
