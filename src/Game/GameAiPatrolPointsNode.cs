/*
 * A behaviour-tree leaf that patrols the entity's waypoint list. Entering advances the waypoint
 * index stored on the entity and asks a nav-mesh calculator for a path to that waypoint. Each
 * update may first turn in place toward the current path point, then steers along the path points;
 * when the path ends it requests the next waypoint the same way. It returns Failure only when the
 * calculator reports the last request failed, and Running otherwise, never Success.
 */
using Atomic.Entities;
using AtomicCommon;
using UnityEngine;
using YusamCommon;

namespace Game
{
    public class GameAiPatrolPointsNode : YuCoBehaviourTreeNodeAbstract
    {
        private readonly IEntity entityOwner;
        private readonly GameAiBlackboard _blackboard;
        private readonly GameAiBlackboardConfigSo _blackboardConfigSo;
        private bool _isRotatingFirst;
        private readonly AtCoMovingChecker _movingChecker = new AtCoMovingChecker(); // has next waypoint, if short distance with 5 frame need next way point
        private readonly AtCoNavMeshCalc _navMeshCalc;  // for navigation in waypoint list

        public GameAiPatrolPointsNode(IEntity entity, GameAiBlackboard blackboard, GameAiBlackboardConfigSo blackboardConfigSo)
        {
            entityOwner = entity;
            _blackboard = blackboard;
            _blackboardConfigSo = blackboardConfigSo;
            // The checker's frame count, average delta and reset count are read from the config
            // asset once, here, at construction.
            _movingChecker.Init(_blackboardConfigSo.moveCheckerFrameTrigger, _blackboardConfigSo.moveCheckerDeltaAvg, _blackboardConfigSo.moveCheckerAvgReset);
            _navMeshCalc = new AtCoNavMeshCalc(entity, GetType().Name);
        }

        #region Node Override Functions

        protected override void OnEnter()
        {
            // Because the index is advanced before the request, entering with index 0 and three
            // waypoints targets waypoint 1, not 0.
            ResetAndRequestPath();
            _blackboard.fieldOfView.SetMaterialFar(_blackboard.fieldOfViewMaterialNormal);
        }

        protected override void OnExit()
        {
        }

        protected override void OnAbort()
        {
        }
        
        protected override YuCoBehaviourTreeResultEnum OnUpdate(float deltaTime)
        {
            // check slow motion
            if (Time.timeScale < 1)
            {
                return YuCoBehaviourTreeResultEnum.Running;
            }

            // check character lock move  
            if (!entityOwner.GetMoveCondition().Invoke())
            {
                return YuCoBehaviourTreeResultEnum.Running;
            }

            // check has more naviNeedPathPoints
            if (_navMeshCalc.GetNavMeshPathPointIndex().Value >= 0)
            {
                if (_blackboardConfigSo.patrolWayPointsIsRotateFirst && _isRotatingFirst)
                {
                    Vector3 directionNormalized = (_navMeshCalc.GetNavMeshPoints()[_navMeshCalc.GetNavMeshPathPointIndex().Value] -
                                                            entityOwner.GetTransform().position).normalized;
                    directionNormalized.y = 0;
                    float dirAngle = Vector3.Angle(entityOwner.GetTransform().forward, directionNormalized);
                    // Within one degree the turn counts as done, and later updates move along the
                    // path instead.
                    if (dirAngle > 1f)
                    {
                        entityOwner.GetRotateRequest().Invoke(directionNormalized);
                    }
                    else
                    {
                        _isRotatingFirst = false;
                    }
                }
                else
                {
                    // navigation
                    var resultMovingDirectionToPoints = AtCoNavMeshUseCase
                        .MoveEndToWayPointsReturnDirection(_movingChecker, entityOwner.GetTransform(), _navMeshCalc.GetNavMeshPoints(), _navMeshCalc.GetNavMeshPathPointIndex(), out bool endMove);
          
                    // action at way point end
                    if (endMove)
                    {
                        // Reaching the path end chains straight into the next waypoint, wrapping
                        // to the first after the last.
                        ResetAndRequestPath();
                    }
                    else
                    {
                        // Movement
                        entityOwner.GetMoveRequest().Invoke(resultMovingDirectionToPoints);
                    }
                }
            }
            
            return _navMeshCalc.IsLastRequestFail() ? YuCoBehaviourTreeResultEnum.Failure : YuCoBehaviourTreeResultEnum.Running;
        }
        #endregion
        
        private void ResetAndRequestPath()
        {
            DoReset();
            int index = entityOwner.GetWayPointIndex().Value;
            // Wraps the index: with four waypoints, index 3 becomes 0. An empty waypoint array
            // makes this modulo throw DivideByZeroException.
            index = (index + 1) % entityOwner.GetWayPoints().Length;
            entityOwner.GetWayPointIndex().Value = index;
            _navMeshCalc.RequestCalculatedPathToPoint(entityOwner.GetWayPoints()[index].position);
        }
        
        private void DoReset()
        {
            // Restoring the flag from config makes every new path begin with the turn-in-place
            // phase when that option is on.
            _isRotatingFirst = _blackboardConfigSo.patrolWayPointsIsRotateFirst;
            _movingChecker.Reset();
            _navMeshCalc.Reset();
        }
    }
}
