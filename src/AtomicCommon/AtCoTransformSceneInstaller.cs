/*
 * Scene-component wrapper that registers the entity's GameObject and transform first and its
 * transform center second, each through its own serialized installer.
 */
using System;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoTransformSceneInstaller : SceneEntityInstaller
    {
        [SerializeField] private AtCoTransformGameObjectInstaller _transformGameObjectInstaller;
        [SerializeField] private AtCoTransformCenterInstaller _transformCenterInstaller;

        public override void Install(IEntity entity)
        {
            _transformGameObjectInstaller.Install(entity);
            _transformCenterInstaller.Install(entity);
        }
    }
}
