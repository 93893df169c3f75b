/*
 * Scene-component wrapper that runs the serialized team installer on the entity.
 */
using System;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoTeamSceneInstaller : SceneEntityInstaller
    {
        [SerializeField] private AtCoTeamInstaller _team;

        public override void Install(IEntity entity)
        {
            _team.Install(entity);
        }
    }
}
