/*
 * Lists character AI states, from patrol through target check and attack to the steps after losing
 * the target.
 */
namespace Game
{
    public enum GameAiStateCharacter
    {
        None,
        Patrol,
        TargetCheck,
        TargetAttack,
        TargetLoss,
        TargetLossMoveToLastPoint,
        TargetLossLookAround,
        TargetLossReturnPatrol
    }
}
