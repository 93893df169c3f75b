/*
 * Blocks movement during a weapon animator state. Entering appends this behaviour's own
 * constant-false reactive to the entity's move condition, and exiting removes that same instance,
 * so each behaviour pairs its own append and remove.
 */
using Atomic.Elements;
using AtomicCommon;
using UnityEngine;

namespace Game
{
    public class GameWeaponStateMachineBehaviour : AtCoAbstractSceneEntityProxyStateMachineBehaviour
    {
        private readonly ReactiveBool _enabledFalse = new(false);

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);
            entityOwner?.GetMoveCondition().Append(_enabledFalse);
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateExit(animator, stateInfo, layerIndex);
            entityOwner?.GetMoveCondition().Remove(_enabledFalse);
        }
    }
}
