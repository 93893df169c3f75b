/*
 * Holds AI state shared by the tree's conditions and leaves: the field-of-view renderer and its
 * materials, the action and role states, and the player entity, which Install fills lazily from
 * the game context.
 */
using System;
using Atomic.Entities;
using AtomicCommon;
using UnityEngine;
using YusamCommon;

namespace Game
{
    [Serializable]
    public class GameAiBlackboard
    {
        public YuCoFieldOfView fieldOfView;
        public Material fieldOfViewMaterialNormal;
        public Material fieldOfViewMaterialDetect;
        public Material fieldOfViewMaterialAttack;
        public GameAiStateCharacter actionState;
        public GameAiRoleState roleState;
        public IEntity Player;
        
        #region game blackboard install
        public void Install(IEntity entity)
        {
            entity.WhenUpdate(dt =>
            {
                // The lookup repeats on each update until it yields a non-null player; after that
                // the callback does nothing.
                if (Player == null)
                {
                    Player = AtCoPlayerContextAPI.GetCharacter(AtCoGameContextAPI.GetPlayerContext(AtCoGameContext.Instance)).Value;
                    return;
                }
            });
        }
        #endregion
    }
}
