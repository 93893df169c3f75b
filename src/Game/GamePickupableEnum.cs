/*
 * Lists the kinds of pickup items, with None as the first value.
 */
namespace Game
{
    public enum GamePickupableEnum
    {
        None,
        Shield,
        Health,
        Bomb,
        Bullet,
        LevelKey
    }
}
