/*
 * Scene component that passes its entity on to a serialized effects installer.
 */
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    public class AtCoEffectsSceneInstaller : SceneEntityInstaller
    {
        [SerializeField] private AtCoEffectsInstaller effectsInstaller;
        
        public override void Install(IEntity entity)
        {
            effectsInstaller.Install(entity);
        }
    }
}
