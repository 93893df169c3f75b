/*
 * Registers the entity's team and friendly-fire flag as the serialized reactive variables,
 * defaulting to AtCoTeamEnum.DEFAULT and false, so the entity and the inspector work on the same
 * objects.
 */
using System;
using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoTeamInstaller : Atomic.Entities.IEntityInstaller
    {
        [SerializeField] private ReactiveVariable<AtCoTeamEnum> team = new ReactiveVariable<AtCoTeamEnum>(AtCoTeamEnum.DEFAULT);
        [SerializeField] private ReactiveVariable<bool> teamIsFireFriendly = new ReactiveVariable<bool>(false);

        public void Install(Atomic.Entities.IEntity entity)
        {
            AtCoEntityAPI.AddTeam(entity, team);
            AtCoEntityAPI.AddTeamIsFireFriendly(entity, teamIsFireFriendly);
        }
    }
}
