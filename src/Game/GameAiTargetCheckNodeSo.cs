/*
 * Holds an AI character in a suspicious pause for checkingTime seconds before deciding what to do.
 * While waiting, it re-detects by hearing and sight and turns toward any target found. When the
 * countdown expires it checks sight alone. It writes stateOnTargetConfirmed if a target is visible
 * and stateOnTargetReject otherwise, ending with Success either way.
 */
using AtomicCommon;
using Atomic.Entities;
using Modules.BehaviourTree;
using UnityEngine;
using YusamCommon;

namespace Game
{
    [CreateAssetMenu( fileName = "GameAiTargetCheckNodeSo", menuName = "Game/Ai/GameAiTargetCheckNodeSo" )]
    public class GameAiTargetCheckNodeSo : AtCoEntityNodeSo
    {
        public float checkingTime = 1.0f;

        public GameAiStateCharacter stateOnTargetConfirmed;

        public GameAiStateCharacter stateOnTargetReject;

        private readonly YuCoCountDown _countDown = new YuCoCountDown( 0 );

        public override void Init( IEntity entity )
        {
            base.Init( entity );

            // Primes the countdown with checkingTime; DoEnable restarts it on each activation.
            _countDown.Reset( checkingTime );
        }

        protected override void DoEnable()
        {
            _countDown.Reset();
            GameAiBlackboardUseCase.SetFieldOfViewDetect( entityOwner );
        }

        protected override BehaviourResult DoUpdate( float deltaTime )
        {
            // Any time scale below 1 makes the node wait without counting down.
            if ( Time.timeScale < 1.0f )
            {
                return BehaviourResult.Running;
            }

            // The countdown only ticks while both movement and rotation are allowed, so a blocked
            // character does not use up its checking time.
            if ( entityOwner.GetMoveCondition().Invoke() == false || entityOwner.GetRotateCondition().Invoke() == false )
            {
                return BehaviourResult.Running;
            }

            _countDown.Tick( deltaTime );

            if ( GameAiBlackboardUseCase.DetectTargetByPlayerStepHear( entityOwner ) == false )
            {
                GameAiBlackboardUseCase.DetectTargetByFieldOfView( entityOwner );
            }

            if ( GameAiBlackboardUseCase.HasTarget( entityOwner ) == true )
            {
                // 바라보기
                Vector3 dir = GameAiBlackboardUseCase.GetTarget( entityOwner ).GetTransform().position -
                              entityOwner.GetTransform().position;
                dir.y = 0;
                // Turning happens on each update that has a target, so the character tracks the
                // target while waiting.
                entityOwner.GetRotateRequest().Invoke( dir.normalized );
            }

            // At expiry, sight detection rebuilds the target and discards any heard one, so a
            // player who is only heard leads to stateOnTargetReject.
            if ( _countDown.IsExpired() )
            {
                // 시간지남
                GameAiBlackboardUseCase.DetectTargetByFieldOfView( entityOwner );
                if ( GameAiBlackboardUseCase.HasTarget( entityOwner ) )
                {
                    GameAiBlackboardUseCase.Bb( entityOwner ).currentState.Value = stateOnTargetConfirmed;
                    return BehaviourResult.Success;
                }

                // 마무리
                GameAiBlackboardUseCase.Bb( entityOwner ).currentState.Value = stateOnTargetReject;
                return BehaviourResult.Success;
            }

            return BehaviourResult.Running;
        }
    }
}
