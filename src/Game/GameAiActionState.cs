/*
 * Lists the two AI action states: no action or patrol.
 */
namespace Game
{
    public enum GameAiActionState
    {
        NoneAction,
        PatrolAction
    }
}
