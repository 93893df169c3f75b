/*
 * Keeps the scene camera trailing the player's current character. The constructor subscribes to
 * the player context's character request event so the cached transform tracks each announced
 * character, and Init fetches the camera transform from the singleton game context; Init must run
 * before the first late update, which uses that transform.
 */
using Atomic.Contexts;
using Atomic.Elements;
using UnityEngine;
using AtomicCommon;

namespace Game
{
    public class GameCameraFollowController : IContextInit<IAtCoPlayerContext>, IContextLateUpdate
    {
        #region ==================== Variables ====================

        private readonly IReactiveVariable<Vector3> _cameraFollowOffset;
        private readonly IReactiveVariable<Vector3> _cameraLookOffset;
        private IEvent<Atomic.Entities.IEntity> _characterEvent;
        private IAtCoGameContext _gameContext;
        private IAtCoCameraContext _cameraContext;
        private Transform _cameraTransform;
        private Transform _characterTransform;

        #endregion

        #region ==================== Methods ====================

        // ======= Public ======= //

        public GameCameraFollowController(IAtCoPlayerContext context, IReactiveVariable<Vector3> cameraFollowOffset,
            IReactiveVariable<Vector3> cameraLookOffset)
        {
            _characterEvent = context.GetCharacterRequestEvent();
            // A null character clears the cached transform, which halts camera movement.
            _characterEvent.Subscribe(character => { _characterTransform = character?.GetTransform(); });

            _cameraFollowOffset = cameraFollowOffset;
            _cameraLookOffset = cameraLookOffset;
        }

        public void Init(IAtCoPlayerContext context)
        {
            _gameContext = SingletonSceneContext<AtCoGameContext>.Instance;
            _cameraContext = _gameContext.GetCameraContext();
            _cameraTransform = _cameraContext.GetCameraTransform();
        }

        public void OnLateUpdate(Atomic.Contexts.IContext context, float deltaTime)
        {
            // Unity's bool conversion also treats a destroyed transform as absent, so the camera
            // stops moving once the character is destroyed.
            if (!_characterTransform)
            {
                return;
            }

            // Both offsets are read each frame, so changes to the reactive values apply
            // immediately.
            _cameraTransform.position = _characterTransform.position + _cameraFollowOffset.Value;
            _cameraTransform.LookAt(_characterTransform.position + _cameraLookOffset.Value);
        }

        #endregion
    }
}
