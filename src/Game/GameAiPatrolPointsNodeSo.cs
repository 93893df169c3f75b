/*
 * Walks an AI character around its waypoints until something interrupts it. Each update first
 * consumes a loss-point request and switches to TargetLossMoveToLastPoint. It then detects by
 * hearing and sight and switches to stateOnTargetDetected on a hit; both switches end the node
 * with Success. Otherwise it follows the nav mesh path to the current waypoint, optionally turning
 * toward the first path point before walking. On arrival it advances to the next waypoint in a
 * loop. A failed path request returns Failure.
 */
using AtomicCommon;
using Atomic.Entities;
using Modules.BehaviourTree;
using UnityEngine;
using YusamCommon;

namespace Game
{
    [CreateAssetMenu( fileName = "GameAiPatrolPointsNodeSo", menuName = "Game/Ai/GameAiPatrolPointsNodeSo" )]
    public class GameAiPatrolPointsNodeSo : AtCoEntityNodeSo
    {
        public GameAiStateCharacter stateOnTargetDetected;
        public GameAiStateCharacter stateOnHearDetected;
        /// <summary>
        /// When true, each new path starts with an in-place turn toward its current point before
        /// any movement.
        /// </summary>
        public bool                   isRotateFirst = true;
        public int                  moveCheckerFrameTrigger  = 5;
        public float                moveCheckerDeltaAvg      = 0.01f;
        public int                  moveCheckerAvgReset      = 5;

        private readonly AtCoMovingChecker   _movingChecker        = new AtCoMovingChecker();
        /// <summary>
        /// Per-path copy of isRotateFirst: DoReset sets it, and it is cleared once the turn is
        /// finished.
        /// </summary>
        private          bool                _isRotatingFirst;
        private          AtCoNavMeshCalc     _navMeshCalc;
        public override void Init( IEntity entity )
        {
            base.Init( entity );
            _movingChecker.Init( moveCheckerFrameTrigger, moveCheckerDeltaAvg, moveCheckerAvgReset );
            _navMeshCalc   = new AtCoNavMeshCalc( entity, GetType().Name );
        }


        protected override void DoEnable()
        {
            // Enabling advances the waypoint index before requesting, so the first destination is
            // the waypoint after the stored index.
            ResetAndRequestPath();
            GameAiBlackboardUseCase.SetFieldOfViewNormal( entityOwner );
        }

        protected override void DoDisable()
        {

        }

        protected override BehaviourResult DoUpdate( float deltaTime )
        {
            // Any time scale below 1, slowed as well as paused, makes the node wait.
            if ( Time.timeScale < 1.0f )
            {
                return BehaviourResult.Running;
            }

            if ( entityOwner.GetMoveCondition().Invoke() == false )
            {
                return BehaviourResult.Running;
            }

            // A pending loss-point request is consumed here, so it causes one state switch only.
            if ( GameAiBlackboardUseCase.Bb( entityOwner ).lossPointRequest.Consume() )
            {
                GameAiBlackboardUseCase.Bb( entityOwner ).currentState.Value = GameAiStateCharacter.TargetLossMoveToLastPoint;
                return BehaviourResult.Success;
            }

            if ( GameAiBlackboardUseCase.DetectTargetByPlayerStepHear( entityOwner ) == false )
            {
                GameAiBlackboardUseCase.DetectTargetByFieldOfView( entityOwner );
            }

            if ( GameAiBlackboardUseCase.HasTarget( entityOwner ) )
            {
                GameAiBlackboardUseCase.Bb( entityOwner ).currentState.Value = stateOnTargetDetected;
                return BehaviourResult.Success;
            }

            if ( _navMeshCalc.GetNavMeshPathPointIndex().Value >= 0 )
            {
                // Turn phase: it ends once the flattened direction is within 1 degree of forward,
                // and movement starts on the next update.
                if ( isRotateFirst && _isRotatingFirst )
                {
                    Vector3 moveToDirection = _navMeshCalc.GetNavMeshPoints()[_navMeshCalc.GetNavMeshPathPointIndex().Value] -
                                              entityOwner.GetTransform().position;
                    moveToDirection = moveToDirection.normalized;
                    moveToDirection.y = 0;
                    if ( Vector3.Angle( entityOwner.GetTransform().forward, moveToDirection ) > 1.0f )
                    {
                        entityOwner.GetRotateRequest().Invoke( moveToDirection );
                    }
                    else
                    {
                        _isRotatingFirst = false;
                    }
                }
                else
                {
                    // Walk phase: the returned direction drives the move request, and isEnd moves
                    // on to the next waypoint. 0.1 is passed where the follow node passes
                    // attackStoppingDistance.
                    Vector3 dir =
                        AtCoNavMeshUseCase.MoveEndToWayPointsReturnDirection( _movingChecker,
                                                                              entityOwner.GetTransform(),
                                                                              _navMeshCalc.GetNavMeshPoints(),
                                                                              _navMeshCalc.GetNavMeshPathPointIndex(),
                                                                              out var isEnd,
                                                                              0.1f);

                    if ( isEnd )
                    {
                        // On arrival the cycle restarts: reset, next waypoint and new path, plus a
                        // fresh turn phase when isRotateFirst is set.
                        ResetAndRequestPath();
                    }
                    else
                    {
                        entityOwner.GetMoveRequest().Invoke( dir );
                    }
                }
            }

            if ( _navMeshCalc.IsLastRequestFail() )
            {
                return BehaviourResult.Failure;
            }

            return BehaviourResult.Running;
        }

        private void ResetAndRequestPath()
        {
            DoReset();
            int wayPointIndex = entityOwner.GetWayPointIndex().Value;
            // Wraps around. Example: with 3 waypoints, index 2 becomes (2+1)%3 = 0. At least one
            // waypoint is required, because a zero length makes the modulo throw.
            wayPointIndex = ( wayPointIndex + 1 ) % entityOwner.GetWayPoints().Length;
            entityOwner.GetWayPointIndex().Value = wayPointIndex;
            _navMeshCalc.RequestCalculatedPathToPoint( entityOwner.GetWayPoints()[wayPointIndex].position );
        }

        /// <summary>
        /// Runs before every path request, restoring the turn flag and clearing the moving checker
        /// and nav mesh helper.
        /// </summary>
        private void DoReset()
        {
            _isRotatingFirst = isRotateFirst;
            _movingChecker.Reset();
            _navMeshCalc.Reset();
        }
    }
}
