/*
 * Lists animation event kinds: melee damage, left and right foot steps, and shoot end.
 */
namespace Game
{
    public enum GameAnimEventEnum
    {
        MeleeDamage,
        LeftFoot,
        RightFoot,
        ShootEnd
    }
}
