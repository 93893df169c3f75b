/*
 * Makes the game camera follow an entity from a fixed offset while looking at a point above it.
 * Install fetches the camera context from the scene's singleton game context and caches the camera
 * transform once. It then subscribes a follow step to the camera's late update, which runs after
 * movement each frame. The scene installer wraps this for inspector setup and forwards Install to
 * it.
 */
using System;
using Atomic.Contexts;
using Atomic.Entities;
using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoTopDownCameraInstaller : IEntityInstaller
    {
        [SerializeField]
        private Transform _transform;
        [SerializeField]
        private Vector3 _cameraFollowOffset = new Vector3(0, 16, -8);
        [SerializeField]
        private Vector3 _cameraLookOffset = new Vector3(0, 2.0f, 0);
        private IAtCoGameContext _gameContext;
        private IAtCoCameraContext _cameraContext;
        private Transform _cameraTransform;
        
        public void Install(IEntity entity)
        {
            _gameContext = SingletonSceneContext<AtCoGameContext>.Instance;
            _cameraContext = _gameContext.GetCameraContext();

            // Without a transform on the entity, nothing is subscribed and the camera is left
            // alone.
            if (entity.HasTransform())
            {
                // A transform assigned in the inspector takes priority; the entity's own transform
                // is used only when none is set.
                if (_transform == null)
                {
                    _transform = entity.GetTransform();   
                }
                _cameraTransform = _cameraContext.GetCameraTransform();


                _cameraContext.GetCameraLateUpdate().Subscribe((dt) =>
                {
                    // With the default offsets, a target at (3,0,5) puts the camera at (3,16,-3),
                    // looking at (3,2,5).
                    _cameraTransform.position = _transform.position + _cameraFollowOffset;
                    _cameraTransform.LookAt(_transform.position + _cameraLookOffset);
                });
            }

        }
    }
    [Serializable]
    public class AtCoTopDownCameraSceneInstaller : SceneEntityInstaller
    {
        [SerializeField]
        private AtCoTopDownCameraInstaller topDownCamera;
        public override void Install(IEntity entity)
        {
            topDownCamera.Install(entity);
        }
    }
}
