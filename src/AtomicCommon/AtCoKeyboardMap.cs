/*
 * Holds the keyboard bindings for game actions as a ScriptableObject asset for the old input
 * system, with defaults that can be changed per asset in the inspector.
 */
using UnityEngine;

namespace AtomicCommon
{
  [CreateAssetMenu(fileName = "AtCoKeyboardMap", menuName = "AtCo/Old Input System/AtCoKeyboardMap")]
  public class AtCoKeyboardMap : ScriptableObject
  {
    [field : SerializeField]
    public KeyCode Pause { get; private set; } = KeyCode.Escape;
    [field : SerializeField]
    public KeyCode Jump { get; private set; }  = KeyCode.Space;
    [field : SerializeField]
    public KeyCode Sprint { get; private set; } = KeyCode.LeftShift;
    [field : SerializeField]
    public KeyCode Walk { get; private set; } = KeyCode.LeftControl;
    [field : SerializeField]
    public KeyCode Crouch { get; private set; } = KeyCode.C;
    [field : SerializeField]
    public KeyCode Interact { get; private set; } = KeyCode.E;
    [field : SerializeField]
    public KeyCode NoClip { get; private set; } = KeyCode.T;
    /// <summary>
    /// SwimmingUp and NoClipUp share Q, and SwimmingDown and NoClipDown share Z. Jump and
    /// WeaponSecondaryVariant share Space. Nothing in this asset checks for duplicate bindings.
    /// </summary>
    [field : SerializeField]
    public KeyCode SwimmingUp { get; private set; } = KeyCode.Q;
    [field : SerializeField]
    public KeyCode SwimmingDown { get; private set; } = KeyCode.Z;
    [field : SerializeField]
    public KeyCode NoClipUp { get; private set; } = KeyCode.Q;
    [field : SerializeField]
    public KeyCode NoClipDown { get; private set; } = KeyCode.Z;
    [field : SerializeField]
    public KeyCode ChangeCharacterModel { get; private set; } = KeyCode.M;
    [field : SerializeField]
    public KeyCode WeaponPrimaryVariant { get; private set; }  = KeyCode.F;
    [field : SerializeField]
    public KeyCode WeaponSecondaryVariant { get; private set; } = KeyCode.Space;
    [field : SerializeField]
    public KeyCode WeaponChange { get; private set; } = KeyCode.Tab;
  }
}
