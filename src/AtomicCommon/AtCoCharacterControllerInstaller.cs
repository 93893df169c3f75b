/*
 * Adds ground, move and jump values to an entity and attaches a movement behaviour that works
 * through a Unity CharacterController.
 */
using System;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoCharacterControllerInstaller : IEntityInstaller
    {
        [SerializeField] public CharacterController characterController;
        
        [SerializeField] private AtCoGroundInstaller ground;
        [SerializeField] private AtCoMoveInstaller   move;
        [SerializeField] private AtCoJumpInstaller   jump;
        
        private Vector3 _airVelocity;
        private Vector3 _airDirection;
        Vector3 _horizontalDirection;
        
        public void Install(IEntity entity)
        {
            // The sub-installers run first so the entity already holds their values when the
            // behaviour's Init reads them.
            ground.Install(entity);
            move.Install(entity);
            jump.Install(entity);

            // Without a controller the ground, move and jump values stay installed, but no
            // movement behaviour is added.
            if (characterController == null)
            {
                Debug.LogError("Character Controller is not setup!");
                return;
            }
            
            IEntityBehaviour behaviour = 
                new AtCoCharacterControllerBehaviour(new BaseFunction<bool>(() => characterController.isGrounded), 
                    new BaseAction<Vector3>(velocity =>
                    {
                        // Move is skipped while the controller is disabled.
                        if (characterController.enabled) 
                            characterController.Move(velocity);
                    }));
            entity.AddBehaviour(ref behaviour);
        }
    }
}
