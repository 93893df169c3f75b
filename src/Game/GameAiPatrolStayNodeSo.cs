/*
 * Holds an AI character at its post while sweeping its field of view left and right. Each update
 * checks for a loss-point request, then for a heard or seen target; either one writes the next
 * state and returns Success. Otherwise it turns the character back to the forward direction saved
 * in Init. Once within a degree of it, the node swings the view around its saved rotation.
 * DoDisable restores both saved rotations.
 */
using AtomicCommon;
using Atomic.Entities;
using Modules.BehaviourTree;
using UnityEngine;
using YusamCommon;

namespace Game
{
    [CreateAssetMenu( fileName = "GameAiPatrolStayNodeSo", menuName = "Game/Ai/GameAiPatrolStayNodeSo" )]
    public class GameAiPatrolStayNodeSo : AtCoEntityNodeSo
    {
        public float  rotateAngle  = 5.0f;
        public float  rotateSpeed = 1.0f;

        public GameAiStateCharacter stateOnTargetDetected;

        /// <summary>
        /// Captured once in Init, so the post is the facing at initialization, not at each enable.
        /// </summary>
        private Quaternion _fieldOfViewRotationSaved;
        private Quaternion _entityRotationSaved;
        private Vector3   _saveForward;

        public override void Init( IEntity entity )
        {
            base.Init( entity );
            _saveForward               = entityOwner.GetTransform().forward;
            _entityRotationSaved       = entityOwner.GetTransform().rotation;
            _fieldOfViewRotationSaved  = GameAiBlackboardUseCase.Bb( entityOwner ).fieldOfView.transform.rotation;
        }

        protected override void DoEnable()
        {
            GameAiBlackboardUseCase.SetFieldOfViewNormal( entityOwner );
        }

        protected override void DoDisable()
        {
            GameAiBlackboardUseCase.Bb( entityOwner ).fieldOfView.transform.rotation = _fieldOfViewRotationSaved;
            entityOwner.GetTransform().rotation                                      = _entityRotationSaved;
            // Besides setting the rotation directly, this also issues a rotate request toward the
            // saved forward.
            entityOwner.GetRotateRequest().Invoke( _saveForward );
        }

        protected override BehaviourResult DoUpdate( float deltaTime )
        {
            // Any time scale below 1 makes the node wait.
            if ( Time.timeScale < 1.0f )
            {
                return BehaviourResult.Running;
            }

            if ( entityOwner.GetMoveCondition().Invoke() == false )
            {
                return BehaviourResult.Running;
            }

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

            // An angle above one degree keeps requesting the turn, so the sweep starts once the
            // facing is back within a degree of the saved one.
            if ( Vector3.Angle(entityOwner.GetTransform().forward, _saveForward) > 1.0f )
            {
                entityOwner.GetRotateRequest().Invoke(_saveForward);
            }
            else
            {
                // Example: rotateAngle 5 and rotateSpeed 1 swing the yaw between -5 and +5
                // degrees, with one cycle about every 6.28 seconds. The sweep is driven by
                // Time.time, not by time since enabling.
                float dh = Mathf.Sin( Time.time * rotateSpeed ) * rotateAngle;
                // Applied as an offset on the saved view rotation rather than added each update,
                // so the sweep does not drift.
                GameAiBlackboardUseCase.Bb( entityOwner ).fieldOfView.transform.rotation = _fieldOfViewRotationSaved *
                                                                           Quaternion.Euler( 0, dh, 0 );
            }

            return BehaviourResult.Running;
        }
    }
}
