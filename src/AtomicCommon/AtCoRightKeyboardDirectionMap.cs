/*
 * Holds the four keys of the right-hand keyboard direction set as a ScriptableObject asset. The
 * arrow keys are the defaults, which can be changed per asset in the inspector.
 */
using UnityEngine;

namespace AtomicCommon
{
  [CreateAssetMenu(fileName = "AtCoRightKeyboardDirectionMap", menuName = "AtCo/Old Input System/AtCoRightKeyboardDirectionMap")]
  public class AtCoRightKeyboardDirectionMap : ScriptableObject
  {
    [field : SerializeField]
    public KeyCode KeyUp { get; private set; } = KeyCode.UpArrow;
    [field : SerializeField]
    public KeyCode KeyDown { get; private set; } = KeyCode.DownArrow;
    [field : SerializeField]
    public KeyCode KeyLeft { get; private set; } = KeyCode.LeftArrow;
    [field : SerializeField]
    public KeyCode KeyRight { get; private set; } = KeyCode.RightArrow;
  }
}
