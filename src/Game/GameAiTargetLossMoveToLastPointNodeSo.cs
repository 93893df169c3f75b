/*
 * Walks an AI entity that has lost its target along a navmesh path to the blackboard's loss point,
 * scanning for the target on each tick. DoEnable saves the current move speed, swaps in the
 * blackboard's lossMoveSpeed and requests the path. DoDisable puts the saved speed back, so the
 * two must run as a pair. On detection the node sets the found state. When no loss point remains
 * or the path end is reached, it sets the loss-confirmed state, and when the path request has
 * failed it returns Exit.
 */
using AtomicCommon;
using Modules.BehaviourTree;
using UnityEngine;

namespace Game
{
    [CreateAssetMenu(fileName = "GameAiTargetLossMoveToLastPointNodeSo", menuName = "Game/Ai/GameAiTargetLossMoveToLastPointNodeSo")]
    public class GameAiTargetLossMoveToLastPointNodeSo : AtCoEntityNodeSo
    {
        public GameAiStateCharacter stateOnTargetFound;
        public GameAiStateCharacter stateOnTargetLossConfirmed;

        private AtCoNavMeshCalc _navMeshCalc;

        private float _saveMoveSpeed;

        public override void Init(Atomic.Entities.IEntity entity)
        {
            base.Init(entity);
            
            // Built once per Init and then reused; DoEnable resets it before each new path
            // request.
            _navMeshCalc = new AtCoNavMeshCalc(entity, GetType().Name);
        }

        protected override void DoEnable()
        {
            _saveMoveSpeed = AtCoEntityAPI.GetMoveSpeed(entityOwner).Value;
            AtCoEntityAPI.GetMoveSpeed(entityOwner).Value = GameAiBlackboardUseCase.Bb(entityOwner).lossMoveSpeed;

            GameAiBlackboardUseCase.SetFieldOfViewDetect(entityOwner);

            _navMeshCalc.Reset();
            _navMeshCalc.RequestCalculatedPathToPoint(GameAiBlackboardUseCase.Bb(entityOwner).lossPoint.Value);
        }

        protected override void DoDisable()
        {
            AtCoEntityAPI.GetMoveSpeed(entityOwner).Value = _saveMoveSpeed;
        }

        protected override BehaviourResult DoUpdate(float deltaTime)
        {
            if (Time.timeScale < 1)
            {
                return BehaviourResult.Failure;
            }
            
            if (!AtCoEntityAPI.GetMoveCondition(entityOwner).Invoke())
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

            if (!GameAiBlackboardUseCase.HasLossPoint(entityOwner))
            {
                GameAiBlackboardUseCase.Bb(entityOwner).currentState.Value = stateOnTargetLossConfirmed;
                return BehaviourResult.Success;
            }

            // While the path index is negative no move is issued, so the entity waits in place
            // until a path is ready.
            if (_navMeshCalc.GetNavMeshPathPointIndex().Value >= 0)
            {
                var moveDirection = AtCoNavMeshUseCase.MoveEndToWayPointsReturnDirection(
                    AtCoEntityAPI.GetTransform(entityOwner),
                    _navMeshCalc.GetNavMeshPoints(),
                    _navMeshCalc.GetNavMeshPathPointIndex(),
                    out var finish);

                if (finish)
                {
                    GameAiBlackboardUseCase.Bb(entityOwner).currentState.Value = stateOnTargetLossConfirmed;
                    return BehaviourResult.Success;
                }

                // The same direction feeds both the move and the rotate request, so the entity
                // faces where it walks.
                AtCoEntityAPI.GetMoveRequest(entityOwner).Invoke(moveDirection);
                AtCoEntityAPI.GetRotateRequest(entityOwner).Invoke(moveDirection);
            }

            // Checked after the move step on every tick, so a failed request ends the node with
            // Exit rather than leaving it waiting.
            if (_navMeshCalc.IsLastRequestFail())
            {
                return BehaviourResult.Exit;
            }

            return BehaviourResult.Failure;
        }
    }
}
