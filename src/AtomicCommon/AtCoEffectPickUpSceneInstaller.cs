/*
 * Scene component that forwards installation to its serialized pickup installer.
 */
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    public sealed class AtCoEffectPickUpSceneInstaller : SceneEntityInstaller
    {
        [SerializeField] private AtCoEffectPickUpInstaller pickUpInstaller;

        public override void Install(IEntity entity)
        {
            pickUpInstaller.Install(entity);
        }
    }
}
