/*
 * Lists game sound kinds, plus a one-value enum of sound manager kinds.
 */
namespace Game
{
    public enum GameSoundEnum
    {
        None,
        Witch,
        Pumpkin,
        Goblin,
        Bomb,
        Bullet,
        Pickup
    }

    public enum GameSoundManagerEnum
    {
        Default
    }
}
