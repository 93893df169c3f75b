/*
 * Turns jump input into the entity's jump request. Install reads the input context from the
 * scene's singleton game context, so that context must exist first. The keyboard jump event and
 * the gamepad right-pad down press both invoke the same request. The scene installer wraps this
 * for inspector setup and forwards Install to it.
 */
using System;
using Atomic.Elements;
using Atomic.Contexts;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoJumpInputInstaller : IEntityInstaller
    {
        private IAtCoGameContext _gameContext;
        private IAtCoInputContext _inputContext;
        
        public void Install(IEntity entity)
        {
            _gameContext = SingletonSceneContext<AtCoGameContext>.Instance;
            _inputContext = _gameContext.GetInputContext();

            _inputContext.GetInputKeyboardJumpEvent().Subscribe(() =>
            {
                // The request is looked up on each press rather than cached, so it is read from
                // the entity at the moment of input.
                entity.GetJumpRequest().Invoke();
            });
            _inputContext.GetInputGamePadRightPadDownPressEvent().Subscribe(() =>
            {
                entity.GetJumpRequest().Invoke();
            });
        }
    }
    [Serializable]
    public class AtCoJumpInputSceneInstaller : SceneEntityInstaller
    {
        [SerializeField]
        private AtCoJumpInputInstaller jumpInput;
        
        public override void Install(IEntity entity)
        {
            jumpInput.Install(entity);
        }
    }
}
