/*
 * Lists AI role states: unknown, or patrolling while moving or while staying.
 */
namespace Game
{
    public enum GameAiRoleState
    {
        UnknownRole,
        PatrolMovingRole,
        PatrolStayingRole
    }
}
