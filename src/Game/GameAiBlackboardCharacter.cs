/*
 * A blackboard variant with reactive state, target and loss-point fields plus tuning values for
 * attack, loss-following and step hearing. Install registers an update callback. It first resolves
 * the player entity, and only on later updates captures the entity's position as the initial stay
 * point.
 */
using System;
using Atomic.Elements;
using Atomic.Entities;
using AtomicCommon;
using UnityEngine;
using YusamCommon;

namespace Game
{
    [Serializable]
    public class GameAiBlackboardCharacter
    {
        public YuCoFieldOfView fieldOfView;
        public Material fieldOfViewMaterialNormal;
        public Material fieldOfViewMaterialDetect;
        public Material fieldOfViewMaterialAttack;
        [SerializeField] public ReactiveVariable<GameAiStateCharacter> currentState = new(GameAiStateCharacter.None);
        [SerializeField] public ReactiveVariable<bool> hasTargetEntity = new();
        [SerializeField] public ReactiveVariable<IEntity> targetEntity = new();
        [SerializeField] public ReactiveVariable<bool> hasLossPoint = new(false);
        [SerializeField] public ReactiveVariable<Vector3> lossPoint = new(Vector3.zero);
        public BaseRequest lossPointRequest = new();
        public IEntity Player;
        
        // how speed for attack move
        public float attackMoveSpeed = 3f;

        // loss move speed for lockDistance
        public float lossMoveSpeed = 3f;
        
        // hold distance when attack target
        public float lockDistanceMultiplier = 0.5f;
        
        // hearing for step
        public float hearStepRadius = 2.0f;
        
        // stayPoint point will use when initStayPoint start
        public ReactiveVariable<AtCoVector3> initStayPoint = new(default(AtCoVector3));
        
        #region game blackboard install
        public void Install(IEntity entity)
        {
            entity.WhenUpdate(dt =>
            {
                if (Player == null)
                {
                    Player = AtCoPlayerContextAPI.GetCharacter(AtCoGameContextAPI.GetPlayerContext(AtCoGameContext.Instance)).Value;
                    // Returning here delays the stay-point capture to an update after the player
                    // is found, so initStayPoint stays unset for at least one update.
                    return;
                }
                
                // The stay point is captured once: after the first assignment the value is
                // non-null and this branch is skipped, so later movement of the entity doesn't
                // change it.
                if (initStayPoint.Value == null)
                {
                    initStayPoint.Value = new AtCoVector3(entity.GetTransform().position);
                }
            });
        }
        #endregion
    }
}
