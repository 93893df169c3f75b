/*
 * Lists the three weapon kinds: melee, shoot and bomb.
 */
namespace Game
{
    public enum GameWeaponEnum
    {
        Melee,
        Shoot,
        Bomb
    }
}
