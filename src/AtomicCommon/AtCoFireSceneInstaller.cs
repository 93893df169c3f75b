/*
 * Scene component that forwards installation to its serialized fire installer.
 */
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    public class AtCoFireSceneInstaller : SceneEntityInstaller
    {
        [SerializeField] private AtCoFireInstaller fireInstaller;

        public override void Install(IEntity entity)
        {
            fireInstaller.Install(entity);
        }
    }
}
