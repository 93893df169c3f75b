/*
 * Builds the AI behaviour tree for one entity as a selector over two sequences. Each sequence
 * opens with a condition that rereads the blackboard's role and action state whenever it is
 * evaluated, then runs a patrol leaf that either walks waypoints or stays and sweeps its view. The
 * lambdas capture the blackboard object and both leaves receive it, so writing its fields later
 * switches branches without rebuilding the tree.
 */
using System.Collections.Generic;
using Atomic.Entities;
using YusamCommon;

namespace Game
{
    public static class GameAIBehaviourTree
    {
        public static IYuCoBehaviourTreeNode CreateBehaviourTree(IEntity entity, GameAiBlackboard blackboard, GameAiBlackboardConfigSo blackboardConfigSo)
        {
            // Set default type of state
            if (blackboard.actionState == GameAiStateCharacter.None)
            {
                // Both branch conditions require Patrol, so without this default a new blackboard
                // would match neither branch.
                blackboard.actionState = GameAiStateCharacter.Patrol;
            }

            List<IYuCoBehaviourTreeNode> patrolMovingNodes = new()
            {
                new YuCoBehaviourTreeNodeCondition(() =>
                    blackboard.roleState == GameAiRoleState.PatrolMovingRole &&
                    blackboard.actionState == GameAiStateCharacter.Patrol),
                new GameAiPatrolPointsNode(entity, blackboard, blackboardConfigSo),
            };
            List<IYuCoBehaviourTreeNode> patrolStayingNodes = new()
            {
                new YuCoBehaviourTreeNodeCondition(() =>
                    blackboard.roleState == GameAiRoleState.PatrolStayingRole && 
                    blackboard.actionState == GameAiStateCharacter.Patrol),
                new GameAiPatrolStayNode(entity, blackboard, blackboardConfigSo)
            };

            // Combined root node
            List<IYuCoBehaviourTreeNode> rootNodes = new()
            {
                new YuCoBehaviourTreeNodeSequence(patrolMovingNodes.ToArray()),
                new YuCoBehaviourTreeNodeSequence(patrolStayingNodes.ToArray())
            };
            return new YuCoBehaviourTreeNodeAborter(
                new YuCoBehaviourTreeNodeSelector(rootNodes.ToArray()), () => false, 
                () =>
                {
                    UnityEngine.Debug.Log("OnAbort");
                });
        }
    }
}
