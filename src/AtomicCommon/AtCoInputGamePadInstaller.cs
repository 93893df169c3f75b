/*
 * Registers the gamepad entries of an input context: serialized reactive variables hold held-down
 * state for sticks, pads, triggers and bumpers, and new event objects carry one-shot presses.
 * Install only adds these entries and reads no hardware, so other code, such as the new input
 * system installer, must write the variables every frame and invoke the events. Because the
 * variables are serialized fields, their starting values can be set in the inspector.
 */
using UnityEngine;
using Atomic.Elements;
using Atomic.Contexts;

namespace AtomicCommon
{
  [System.Serializable]
  public class AtCoInputGamePadInstaller: IContextInstaller<IAtCoInputContext>
  {
    [SerializeField]
    private ReactiveVariable<Vector2> leftStickDirection = new ReactiveVariable<Vector2>();
    [SerializeField]
    private ReactiveVariable<Vector2> leftStickAxis = new ReactiveVariable<Vector2>();
    [SerializeField]
    private ReactiveVariable<Vector2> leftPadPress = new ReactiveVariable<Vector2>();
    [SerializeField]
    private ReactiveVariable<bool> leftTriggerPress = new ReactiveVariable<bool>();
    [SerializeField]
    private ReactiveVariable<bool> leftBumperPress = new ReactiveVariable<bool>();

    [SerializeField]
    private ReactiveVariable<Vector2> rightStickDirection = new ReactiveVariable<Vector2>();
    [SerializeField]
    private ReactiveVariable<Vector2> rightStickAxis = new ReactiveVariable<Vector2>();
    [SerializeField]
    private ReactiveVariable<bool> rightTriggerPress = new ReactiveVariable<bool>();
    [SerializeField]
    private ReactiveVariable<bool> rightBumperPress = new ReactiveVariable<bool>();
    [SerializeField]
    private ReactiveVariable<bool> rightPadUpPress = new ReactiveVariable<bool>();
    [SerializeField]
    private ReactiveVariable<bool> rightPadDownPress = new ReactiveVariable<bool>();
    [SerializeField]
    private ReactiveVariable<bool> rightPadLeftPress = new ReactiveVariable<bool>();
    [SerializeField]
    private ReactiveVariable<bool> rightPadRightPress = new ReactiveVariable<bool>();
    
    /// <summary>
    /// Each call creates new event objects, so installing twice into different contexts gives each
    /// context its own events but shares the serialized variables.
    /// </summary>
    public void Install(IAtCoInputContext context)
    {
      AtCoInputContextAPI.AddInputGamePadLeftStickDirection(context, leftStickDirection);
      AtCoInputContextAPI.AddInputGamePadLeftStickAxis(context, leftStickAxis);
      // Events have no backing field here, so after Install they can only be reached through the
      // context.
      AtCoInputContextAPI.AddInputGamePadLeftStickPressEvent(context, new BaseEvent());
      // Unlike the other events, the left pad event carries a direction vector, so one event
      // covers all four pad directions.
      AtCoInputContextAPI.AddInputGamePadLeftPadPressEvent(context, new BaseEvent<Vector2>());
      AtCoInputContextAPI.AddInputGamePadLeftPadPress(context, leftPadPress);
      AtCoInputContextAPI.AddInputGamePadLeftTriggerPress(context, leftTriggerPress);
      AtCoInputContextAPI.AddInputGamePadLeftBumperPress(context, leftBumperPress);
      AtCoInputContextAPI.AddInputGamePadSelectPressEvent(context, new BaseEvent());
      AtCoInputContextAPI.AddInputGamePadStartPressEvent(context, new BaseEvent());
      AtCoInputContextAPI.AddInputGamePadRightStickDirection(context, rightStickDirection);
      AtCoInputContextAPI.AddInputGamePadRightStickAxis(context, rightStickAxis);
      AtCoInputContextAPI.AddInputGamePadRightStickPressEvent(context, new BaseEvent());
      AtCoInputContextAPI.AddInputGamePadRightPadUpPressEvent(context, new BaseEvent());
      AtCoInputContextAPI.AddInputGamePadRightPadUpPress(context, rightPadUpPress);
      AtCoInputContextAPI.AddInputGamePadRightPadDownPressEvent(context, new BaseEvent());
      AtCoInputContextAPI.AddInputGamePadRightPadDownPress(context, rightPadDownPress);
      AtCoInputContextAPI.AddInputGamePadRightPadLeftPressEvent(context, new BaseEvent());
      AtCoInputContextAPI.AddInputGamePadRightPadLeftPress(context, rightPadLeftPress);
      AtCoInputContextAPI.AddInputGamePadRightPadRightPressEvent(context, new BaseEvent());
      AtCoInputContextAPI.AddInputGamePadRightPadRightPress(context, rightPadRightPress);
      AtCoInputContextAPI.AddInputGamePadRightTriggerPress(context, rightTriggerPress);
      AtCoInputContextAPI.AddInputGamePadRightBumperPress(context, rightBumperPress);
    }
  }
}
