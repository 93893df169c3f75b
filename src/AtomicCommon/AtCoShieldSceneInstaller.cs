/*
 * Scene-component wrapper that runs the serialized shield installer on the entity.
 */
using System;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoShieldSceneInstaller : SceneEntityInstaller
    {
        [SerializeField] private AtCoShieldInstaller _shieldInstaller;

        public override void Install(IEntity entity)
        {
            _shieldInstaller.Install(entity);
        }
    }
}
