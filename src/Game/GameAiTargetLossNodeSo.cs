/*
 * Holds an AI entity in a short checking phase after it loses its target. For checkingTime seconds
 * it scans by hearing and field of view. It switches the blackboard state to stateOnTargetFound on
 * a hit, and to stateOnTargetLossConfirmed once the countdown expires.
 */
using AtomicCommon;
using Modules.BehaviourTree;
using UnityEngine;
using YusamCommon;

namespace Game
{
    [CreateAssetMenuAttribute(fileName = "GameAiTargetLossNodeSo", menuName = "Game/Ai/GameAiTargetLossNodeSo")]
    public class GameAiTargetLossNodeSo : AtCoEntityNodeSo
    {
        public GameAiStateCharacter stateOnTargetFound;
        public GameAiStateCharacter stateOnTargetLossConfirmed;

        public float checkingTime = 1.0f;

        private readonly YuCoCountDown _countDown = new(0);

        public override void Init(Atomic.Entities.IEntity entity)
        {
            base.Init(entity);
            _countDown.Reset(checkingTime);
        }

        protected override void DoEnable()
        {
            _countDown.Reset();
            GameAiBlackboardUseCase.SetFieldOfViewDetect(entityOwner);
        }

        protected override BehaviourResult DoUpdate(float deltaTime)
        {
            if (Time.timeScale < 1)
            {
                return BehaviourResult.Failure;
            }
            
            // While time is slowed or either move or rotate is blocked, the countdown is not
            // ticked, so the checking period pauses rather than runs down.
            if (!AtCoEntityAPI.GetMoveCondition(entityOwner).Invoke() ||
                !AtCoEntityAPI.GetRotateCondition(entityOwner).Invoke())
            {
                return BehaviourResult.Failure;
            }

            _countDown.Tick(deltaTime);

            // Field of view is tried only when step hearing detects nothing.
            if (!GameAiBlackboardUseCase.DetectTargetByPlayerStepHear(entityOwner))
            {
                GameAiBlackboardUseCase.DetectTargetByFieldOfView(entityOwner);
            }

            // Detection is checked before expiry, so a target found on the very tick the countdown
            // runs out still wins.
            if (GameAiBlackboardUseCase.HasTarget(entityOwner))
            {
                GameAiBlackboardUseCase.Bb(entityOwner).currentState.Value = stateOnTargetFound;
                return BehaviourResult.Success;
            }

            if (_countDown.IsExpired())
            {
                GameAiBlackboardUseCase.Bb(entityOwner).currentState.Value = stateOnTargetLossConfirmed;
                return BehaviourResult.Success;
            }

            return BehaviourResult.Failure;
        }
    }
}
