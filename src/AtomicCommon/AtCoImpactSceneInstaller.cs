/*
 * Scene component that forwards installation to a serialized AtCoImpactInstaller, so impact
 * settings live on a scene object.
 */
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    public class AtCoImpactSceneInstaller : SceneEntityInstaller
    {
        [SerializeField] private AtCoImpactInstaller impactInstaller = null!;

        public override void Install(IEntity entity) => impactInstaller.Install(entity);
    }
}
