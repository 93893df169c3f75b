/*
 * Scene-component wrapper that runs the serialized vehicle input controller installer on the
 * entity at install time.
 */
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    public class AtCoTransformVehicleInputControllerSceneInstaller : SceneEntityInstaller
    {
        [SerializeField] private AtCoTransformVehicleInputControllerInstaller _vehicleControllerInstaller;
        
        public override void Install(IEntity entity)
        {
            _vehicleControllerInstaller.Install(entity);
        }
    }
}
