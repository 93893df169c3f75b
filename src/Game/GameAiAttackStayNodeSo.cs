/*
 * Keeps an AI character in place while it faces and shoots its current target. Each update
 * re-detects by hearing, then sight. If there is no target, it writes stateOnTargetLoss and
 * returns Success. Otherwise it widens the far view inside the lock distance, turns toward the
 * target and fires primaryWeapon once facing within attackAngle degrees. DoEnable saves the view
 * angle and far radius that DoDisable restores, and move speed is left untouched.
 */
using AtomicCommon;
using Atomic.Entities;
using Modules.BehaviourTree;
using UnityEngine;
using YusamCommon;

namespace Game
{
    [CreateAssetMenu( fileName = "GameAiAttackStayNodeSo", menuName = "Game/Ai/GameAiAttackStayNodeSo" )]
    public class GameAiAttackStayNodeSo : AtCoEntityNodeSo
    {
        /// <summary>
        /// Degrees allowed between forward and the flattened target direction before the weapon
        /// fires.
        /// </summary>
        public float attackAngle     = 2.0f;
        public float lockViewAngle   = 180.0f;

        public GameAiStateCharacter stateOnTargetLoss;

        public GameWeaponEnum primaryWeapon;

        private          Vector3             _targetDir;
        private          Vector3             _targetPos;
        private          float               _saveViewAngle;
        private          float               _saveViewRadiusFar;
        private          float               _lockDistance;

        /// <summary>
        /// Needs a target on the blackboard; DoUpdate calls this only after HasTarget passed.
        /// </summary>
        private Vector3 GetTargetDirection( out Vector3 targetPos )
        {
            targetPos = GameAiBlackboardUseCase.GetTarget( entityOwner ).GetTransform().position;
            return targetPos - entityOwner.GetTransform().position;
        }
        protected override void DoEnable()
        {
            _saveViewAngle            = GameAiBlackboardUseCase.Bb( entityOwner ).fieldOfView.GetViewAngle();
            _saveViewRadiusFar        = GameAiBlackboardUseCase.Bb( entityOwner ).fieldOfView.GetViewRadiusFar();
            // Example: a far radius of 8 and a multiplier of 1.5 give a lock distance of 12, which
            // is compared squared (144) below.
            _lockDistance             = _saveViewRadiusFar * GameAiBlackboardUseCase.Bb( entityOwner ).lockDistanceMultiplier;

            GameAiBlackboardUseCase.ResetHasLossPoint( entityOwner );
            GameAiBlackboardUseCase.SetFieldOfViewAttack( entityOwner );
        }

        protected override void DoDisable()
        {
            GameAiBlackboardUseCase.Bb( entityOwner ).fieldOfView.SetViewAngle( _saveViewAngle );
            GameAiBlackboardUseCase.Bb( entityOwner ).fieldOfView.SetViewRadiusFar( _saveViewRadiusFar );
        }

        protected override BehaviourResult DoUpdate( float deltaTime )
        {
            if ( Time.timeScale < Mathf.Epsilon )
            {
                return BehaviourResult.Running;
            }

            // This node waits on the rotate condition rather than the move condition, since it
            // only turns.
            if ( entityOwner.GetRotateCondition().Invoke() == false )
            {
                return BehaviourResult.Running;
            }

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

            // Each update picks either the lock values or the saved ones, so leaving the lock
            // range restores the original cone.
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

            // There is no distance check here: the node fires at any range once the facing is
            // within attackAngle.
            _targetDir.y = 0;
            entityOwner.GetRotateRequest().Invoke( _targetDir.normalized );
            float angleTarget = Vector3.Angle( entityOwner.GetTransform().forward, _targetDir );
            if ( isDebugging )
            {
                Debug.Log( $"Attack angle: {angleTarget}" );
            }

            if ( angleTarget <= attackAngle && entityOwner.HasWeaponsAction() )
            {
                if ( isDebugging )
                {
                    Debug.Log( $"Attack weapon: {primaryWeapon.ToString()}" );
                }

                entityOwner.GetWeaponsAction().Invoke( primaryWeapon.ToString() );
            }

            // Always Running on this path; only losing the target ends the node.
            return BehaviourResult.Running;
        }
    }
}
