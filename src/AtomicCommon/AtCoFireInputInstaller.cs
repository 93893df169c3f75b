/*
 * Routes fire input from the shared input context to a log line. Install fetches the scene's
 * singleton game context, so that context must exist before any entity installs this. Mouse
 * primary button and gamepad right-pad left press each get a handler. The scene installer wraps
 * the serializable installer so it can be set up in the inspector, and forwards Install to it.
 */
using System;
using Atomic.Elements;
using Atomic.Contexts;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoFireInputInstaller : IEntityInstaller
    {
        private IAtCoGameContext _gameContext;
        private IAtCoInputContext _inputContext;

        public void Install(IEntity entity)
        {
            _gameContext = SingletonSceneContext<AtCoGameContext>.Instance;
            _inputContext = _gameContext.GetInputContext();

            // Each of these handlers only writes a log line; neither reads or changes the entity.
            _inputContext.GetInputMousePrimaryButtonDownEvent().Subscribe(() =>
            {
                Debug.Log("Fire");
            });
            _inputContext.GetInputGamePadRightPadLeftPressEvent().Subscribe(() =>
            {
                Debug.Log("Fire");
            });
        }
    }
    [Serializable]
    public class AtCoFireInputSceneInstaller : SceneEntityInstaller
    {
        [SerializeField]
        private AtCoFireInputInstaller fireInput;
        public override void Install(IEntity entity)
        {
            fireInput.Install(entity);
        }
    }
}
