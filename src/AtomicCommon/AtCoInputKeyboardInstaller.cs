/*
 * Turns legacy Input Manager keyboard polling into reactive values and events on an input context.
 * Install caches the context's active-device and auto-detect variables, registers each event and
 * variable with the context, then subscribes a per-frame update. Each frame, while input is
 * enabled, key-down checks fire one-shot events and held-key state is rewritten into the direction
 * and press variables. Each key-down that fires an event also calls CheckAutoDeviceDetect, which
 * can switch the active device to keyboard and mouse.
 */
using Atomic.Contexts;
using Atomic.Elements;
using UnityEngine;
using UnityEngine.InputSystem;

namespace AtomicCommon
{
    [System.Serializable]
    public class AtCoInputKeyboardInstaller : IContextInstaller<IAtCoInputContext>
    {
        [SerializeField]
        private ReactiveVariable<Vector2> leftDirection = new ReactiveVariable<Vector2>();

        [SerializeField]
        private ReactiveVariable<Vector2> rightDirection = new ReactiveVariable<Vector2>();

        [SerializeField]
        private ReactiveVariable<bool> sprintPress        = new ReactiveVariable<bool>();

        [SerializeField]
        private ReactiveVariable<bool> walkPress          = new ReactiveVariable<bool>();

        [SerializeField]
        private ReactiveVariable<int> swimmingUpDownDirection = new ReactiveVariable<int>();

        [SerializeField]
        private ReactiveVariable<int> noClipUpDownDirection = new ReactiveVariable<int>();

        [SerializeField]
        private ReactiveVariable<int> ladderUpDownDirection = new ReactiveVariable<int>();

        [SerializeField]
        private AtCoLeftKeyboardDirectionMap leftKeyboardDirectionMap;
        [SerializeField]
        private AtCoRightKeyboardDirectionMap rightKeyboardDirectionMap;
        [SerializeField]
        private AtCoKeyboardMap keyboardMap;
        
        /// <summary>
        /// Fetched in Install and read by CheckAutoDeviceDetect, so Install must run before any
        /// update.
        /// </summary>
        private IReactiveVariable<bool> _inputAutoDeviceDetect;
        private IReactiveVariable<AtCoInputContextDeviceEnum> _inputActiveDevice;

        /// <summary>
        /// These events are created here and handed to the context; this class only invokes them,
        /// and listeners subscribe through the context.
        /// </summary>
        private BaseEvent              _jumpEvent                    = new BaseEvent();
        private BaseEvent              _weaponPrimaryVariantEvent    = new BaseEvent();
        private BaseEvent              _weaponSecondaryVariantEvent  = new BaseEvent();
        private BaseEvent<int>          _weaponChangeEvent            = new BaseEvent<int>();
        private BaseEvent              _weaponChangePrevEvent        = new BaseEvent();
        private BaseEvent              _weaponChangeNextEvent        = new BaseEvent();
        private BaseEvent              _crouchEvent                  = new BaseEvent();
        private BaseEvent              _noClipEvent                  = new BaseEvent();
        private BaseEvent              _pauseEvent                   = new BaseEvent();
        private BaseEvent              _interactEvent                = new BaseEvent();
        private BaseEvent              _changeCharacterModelEvent                = new BaseEvent();

        public void Install(IAtCoInputContext context)
        {
            // Captured before the update hook is registered, so CheckAutoDeviceDetect cannot run
            // before these are set.
            _inputActiveDevice = context.GetInputActiveDevice();
            _inputAutoDeviceDetect = context.GetInputAutoDeviceDetect();

            context.AddInputKeyboardPauseEvent(_pauseEvent);
            context.AddInputKeyboardJumpEvent(_jumpEvent);
            context.AddInputKeyboardCrouchEvent(_crouchEvent);
            context.AddInputKeyboardNoClipEvent(_noClipEvent);
            context.AddInputKeyboardInteractEvent(_interactEvent);
            context.AddInputKeyboardChangeCharacterModelEvent(_changeCharacterModelEvent);
            context.AddInputKeyboardWeaponPrimaryVariantEvent(_weaponPrimaryVariantEvent);
            context.AddInputKeyboardWeaponSecondaryVariantEvent(_weaponSecondaryVariantEvent);
            context.AddInputKeyboardWeaponChangeEvent(_weaponChangeEvent);
            context.AddInputKeyboardWeaponChangePrevEvent(_weaponChangePrevEvent);
            context.AddInputKeyboardWeaponChangeNextEvent(_weaponChangeNextEvent);
            
            context.AddInputKeyboardLeftDirection(leftDirection);
            context.AddInputKeyboardRightDirection(rightDirection);
            context.AddInputKeyboardSprintPress(sprintPress);
            context.AddInputKeyboardWalkPress(walkPress);
            context.AddInputKeyboardSwimmingUpDownDirection(swimmingUpDownDirection);
            context.AddInputKeyboardNoClipUpDownDirection(noClipUpDownDirection);
            context.AddInputKeyboardLadderUpDownDirection(ladderUpDownDirection);
            
            // Runs on each context update, and dt is not used. The enabled check skips both events
            // and variable refresh, so while input is disabled the variables keep their last
            // values instead of returning to zero.
            context.WhenUpdate(dt =>
            {
                if (!context.GetInputEnabled().Value) return;
                
                if (Input.GetKeyDown(keyboardMap.Pause))
                {
                    context.GetInputKeyboardPauseEvent().Invoke();
                    CheckAutoDeviceDetect();
                }

                // Each key-down branch is independent, so several events can fire in one frame
                // when several keys go down together.
                if (Input.GetKeyDown(keyboardMap.Jump))
                {
                    _jumpEvent.Invoke();
                    CheckAutoDeviceDetect();
                }

                if (Input.GetKeyDown(keyboardMap.Crouch))
                {
                    _crouchEvent.Invoke();
                    CheckAutoDeviceDetect();
                }

                if (Input.GetKeyDown(keyboardMap.NoClip))
                {
                    _noClipEvent.Invoke();
                    CheckAutoDeviceDetect();
                }

                if (Input.GetKeyDown(keyboardMap.Interact))
                {
                    _interactEvent.Invoke();
                    CheckAutoDeviceDetect();
                }

                if (Input.GetKeyDown(keyboardMap.ChangeCharacterModel))
                {
                    _changeCharacterModelEvent.Invoke();
                    CheckAutoDeviceDetect();
                }

                if (Input.GetKeyDown(keyboardMap.WeaponPrimaryVariant))
                {
                    _weaponPrimaryVariantEvent.Invoke();
                    CheckAutoDeviceDetect();
                }

                if (Input.GetKeyDown(keyboardMap.WeaponSecondaryVariant))
                {
                    _weaponSecondaryVariantEvent.Invoke();
                    CheckAutoDeviceDetect();
                }

                // Checks Keypad0 through Keypad9 by offset from Keypad0 and passes the digit as
                // the argument; for example Keypad3 is KeyCode.Keypad0 + 3 and fires
                // _weaponChangeEvent with 3.
                for (int x = 0; x <= 9; x++)
                {
                    if (Input.GetKeyDown(KeyCode.Keypad0 + x))
                    {
                        _weaponChangeEvent.Invoke(x);
                        CheckAutoDeviceDetect();
                    }

                    
                }

                // Left Shift plus the weapon-change key selects previous, otherwise next; the
                // else-if makes one press fire only one of the two.
                if (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(keyboardMap.WeaponChange))
                {
                    _weaponChangePrevEvent.Invoke();
                    CheckAutoDeviceDetect();
                }
                else if(Input.GetKeyDown(keyboardMap.WeaponChange))
                {
                    _weaponChangeNextEvent.Invoke();
                    CheckAutoDeviceDetect();
                }
                
                // Continuous state is written on every enabled frame, whether or not a key
                // changed.
                leftDirection.Value = GetLeftDirection();
                // Ladder climbing reuses the left vertical axis: up gives 1, down -1, neither 0;
                // the cast is exact because y is only ever -1, 0 or 1.
                ladderUpDownDirection.Value    = (int)leftDirection.Value.y;
                rightDirection.Value = GetRightDirection();
                sprintPress.Value   = Input.GetKey(keyboardMap.Sprint);
                walkPress.Value     = Input.GetKey(keyboardMap.Walk);
                // Up wins when both keys are held, so up and down together gives 1, not 0; the
                // no-clip line below follows the same rule.
                swimmingUpDownDirection.Value = Input.GetKey(keyboardMap.SwimmingUp) ? 1 : Input.GetKey(keyboardMap.SwimmingDown) ? -1 : 0;
                noClipUpDownDirection.Value   = Input.GetKey(keyboardMap.NoClipUp) ? 1 : Input.GetKey(keyboardMap.NoClipDown) ? -1 : 0;
            });
        }

        /// <summary>
        /// Up takes priority over down and left over right, so opposite keys never cancel. The
        /// result is not normalized: up plus right gives (1, 1), with length about 1.41.
        /// </summary>
        public Vector2 GetLeftDirection()
        {
            var direction = Vector2.zero;
            
            if (Input.GetKey(leftKeyboardDirectionMap.KeyUp))
            {
                direction.y = 1;
            }
            else if (Input.GetKey(leftKeyboardDirectionMap.KeyDown))
            {
                direction.y = -1;
            }
            
            if (Input.GetKey(leftKeyboardDirectionMap.KeyLeft))
            {
                direction.x = -1;
            }
            else if (Input.GetKey(leftKeyboardDirectionMap.KeyRight))
            {
                direction.x = 1;
            }

            return direction;
        }
        
        /// <summary>
        /// Same priority rules as GetLeftDirection, read from the right-hand key map.
        /// </summary>
        public Vector2 GetRightDirection()
        {
            var direction = Vector2.zero;
            
            if (Input.GetKey(rightKeyboardDirectionMap.KeyUp))
            {
                direction.y = 1;
            }
            else if (Input.GetKey(rightKeyboardDirectionMap.KeyDown))
            {
                direction.y = -1;
            }
            
            if (Input.GetKey(rightKeyboardDirectionMap.KeyLeft))
            {
                direction.x = -1;
            }
            else if (Input.GetKey(rightKeyboardDirectionMap.KeyRight))
            {
                direction.x = 1;
            }

            return direction;
        }
        
        /// <summary>
        /// Writes only when auto-detect is on and another device is active, so an equal value is
        /// never reassigned.
        /// </summary>
        private void CheckAutoDeviceDetect()
        {
            if (!_inputAutoDeviceDetect.Value) return;
            if (_inputActiveDevice.Value == AtCoInputContextDeviceEnum.KeyboardMouse) return;
            _inputActiveDevice.Value = AtCoInputContextDeviceEnum.KeyboardMouse;
        }
    }
}
