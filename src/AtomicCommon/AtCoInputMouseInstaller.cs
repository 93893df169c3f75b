/*
 * Polls the mouse through legacy Input Manager axes and buttons each frame and publishes the
 * results as reactive variables and events on the input context, plus a camera raycast giving the
 * world point under the cursor. Install registers everything, then hooks init to fall back to the
 * main camera and hooks update to refresh state while input is enabled. A button-down on any of
 * the three buttons can switch the active device to keyboard and mouse.
 */
using Atomic.Contexts;
using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    [System.Serializable]
    public class AtCoInputMouseInstaller : IContextInstaller<IAtCoInputContext>
    {
        [SerializeField] 
        private Camera              _camera;

        [SerializeField]
        private AtCoMouseInputMap    mouseInputMap;
        
        [SerializeField]
        private ReactiveVariable<Vector2> mouseAxis = new ReactiveVariable<Vector2>();
        
        [SerializeField]
        private ReactiveVariable<Vector2> mouseAxisRaw = new ReactiveVariable<Vector2>();
        
        [SerializeField]
        private ReactiveVariable<Vector2> mousePosition = new ReactiveVariable<Vector2>();
        
        [SerializeField]
        private ReactiveVariable<float> mouseScrollWheel = new ReactiveVariable<float>();
        
        /// <summary>
        /// Defaults to true, so scroll is negated: a raw axis value of 0.1 is published as -0.1.
        /// </summary>
        [SerializeField]
        private ReactiveVariable<bool>   mouseScrollWheelInvert = new ReactiveVariable<bool>(true);

        [SerializeField]
        private LayerMask rayCastLayerMask;

        [SerializeField]
        private float rayCastMaxDistance = 100f;
        
        [SerializeField]
        private ReactiveVariable<Vector3> mouseWorldPosition = new ReactiveVariable<Vector3>();
        
        [SerializeField]
        private ReactiveVariable<Vector3> mouseWorldNormal = new ReactiveVariable<Vector3>();

        [SerializeField]
        private AtCoDebugData debugData;
        
        [SerializeField]
        private ReactiveVariable<bool> primaryButtonPress     = new ReactiveVariable<bool>();
        
        [SerializeField]
        private ReactiveVariable<bool> primaryButtonPressDown     = new ReactiveVariable<bool>();
        
        [SerializeField]
        private ReactiveVariable<bool> primaryButtonPressUp     = new ReactiveVariable<bool>();
        
        [SerializeField]
        private ReactiveVariable<bool> secondaryButtonPress     = new ReactiveVariable<bool>();
        
        [SerializeField]
        private ReactiveVariable<bool> secondaryButtonPressDown= new ReactiveVariable<bool>();
        
        [SerializeField]
        private ReactiveVariable<bool> secondaryButtonPressUp   = new ReactiveVariable<bool>();
        
        [SerializeField]
        private ReactiveVariable<bool> middleButtonPress     = new ReactiveVariable<bool>();
        
        [SerializeField]
        private ReactiveVariable<bool> middleButtonPressDown   = new ReactiveVariable<bool>();
        
        [SerializeField]
        private ReactiveVariable<bool> middleButtonPressUp   = new ReactiveVariable<bool>();

        /// <summary>
        /// Start as no hit with a default RaycastHit; only UpdateMouseWorld changes them.
        /// </summary>
        private ReactiveVariable<RaycastHit>     _hitInfo     = new ReactiveVariable<RaycastHit>(new RaycastHit());
        private ReactiveVariable<bool>           _hit         = new ReactiveVariable<bool>(false);

        private IReactiveVariable<bool> _inputAutoDeviceDetect;
        private IReactiveVariable<AtCoInputContextDeviceEnum> _inputActiveDevice;
        
        public void Install(IAtCoInputContext context)
        {
            _inputActiveDevice = context.GetInputActiveDevice();
            _inputAutoDeviceDetect = context.GetInputAutoDeviceDetect();
            
            context.AddInputMouseAxis(mouseAxis);
            context.AddInputMouseAxisRaw(mouseAxisRaw);
            context.AddInputMousePosition(mousePosition);
            context.AddInputMouseHit(_hit);
            context.AddInputMouseWorldPosition(mouseWorldPosition);
            context.AddInputMouseWorldNormal(mouseWorldNormal);
            context.AddInputMouseHitInfo(_hitInfo);
            context.AddInputMouseScrollWheel(mouseScrollWheel);
            
            context.AddInputMousePrimaryButtonPress(primaryButtonPress);
            context.AddInputMousePrimaryButtonPressDown(primaryButtonPressDown);
            context.AddInputMousePrimaryButtonPressUp(primaryButtonPressUp);
            // Button events are created inline and reached only through the context getters, which
            // the update loop calls when a down or up flag is set.
            context.AddInputMousePrimaryButtonDownEvent(new BaseEvent());
            context.AddInputMousePrimaryButtonUpEvent(new BaseEvent());
            context.AddInputMouseSecondaryButtonPress(secondaryButtonPress);
            context.AddInputMouseSecondaryButtonPressDown(secondaryButtonPressDown);
            context.AddInputMouseSecondaryButtonPressUp(secondaryButtonPressUp);
            context.AddInputMouseSecondaryButtonDownEvent(new BaseEvent());
            context.AddInputMouseSecondaryButtonUpEvent(new BaseEvent());
            context.AddInputMouseMiddleButtonPress(middleButtonPress);
            context.AddInputMouseMiddleButtonPressDown(middleButtonPressDown);
            context.AddInputMouseMiddleButtonPressUp(middleButtonPressUp);
            context.AddInputMouseMiddleButtonDownEvent(new BaseEvent());
            context.AddInputMouseMiddleButtonUpEvent(new BaseEvent());
            
            context.WhenInit(() =>
            {
                // Unity's bool test also treats a destroyed camera as missing. Camera.main can
                // itself be null, in which case UpdateMouseWorld skips the raycast.
                if (!_camera)
                {
                    _camera = Camera.main;
                }
            });

            context.WhenUpdate(dt =>
            {
                // When disabled nothing refreshes, so the last values persist, including any down
                // or up flag set on the last enabled frame.
                if (!context.GetInputEnabled().Value) return;

                // Axis names come from the map; both the GetAxis value and the unfiltered
                // GetAxisRaw value are published.
                mouseAxis.Value = new Vector2(Input.GetAxis(mouseInputMap.MouseX), Input.GetAxis(mouseInputMap.MouseY));
                mouseAxisRaw.Value = new Vector2(Input.GetAxisRaw(mouseInputMap.MouseX), Input.GetAxisRaw(mouseInputMap.MouseY));

                // Screen pixels with origin at the bottom-left; the z of Input.mousePosition is
                // dropped when it is assigned to a Vector2.
                mousePosition.Value = Input.mousePosition;
                
                mouseScrollWheel.Value = Input.GetAxis(mouseInputMap.MouseScrollWheel) * (mouseScrollWheelInvert.Value ? -1 : 1);
                
                //update primary
                primaryButtonPress.Value = Input.GetMouseButton(mouseInputMap.MousePrimaryButton);
                // Down and up flags are true only on the frame of the transition. The matching
                // event fires after the flag is written, so a handler that reads the flag sees
                // true.
                primaryButtonPressDown.Value = Input.GetMouseButtonDown(mouseInputMap.MousePrimaryButton);
                if (primaryButtonPressDown.Value) context.GetInputMousePrimaryButtonDownEvent().Invoke();
                primaryButtonPressUp.Value = Input.GetMouseButtonUp(mouseInputMap.MousePrimaryButton);
                if (primaryButtonPressUp.Value) context.GetInputMousePrimaryButtonUpEvent().Invoke();
                //update secondary
                secondaryButtonPress.Value = Input.GetMouseButton(mouseInputMap.MouseSecondaryButton);
                secondaryButtonPressDown.Value = Input.GetMouseButtonDown(mouseInputMap.MouseSecondaryButton);
                if(secondaryButtonPressDown.Value) context.GetInputMouseSecondaryButtonDownEvent().Invoke();
                secondaryButtonPressUp.Value = Input.GetMouseButtonUp(mouseInputMap.MouseSecondaryButton);
                if(secondaryButtonPressUp.Value) context.GetInputMouseSecondaryButtonUpEvent().Invoke();
                //update middle
                middleButtonPress.Value = Input.GetMouseButton(mouseInputMap.MouseMiddleButton);
                middleButtonPressDown.Value = Input.GetMouseButtonDown(mouseInputMap.MouseMiddleButton);
                if(middleButtonPressDown.Value) context.GetInputMouseMiddleButtonDownEvent().Invoke();
                middleButtonPressUp.Value = Input.GetMouseButtonUp(mouseInputMap.MouseMiddleButton);
                if(middleButtonPressUp.Value) context.GetInputMouseMiddleButtonUpEvent().Invoke();

                // Only presses switch the device; movement, scroll and releases do not.
                if (middleButtonPressDown.Value || primaryButtonPressDown.Value || secondaryButtonPressDown.Value)
                {
                    CheckAutoDeviceDetect();
                }
                
                // Runs after mousePosition is refreshed, because the ray is built from it.
                UpdateMouseWorld();
            });

            
        }

        /// <summary>
        /// Casts from the camera through the cursor, up to rayCastMaxDistance and against
        /// rayCastLayerMask only.
        /// </summary>
        private void UpdateMouseWorld()
        {
            if (!_camera) return;

            var ray = _camera.ScreenPointToRay(mousePosition.Value);

            // _hit is reset every frame, but position, normal and hit info are written only on a
            // hit, so after a miss they still hold the last hit.
            _hit.Value = false;
            if (Physics.Raycast(ray,out var hit,rayCastMaxDistance,rayCastLayerMask))
            {
                _hit.Value = true;
                _hitInfo.Value = hit;
                mouseWorldPosition.Value = hit.point;
                mouseWorldNormal.Value = hit.normal;
            }

            // Draws at the current world position and normal, which after a miss are still those
            // of the previous hit.
            if (debugData.isDebugging)
            {
                AtCoDebugDrawHelper.DrawCrossNormal(
                    mouseWorldPosition.Value,
                    mouseWorldNormal.Value, 
                    1,
                    debugData.debugColor,
                    debugData.debugDuration);
            }
        }

        /// <summary>
        /// Skips when auto-detect is off or keyboard and mouse is already active, so the variable
        /// is written only on an actual switch.
        /// </summary>
        private void CheckAutoDeviceDetect()
        {
            if (!_inputAutoDeviceDetect.Value) return;
            if (_inputActiveDevice.Value == AtCoInputContextDeviceEnum.KeyboardMouse) return;
            _inputActiveDevice.Value = AtCoInputContextDeviceEnum.KeyboardMouse;
        }
    }
}
