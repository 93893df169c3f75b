/*
 * Two collectible states: moving straight to a target, or moving along a parabola.
 */
namespace AtomicCommon
{
    public enum AtCoCollectibleState
    {
        MoveableToTarget,
        MoveableAsParabola
    }
}
