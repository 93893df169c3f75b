/*
 * Drives an AI character toward its current target and attacks once it is close enough. Each
 * update re-runs detection through GameAiBlackboardUseCase, hearing first and then sight. If the
 * target is lost, it writes stateOnTargetLoss to the blackboard and ends with Success. Inside
 * attackStoppingDistance it turns toward the target and fires primaryWeapon once facing within
 * attackAngle. Farther out it follows a nav mesh path that is re-requested every intervalCallPath
 * seconds. DoEnable saves the move speed, view angle and far view radius before changing them, and
 * DoDisable writes those three values back, so the two calls work as a pair.
 */
using AtomicCommon;
using Atomic.Entities;
using Modules.BehaviourTree;
using UnityEngine;
using YusamCommon;

namespace Game
{
    [CreateAssetMenu( fileName = "GameAiAttackFollowNodeSo", menuName = "Game/Ai/GameAiAttackFollowNodeSo" )]
    public class GameAiAttackFollowNodeSo : AtCoEntityNodeSo
    {
        /// <summary>
        /// Degrees, compared with Vector3.Angle: at 2 the weapon fires only once the flattened
        /// target direction is within 2 degrees of the character's forward.
        /// </summary>
        public float attackAngle          = 2.0f;
        /// <summary>
        /// Replaces the saved view angle while the target is within _lockDistance.
        /// </summary>
        public float lockViewAngle        = 180.0f;
        /// <summary>
        /// Compared squared against the target offset, so 1.2 gives a threshold of 1.44. Inside it
        /// the node stops pathing and attacks. The same value is passed to the path follower as its
        /// end distance.
        /// </summary>
        public float attackStoppingDistance = 1.2f;

        public GameAiStateCharacter stateOnTargetLoss;

        public GameWeaponEnum primaryWeapon;

        public float    intervalCallPath         = 0.2f;
        public int      moveCheckerFrameTrigger  = 5;
        public float    moveCheckerDeltaAvg      = 0.01f;
        public int      moveCheckerAvgReset      = 5;

        /// <summary>
        /// Paces path recalculation while chasing; Init primes it with intervalCallPath.
        /// </summary>
        private readonly YuCoCountDown       _countDown             = new YuCoCountDown( 0 );
        private readonly AtCoMovingChecker   _movingChecker         = new AtCoMovingChecker();
        private          AtCoNavMeshCalc     _navMeshCalc;
        private          Vector3             _targetDir;
        private          Vector3             _targetPos;
        private          float               _saveMoveSpeed;
        private          float               _saveViewAngle;
        private          float               _saveViewRadiusFar;
        /// <summary>
        /// Range inside which the far view is locked. DoEnable sets it to the saved far radius
        /// times the blackboard's lockDistanceMultiplier.
        /// </summary>
        private          float               _lockDistance;

        public override void Init( IEntity entity )
        {
            base.Init( entity );
            // The checker and nav mesh helper are built once per entity here, and DoEnable only
            // resets them.
            _movingChecker.Init( moveCheckerFrameTrigger, moveCheckerDeltaAvg, moveCheckerAvgReset );
            _navMeshCalc   = new AtCoNavMeshCalc( entity, GetType().Name );
            _countDown.Reset( intervalCallPath );
        }

        /// <summary>
        /// Needs a non-null blackboard target. Returns the offset from this character to the
        /// target, with the y difference kept, so the distance checks are 3D.
        /// </summary>
        private Vector3 GetTargetDirection( out Vector3 targetPos )
        {
            targetPos = GameAiBlackboardUseCase.GetTarget( entityOwner ).GetTransform().position;
            return targetPos - entityOwner.GetTransform().position;
        }

        private void ResetNavMeshAndCalculate()
        {
            _targetDir = GetTargetDirection( out _targetPos );

            // A new path is requested only beyond the stopping distance. Inside it the old path is
            // left alone, because DoUpdate returns from the attack branch before reading any path.
            if ( _targetDir.sqrMagnitude > attackStoppingDistance * attackStoppingDistance )
            {
                _navMeshCalc.Reset();
                _navMeshCalc.RequestCalculatedPathToPoint( _targetPos );
            }
        }

        private void CalcPathForTargetPosition( float deltaTime )
        {
            // Ticked only from the chase branch, so time spent in attack range does not count
            // toward the next recalculation.
            _countDown.Tick( deltaTime );
            if ( _countDown.IsExpired() )
            {
                _countDown.Reset();
                ResetNavMeshAndCalculate();
            }
        }

        protected override void DoEnable()
        {
            // Captured before anything below changes the speed or the view; DoDisable writes these
            // three values back.
            _saveMoveSpeed            = entityOwner.GetMoveSpeed().Value;
            _saveViewAngle            = GameAiBlackboardUseCase.Bb( entityOwner ).fieldOfView.GetViewAngle();
            _saveViewRadiusFar        = GameAiBlackboardUseCase.Bb( entityOwner ).fieldOfView.GetViewRadiusFar();
            // Example: a far radius of 10 and a multiplier of 0.5 give a lock distance of 5.
            _lockDistance             = _saveViewRadiusFar * GameAiBlackboardUseCase.Bb( entityOwner ).lockDistanceMultiplier;

            _countDown.Reset();
            _movingChecker.Reset();
            GameAiBlackboardUseCase.ResetHasLossPoint( entityOwner );
            GameAiBlackboardUseCase.SetFieldOfViewAttack( entityOwner );
            // Requests the first path at once instead of waiting for the countdown. This reads the
            // blackboard target, so a target must already be set when the node is enabled.
            ResetNavMeshAndCalculate();

            // Switched only after the original speed was saved above.
            entityOwner.GetMoveSpeed().Value = GameAiBlackboardUseCase.Bb( entityOwner ).attackMoveSpeed;
        }

        protected override void DoDisable()
        {
            entityOwner.GetMoveSpeed().Value = _saveMoveSpeed;

            GameAiBlackboardUseCase.Bb( entityOwner ).fieldOfView.SetViewAngle( _saveViewAngle );
            GameAiBlackboardUseCase.Bb( entityOwner ).fieldOfView.SetViewRadiusFar( _saveViewRadiusFar );
        }

        protected override BehaviourResult DoUpdate( float deltaTime )
        {
            // Only a near-zero time scale holds the node; slowed time still runs it.
            if ( Time.timeScale < Mathf.Epsilon )
            {
                return BehaviourResult.Running;
            }

            // While movement is blocked, the node waits in Running instead of failing.
            if ( entityOwner.GetMoveCondition().Invoke() == false )
            {
                return BehaviourResult.Running;
            }

            // Hearing takes priority. If it finds nothing, sight detection clears the old target
            // and picks the nearest visible one, so the target is rebuilt from this update's
            // detection.
            if ( GameAiBlackboardUseCase.DetectTargetByPlayerStepHear( entityOwner ) == false )
            {
                GameAiBlackboardUseCase.DetectTargetByFieldOfView( entityOwner );
            }

            if ( GameAiBlackboardUseCase.HasTarget( entityOwner ) == false )
            {
                GameAiBlackboardUseCase.Bb( entityOwner ).currentState.Value = stateOnTargetLoss;
                return BehaviourResult.Success;
            }

            _targetDir = GetTargetDirection( out _targetPos );

            // Every update picks either the lock values or the saved ones, so the cone follows the
            // target's distance, and leaving the lock range restores the original view.
            if ( _targetDir.sqrMagnitude <= _lockDistance * _lockDistance )
            {
                GameAiBlackboardUseCase.Bb( entityOwner ).fieldOfView.SetViewAngle( lockViewAngle );
                GameAiBlackboardUseCase.Bb( entityOwner ).fieldOfView.SetViewRadiusFar( _lockDistance );
            }
            else
            {
                GameAiBlackboardUseCase.Bb( entityOwner ).fieldOfView.SetViewAngle( _saveViewAngle );
                GameAiBlackboardUseCase.Bb( entityOwner ).fieldOfView.SetViewRadiusFar( _saveViewRadiusFar );
            }

            // Attack branch: it returns Running even after firing, so the node keeps attacking
            // until the target is lost or leaves the stopping distance.
            if ( _targetDir.sqrMagnitude <= attackStoppingDistance * attackStoppingDistance )
            {
                // Height is dropped so the turn and the angle test work in the horizontal plane.
                _targetDir.y = 0;
                entityOwner.GetRotateRequest().Invoke( _targetDir.normalized );
                float angleTarget = Vector3.Angle( entityOwner.GetTransform().forward, _targetDir );
                if ( isDebugging )
                {
                    Debug.Log( $"Attack angle: {angleTarget}" );
                }

                // The weapon action is invoked, keyed by the enum's name, on every update in which
                // the angle test holds.
                if ( angleTarget <= attackAngle && entityOwner.HasWeaponsAction() )
                {
                    if ( isDebugging )
                    {
                        Debug.Log( $"Attack weapon: {primaryWeapon.ToString()}" );
                    }

                    entityOwner.GetWeaponsAction().Invoke( primaryWeapon.ToString() );
                }

                return BehaviourResult.Running;
            }

            // Chase branch: it recalculates the path on the interval, then steers toward the
            // current path point.
            CalcPathForTargetPosition( deltaTime );

            // A negative path point index means there is no usable path yet, so the character does
            // not move this update.
            if ( _navMeshCalc.GetNavMeshPathPointIndex().Value >= 0 )
            {
                // Taken before the path follower runs, so it points at the path point that was
                // current at the start of this update.
                Vector3 moveToDirection = _navMeshCalc.GetNavMeshPoints()[_navMeshCalc.GetNavMeshPathPointIndex().Value] - entityOwner.GetTransform().position;
                moveToDirection = moveToDirection.normalized;
                AtCoNavMeshUseCase.MoveEndToWayPointsReturnDirection( _movingChecker, entityOwner.GetTransform(),
                                                                      _navMeshCalc.GetNavMeshPoints(),
                                                                      _navMeshCalc.GetNavMeshPathPointIndex(),
                                                                      out bool isEnd, attackStoppingDistance );

                // While chasing, the target's position is stored as the loss point on each update,
                // so its last chased position remains after the target is gone.
                GameAiBlackboardUseCase.SaveLossPoint( entityOwner );

                if ( isEnd == false )
                {
                    entityOwner.GetMoveRequest().Invoke( moveToDirection );
                    entityOwner.GetRotateRequest().Invoke( moveToDirection );
                }
            }

            // A failed path request ends the node with Failure.
            if ( _navMeshCalc.IsLastRequestFail() )
            {
                return BehaviourResult.Failure;
            }

            return BehaviourResult.Running;
        }
    }
}
