/*
 * Drives an AI entity that has lost its target through a look-around. It turns the entity by each
 * angle in a list in turn and pauses between turns, checking hearing and field of view on every
 * tick. A found target sets the blackboard state to stateOnTargetFound, and finishing the sequence
 * sets stateOnTargetLossConfirmed. Init fixes the pause length and step count, and DoEnable
 * restarts them.
 */
using AtomicCommon;
using Modules.BehaviourTree;
using UnityEngine;
using YusamCommon;

namespace Game
{
    [CreateAssetMenu(fileName = "GameAiTargetLossLookAroundNodeSo", menuName = "Game/Ai/GameAiTargetLossLookAroundNodeSo")]
    public class GameAiTargetLossLookAroundNodeSo : AtCoEntityNodeSo
    {
        public GameAiStateCharacter stateOnTargetFound;
        public GameAiStateCharacter stateOnTargetLossConfirmed;

        /// <summary>
        /// Init reads only the length of this array, which sets the step count. Each entry is
        /// passed with rotateSpeed to the step rotator.
        /// </summary>
        public float[] lookAroundAngleUp = {180, 90, 180, -90};
        public float lookAroundTime = 1.0f;
        public float rotateSpeed = 180.0f;

        private readonly AtCoRotateStepAngle _rotateStepAngle = new();
        private readonly YuCoCountDown _wait = new(0);
        private readonly YuCoCounterUp _counterUp = new(0);

        public override void Init(Atomic.Entities.IEntity entity)
        {
            base.Init(entity);

            _wait.Reset(lookAroundTime);
            _counterUp.Reset(lookAroundAngleUp.Length);
        }

        protected override void DoEnable()
        {
            _wait.Reset();
            _counterUp.Reset();

            _rotateStepAngle.Reset();

            GameAiBlackboardUseCase.SetFieldOfViewDetect(entityOwner);
        }

        protected override BehaviourResult DoUpdate(float deltaTime)
        {
            // Every tick returns Failure until the target is found or the loss is confirmed, so
            // here the sequence simply does not advance.
            if (Time.timeScale < 1)
            {
                return BehaviourResult.Failure;
            }
            
            if (!AtCoEntityAPI.GetRotateCondition(entityOwner).Invoke())
            {
                return BehaviourResult.Failure;
            }

            if (!GameAiBlackboardUseCase.DetectTargetByPlayerStepHear(entityOwner))
            {
                GameAiBlackboardUseCase.DetectTargetByFieldOfView(entityOwner);
            }

            if (GameAiBlackboardUseCase.HasTarget(entityOwner))
            {
                GameAiBlackboardUseCase.Bb(entityOwner).currentState.Value = stateOnTargetFound;
                return BehaviourResult.Success;
            }

            _rotateStepAngle.Tick(deltaTime);
            _rotateStepAngle.TransformStep(AtCoEntityAPI.GetTransform(entityOwner));

            if (_rotateStepAngle.IsFinish())
            {
                _wait.Tick(deltaTime);

                if (_wait.IsExpired())
                {
                    _wait.Reset();

                    // Confirmation needs the counter to be expired and its value to be at max + 1.
                    // The Tick below reaches that value over later pause cycles.
                    if (_counterUp.IsExpired())
                    {
                        if (_counterUp.GetCurrent() >= _counterUp.GetMax() + 1)
                        {
                            GameAiBlackboardUseCase.Bb(entityOwner).currentState.Value = stateOnTargetLossConfirmed;
                            return BehaviourResult.Success;
                        }
                    }
                    else
                    {
                        // The counter's max is the array length, so a counter that has not expired
                        // is expected to give an in-range index.
                        _rotateStepAngle.Reset(lookAroundAngleUp[_counterUp.GetCurrent()], rotateSpeed);
                    }

                    _counterUp.Tick();
                }
            }

            return BehaviourResult.Failure;
        }
    }
}
