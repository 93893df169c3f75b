/*
 * Turns on field-of-view detection, requests a NavMesh path to the entity's current patrol
 * waypoint on enable, and steers the entity along that path on each update. The update checks, in
 * order: time scale and move condition, a pending loss-point request, hearing then sight
 * detection, then path progress. A loss-point request, a found target or reaching the path end
 * each set the blackboard's currentState and return Success. A failed path request returns Exit;
 * otherwise the update returns Failure.
 */
using AtomicCommon;
using Modules.BehaviourTree;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Walks back to the current patrol waypoint over the NavMesh; a new loss point interrupts it.
    /// </summary>
    [CreateAssetMenu(fileName = "GameAiTargetLossReturnToPatrolNodeSo", menuName = "Game/Ai/GameAiTargetLossReturnToPatrolNodeSo")]
    public class GameAiTargetLossReturnToPatrolNodeSo : AtCoEntityNodeSo
    {
        /// <summary>
        /// Set as the blackboard state when detection finds a target; the second field is set on
        /// reaching the waypoint.
        /// </summary>
        public GameAiStateCharacter stateOnTargetFound;
        public GameAiStateCharacter stateOnTargetLossConfirmed;

        /// <summary>
        /// Built in Init and named after the node type; DoEnable fills its path and index, and
        /// DoUpdate walks them.
        /// </summary>
        private AtCoNavMeshCalc _navMeshCalc;

        public override void Init(Atomic.Entities.IEntity entity)
        {
            base.Init(entity);

            _navMeshCalc = new AtCoNavMeshCalc(entity, GetType().Name);
        }

        protected override void DoEnable()
        {
            GameAiBlackboardUseCase.SetFieldOfViewDetect(entityOwner);

            // With no waypoints no path is requested, so the index stays below 0 and the update
            // never moves.
            if (!AtCoEntityAPI.HasWayPoints(entityOwner))
            {
                return;
            }

            _navMeshCalc.Reset();
            // The index is only read here, so the path leads to the waypoint the patrol was
            // heading for.
            var index = AtCoEntityAPI.GetWayPointIndex(entityOwner).Value;
            _navMeshCalc.RequestCalculatedPathToPoint(AtCoEntityAPI.GetWayPoints(entityOwner)[index].position);
        }

        protected override BehaviourResult DoUpdate(float deltaTime)
        {
            // Below normal speed (0 when paused, for example) the node does nothing this frame.
            if (Time.timeScale < 1)
            {
                return BehaviourResult.Failure;
            }
            
            if (!AtCoEntityAPI.GetMoveCondition(entityOwner).Invoke())
            {
                return BehaviourResult.Failure;
            }

            // A pending loss point request (from damage by the player or a heard bomb) is consumed
            // here and sends the entity to move to that point, ahead of detection.
            if (GameAiBlackboardUseCase.Bb(entityOwner).lossPointRequest.Consume())
            {
                GameAiBlackboardUseCase.Bb(entityOwner).currentState.Value =
                    GameAiStateCharacter.TargetLossMoveToLastPoint;
                return BehaviourResult.Success;
            }

            // Field-of-view detection runs only when hearing found nothing.
            if (!GameAiBlackboardUseCase.DetectTargetByPlayerStepHear(entityOwner))
            {
                GameAiBlackboardUseCase.DetectTargetByFieldOfView(entityOwner);
            }

            if (GameAiBlackboardUseCase.HasTarget(entityOwner))
            {
                GameAiBlackboardUseCase.Bb(entityOwner).currentState.Value = stateOnTargetFound;
                return BehaviourResult.Success;
            }

            // An index below 0 means no path is ready yet, so the entity stands still.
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

                AtCoEntityAPI.GetMoveRequest(entityOwner).Invoke(moveDirection);
                AtCoEntityAPI.GetRotateRequest(entityOwner).Invoke(moveDirection);
            }

            // This check runs even after a move step, so a failed request ends the node on the
            // same frame.
            if (_navMeshCalc.IsLastRequestFail())
            {
                return BehaviourResult.Exit;
            }

            return BehaviourResult.Failure;
        }
    }
}
