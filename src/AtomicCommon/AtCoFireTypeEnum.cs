/*
 * Three ways of firing: two projectile paths and one raycast.
 */
namespace AtomicCommon
{
    public enum AtCoFireTypeEnum
    {
        ProjectileLine,
        ProjectileBallistic,
        RayCast
    }
}
