/*
 * Animator state behaviour for death. Entering appends a constant-false reactive to the entity's
 * move condition, which the patrol nodes check before moving, and runs the before-death handler;
 * exiting removes that same instance and runs the after-death handler.
 */
using Atomic.Elements;
using AtomicCommon;
using UnityEngine;

namespace Game
{
    public class GameDeathStateMachineBehaviour : AtCoAbstractSceneEntityProxyStateMachineBehaviour
    {
        private readonly ReactiveBool _enabledFalse = new(false);

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);
            entityOwner?.GetMoveCondition().Append(_enabledFalse);
            AtCoHealthUseCase.HealthDeathBeforeHandlerInvoke(ref entityOwner);
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateExit(animator, stateInfo, layerIndex);
            entityOwner?.GetMoveCondition().Remove(_enabledFalse);
            AtCoHealthUseCase.HealthDeathAfterHandlerInvoke(ref entityOwner);
        }
    }
}
