/*
 * Action node whose action, bound in Init to the given entity, sets that entity's far
 * field-of-view material to the blackboard's attack material when run.
 */
using AtomicCommon;
using Atomic.Entities;
using UnityEngine;
using YusamCommon;

namespace Game
{
    [CreateAssetMenu( fileName = "GameAiSetFieldOfViewAttackActionNodeSo", menuName = "Game/Ai/GameAiSetFieldOfViewAttackActionNodeSo" )]
    public class GameAiSetFieldOfViewAttackActionNodeSo : AtCoEntityActionNodeSo
    {
        public override void Init( IEntity entity )
        {
            base.Init( entity );

            Action = () => GameAiBlackboardUseCase.SetFieldOfViewAttack( entity );
        }
    }
}
