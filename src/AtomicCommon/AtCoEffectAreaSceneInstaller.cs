/*
 * Scene component that forwards entity installation to its serialized effect-area installer and
 * does no work of its own.
 */
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    public sealed class AtCoEffectAreaSceneInstaller : SceneEntityInstaller
    {
        [SerializeField] private AtCoEffectAreaInstaller areaInstaller;

        public override void Install(IEntity entity)
        {
            areaInstaller.Install(entity);
        }
    }
}
