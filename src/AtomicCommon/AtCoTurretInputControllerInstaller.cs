/*
 * Lets the player aim and fire a set of turrets with the shared game, camera and input contexts.
 * While enabled, each camera update ray-casts along the camera's view to find an aim point and
 * feeds it to every turret. Primary mouse or right trigger presses fire the entity's action. On
 * late update, mouse or right-stick input is copied into the camera context. Toggling _isEnabled
 * switches the turrets between external update and idle, shows or hides the crosshair, and claims
 * the camera follow point.
 */
using System;
using Atomic.Contexts;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoTurretInputControllerInstaller
        :
            IEntityInstaller<IEntity>
    {
        /// <summary>
        /// Public so other code can toggle control at runtime; every change re-runs EnabledUpdate
        /// through the subscription below.
        /// </summary>
        public ReactiveVariable<bool> _isEnabled = new ReactiveVariable<bool>(true);

        [SerializeField]
        private AtCoTurret[] _turretArray;

        [SerializeField]
        private Transform _crossHairCanvas;

        [SerializeField]
        private Transform _cameraFollowPoint;
        
        [SerializeField]
        private LayerMask _cameraRayCastLayerMask;

        [SerializeField]
        private float _cameraRayCastMaxDistance = 100;

        [SerializeField]
        private float _cameraVirtualTargetDistance = 100;

        [SerializeField]
        private Vector2 _cameraFollowPointFraming = new Vector2(0,2);

        private IAtCoGameContext _gameContext;

        private IAtCoCameraContext _cameraContext;
        
        private IAtCoInputContext _inputContext;

        private Camera _camera;

        public void Install(IEntity entity)
        {
            _gameContext = SingletonSceneContext<AtCoGameContext>.Instance;
            _cameraContext = _gameContext.GetCameraContext();
            _inputContext = _gameContext.GetInputContext();

            // The Camera component is taken from the camera context's transform, so that object
            // must carry one.
            _camera = _cameraContext.GetCameraTransform().GetComponent<Camera>();

            _isEnabled.Subscribe(value =>
            {
                EnabledUpdate(entity, value);
            });

            entity.WhenInit(() =>
            {
                // Applies the current value once at init, so turrets and the crosshair start in
                // the right state whatever the subscription reports.
                EnabledUpdate(entity, _isEnabled.Value);
                
                // command
                _inputContext.GetInputKeyboardInteractEvent().Subscribe(() =>
                {
                    if (!_isEnabled.Value) return;
                    
                    _gameContext.GetPlayerContext().GetCharacter().Value.Equals(entity);
                });
                
                _inputContext.GetInputMousePrimaryButtonDownEvent().Subscribe(() =>
                {
                    if (!_isEnabled.Value) return;

                    // Entities without a fire action ignore clicks instead of failing.
                    if (entity.HasFireAction()) entity.GetFireAction().Invoke();
                });

                _inputContext.GetInputGamePadRightTriggerPress().Subscribe(value =>
                { 
                    if (!_isEnabled.Value) return;
                    
                    // Fires only when the trigger reports pressed, not on release.
                    if (value && entity.HasFireAction()) entity.GetFireAction().Invoke();
                });

                _cameraContext.GetCameraUpdate().Subscribe(dt =>
                {
                    if (!_isEnabled.Value) return;

                    Vector3 point;
                    // The aim point is the first hit on the chosen layers within
                    // _cameraRayCastMaxDistance. With no hit, it falls back to a point
                    // _cameraVirtualTargetDistance ahead of the camera, for example 100 units with
                    // the defaults.
                    if (Physics.Raycast(
                            new Ray(_camera.transform.position, _camera.transform.forward), 
                            out var hit, 
                            _cameraRayCastMaxDistance, 
                            _cameraRayCastLayerMask))
                    {
                        point = hit.point;
                    }
                    else
                    {
                        point = _cameraContext.GetCameraTransform().position + 
                                _cameraContext.GetCameraTransform().forward *
                                _cameraVirtualTargetDistance;
                    }
                    
                    // Each turret gets the target before ExternalUpdate, so it updates toward this
                    // frame's point.
                    foreach (var turret in _turretArray)
                    {
                        turret.UpdateTargetPosition(point);
                        turret.ExternalUpdate(dt);
                    }
                });
                
                _cameraContext.GetCameraLateUpdate().Subscribe(dt =>
                {
                    if (!_isEnabled.Value) return;
                    
                    // Scroll input is copied only for keyboard and mouse; on a gamepad the right
                    // stick takes the mouse-axis slot, and scroll keeps its last value.
                    if (_inputContext.GetInputActiveDevice().Value == AtCoInputContextDeviceEnum.KeyboardMouse)
                    {
                        _cameraContext.GetCameraInputMouseScrollWheelAxis().Value = 
                            _inputContext.GetInputMouseScrollWheel().Value;
                    
                        _cameraContext.GetCameraInputDirectionMouseAxisRaw().Value = 
                            _inputContext.GetInputMouseAxisRaw().Value;
                    }
                    else
                    {
                        _cameraContext.GetCameraInputDirectionMouseAxisRaw().Value = 
                            _inputContext.GetInputGamePadRightStickAxis().Value;
                    }
                });
            });
        }

        /// <summary>
        /// Sets turret update mode, idle state and crosshair visibility from value; only enabling
        /// changes the camera follow point and framing, and disabling leaves them as they were.
        /// </summary>
        private void EnabledUpdate(IEntity entity, bool value)
        {
            _crossHairCanvas?.gameObject.SetActive(value);
            
            if (value)
            {
                foreach (var turret in _turretArray)
                {
                    turret.IsExternalUpdate = true;
                    turret.IsIdle = false;
                }
                
                _cameraContext.GetCameraInputFollowPoint().Value = _cameraFollowPoint;
                _cameraContext.GetCameraFollowPointFraming().Value = _cameraFollowPointFraming;
            }
            else
            {
                foreach (var turret in _turretArray)
                {
                    turret.IsExternalUpdate = false;
                    turret.IsIdle = true;
                }
            }
        }
    }
}
