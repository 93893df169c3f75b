/*
 * Condition node that holds while the entity's blackboard state equals requireCurrentState. The
 * lambda reads the field on each call, so the comparison uses its current value.
 */
using AtomicCommon;
using Atomic.Entities;
using UnityEngine;
using YusamCommon;

namespace Game
{
    [CreateAssetMenu( fileName = "GameAiStateConditionNodeSo", menuName = "Game/Ai/GameAiStateConditionNodeSo" )]
    public class GameAiStateConditionNodeSo : AtCoEntityConditionNodeSo
    {
        public GameAiStateCharacter requireCurrentState;

        public override void Init( IEntity entity )
        {
            base.Init( entity );

            Condition = () => GameAiBlackboardUseCase.IsState( entity, requireCurrentState );
        }
    }
}
