using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    /// <summary>
    /// Holds one public float constant and no other members.
    /// </summary>
    public static class AtCoStickManHelper
    {
        public const float DEFAULT_MOVE_ANIMATION_SPEED = 3.073f;
    }
}
