/*
 * Scene component that passes its entity to a serialized AtCoTurretInputControllerInstaller.
 */
using Atomic.Contexts;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    public sealed class AtCoTurretInputControllerSceneInstaller : SceneEntityInstaller
    {
        [SerializeField]
        private AtCoTurretInputControllerInstaller turretInputControllerInstaller;
        
        public override void Install(IEntity entity)
        {
            turretInputControllerInstaller.Install(entity);
        }
    }
}
