/*
 * Builds one fixed set of 22 named gamepad InputActions and switches them on or off as a group.
 * GamePadActions creates every action in its property initializers. Its constructor then gathers
 * them into one array, which Enable and Disable walk in the same way whatever the action. Each
 * action is created from a name only, so it has no bindings of its own and gets input only from
 * bindings or state added from outside. The wrapper owns a single GamePadActions for its whole
 * life and leaves it disabled until GamePadActionMap.Enable is called.
 */
using System;
using UnityEngine.InputSystem;

namespace AtomicCommon
{
    /// <summary>
    /// Gamepad action wrapper (in Unity generated from an input actions asset). Each action is
    /// named after its property, so the host can find and drive it.
    /// </summary>
    public sealed class AtCoNewInputSystem : IDisposable
    {
        /// <summary>
        /// Created once with the wrapper and never replaced, so callers keep the same action
        /// objects throughout. New InputActions start disabled.
        /// </summary>
        public GamePadActions GamePadActionMap { get; } = new GamePadActions();

        /// <summary>
        /// Only disables the actions and releases nothing, so GamePadActionMap.Enable can turn them
        /// back on afterwards. A second call is harmless, since disabling a disabled action does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            GamePadActionMap.Disable();
        }

        /// <summary>
        /// The gamepad action map: sticks as values, buttons and pads as presses.
        /// </summary>
        public sealed class GamePadActions
        {
            /// <summary>
            /// Property initializers run before the constructor body, so all 22 actions already
            /// exist when _actions is built. Each name string repeats its property name.
            /// </summary>
            public InputAction LeftStickDirectionAction { get; } = new InputAction("LeftStickDirectionAction");
            public InputAction LeftStickAxisXAction { get; } = new InputAction("LeftStickAxisXAction");
            public InputAction LeftStickAxisYAction { get; } = new InputAction("LeftStickAxisYAction");
            public InputAction LeftPadUpPressAction { get; } = new InputAction("LeftPadUpPressAction");
            public InputAction LeftPadDownPressAction { get; } = new InputAction("LeftPadDownPressAction");
            public InputAction LeftPadLeftPressAction { get; } = new InputAction("LeftPadLeftPressAction");
            public InputAction LeftPadRightPressAction { get; } = new InputAction("LeftPadRightPressAction");
            public InputAction LeftTriggerPressAction { get; } = new InputAction("LeftTriggerPressAction");
            public InputAction LeftBumperPressAction { get; } = new InputAction("LeftBumperPressAction");
            public InputAction LeftStickPressAction { get; } = new InputAction("LeftStickPressAction");
            public InputAction SelectPressAction { get; } = new InputAction("SelectPressAction");
            public InputAction StartPressAction { get; } = new InputAction("StartPressAction");
            public InputAction RightStickDirectionAction { get; } = new InputAction("RightStickDirectionAction");
            public InputAction RightStickAxisXAction { get; } = new InputAction("RightStickAxisXAction");
            public InputAction RightStickAxisYAction { get; } = new InputAction("RightStickAxisYAction");
            public InputAction RightStickPressAction { get; } = new InputAction("RightStickPressAction");
            public InputAction RightPadUpPressAction { get; } = new InputAction("RightPadUpPressAction");
            public InputAction RightPadDownPressAction { get; } = new InputAction("RightPadDownPressAction");
            public InputAction RightPadLeftPressAction { get; } = new InputAction("RightPadLeftPressAction");
            public InputAction RightPadRightPressAction { get; } = new InputAction("RightPadRightPressAction");
            public InputAction RightTriggerPressAction { get; } = new InputAction("RightTriggerPressAction");
            public InputAction RightBumperPressAction { get; } = new InputAction("RightBumperPressAction");

            /// <summary>
            /// Holds the actions in the same order as the properties. An action added as a property
            /// but left out of this array is never enabled or disabled by this class.
            /// </summary>
            private readonly InputAction[] _actions;

            public GamePadActions()
            {
                _actions = new[]
                {
                    LeftStickDirectionAction,
                    LeftStickAxisXAction,
                    LeftStickAxisYAction,
                    LeftPadUpPressAction,
                    LeftPadDownPressAction,
                    LeftPadLeftPressAction,
                    LeftPadRightPressAction,
                    LeftTriggerPressAction,
                    LeftBumperPressAction,
                    LeftStickPressAction,
                    SelectPressAction,
                    StartPressAction,
                    RightStickDirectionAction,
                    RightStickAxisXAction,
                    RightStickAxisYAction,
                    RightStickPressAction,
                    RightPadUpPressAction,
                    RightPadDownPressAction,
                    RightPadLeftPressAction,
                    RightPadRightPressAction,
                    RightTriggerPressAction,
                    RightBumperPressAction
                };
            }

            /// <summary>
            /// Enables each action in array order, and Disable mirrors it. Neither method tracks
            /// whether the map is already on, so repeated calls just repeat the per-action calls.
            /// </summary>
            public void Enable()
            {
                foreach (var action in _actions)
                {
                    action.Enable();
                }
            }

            public void Disable()
            {
                foreach (var action in _actions)
                {
                    action.Disable();
                }
            }
        }
    }
}
