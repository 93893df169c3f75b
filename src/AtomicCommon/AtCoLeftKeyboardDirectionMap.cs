/*
 * Holds the four keys that form the left-hand keyboard direction set, WASD by default, as a
 * ScriptableObject asset that can be created from the editor menu.
 */
using UnityEngine;

namespace AtomicCommon
{
  [CreateAssetMenu(fileName = "AtCoLeftKeyboardDirectionMap", menuName = "AtCo/Old Input System/AtCoLeftKeyboardDirectionMap")]
  public class AtCoLeftKeyboardDirectionMap : ScriptableObject
  {
    [field : SerializeField]
    public KeyCode KeyUp { get; private set; } = KeyCode.W;
    [field : SerializeField]
    public KeyCode KeyDown { get; private set; } = KeyCode.S;
    [field : SerializeField]
    public KeyCode KeyLeft { get; private set; } = KeyCode.A;
    [field : SerializeField]
    public KeyCode KeyRight { get; private set; } = KeyCode.D;
  }
}
