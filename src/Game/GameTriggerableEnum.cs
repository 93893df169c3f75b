/*
 * Lists triggerable kinds: level key, button, level finished, or none.
 */
namespace Game
{
    public enum GameTriggerableEnum
    {
        None,
        LevelKey,
        Button,
        LevelFinished
    }
}
