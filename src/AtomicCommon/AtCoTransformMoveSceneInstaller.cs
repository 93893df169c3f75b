/*
 * Scene component that passes its entity to a serialized AtCoTransformMoveInstaller.
 */
using System;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoTransformMoveSceneInstaller : SceneEntityInstaller
    {
        [SerializeField]
        private AtCoTransformMoveInstaller moveInstaller;

        public override void Install(IEntity entity)
        {
            moveInstaller.Install(entity);
        }
    }
}
