/*
 * Scene-component wrapper that runs the serialized ragdoll installer on the entity being
 * installed.
 */
using System;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoRagdollSceneInstaller : SceneEntityInstaller
    {
        [SerializeField] private AtCoRagdollInstaller _ragdollInstaller;

        public override void Install(IEntity entity)
        {
            _ragdollInstaller.Install(entity);
        }
    }
}
