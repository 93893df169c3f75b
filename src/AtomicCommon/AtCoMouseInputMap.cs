/*
 * Holds mouse button indices and axis names for the old input system as a ScriptableObject asset.
 */
using UnityEngine;

namespace AtomicCommon
{
  [CreateAssetMenu(fileName = "AtCoMouseInputMap", menuName = "AtCo/Old Input System/AtCoMouseInputMap")]
  public class AtCoMouseInputMap : ScriptableObject
  {
    /// <summary>
    /// This has no initializer, so it defaults to 0, the primary button. Axis names must match axes
    /// defined in Unity's Input Manager.
    /// </summary>
    [field : SerializeField]
    public int MousePrimaryButton { get; private set; }
    [field : SerializeField]
    public int MouseSecondaryButton { get; private set; } = 1;
    [field : SerializeField]
    public int MouseMiddleButton { get; private set; } = 2;
    [field : SerializeField]
    public string MouseX { get; private set; } = "Mouse X";
    [field : SerializeField]
    public string MouseY { get; private set; } = "Mouse Y";
    [field : SerializeField]
    public string MouseScrollWheel { get; private set; } = "Mouse ScrollWheel";
  }
}
