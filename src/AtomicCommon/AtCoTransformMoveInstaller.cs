/*
 * Serializable installer that adds movement to an entity with a Transform by using the wrapped
 * AtCoMoveInstaller's data. Every fixed update it takes the pending move request, checks the move
 * condition, moves the Transform by the computed speed and raises the move event.
 */
using System;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoTransformMoveInstaller : IEntityInstaller
    {
        [SerializeField]
        private AtCoMoveInstaller move;
        
        private Transform _transform;
        
        public void Install(IEntity entity)
        {
            move.Install(entity);

            if (entity.HasTransform())
            {
                _transform = entity.GetTransform();
                
                entity.WhenFixedUpdate(dt =>
                {
                    // Reset each fixed step, so the flag is true only on steps that actually
                    // moved.
                    entity.GetIsMoving().Value = false;
                    
                    Vector3 moveDirection = Vector3.zero;
                    // The request is taken before the condition is checked, so a request made
                    // while movement is blocked is not kept for later steps.
                    if (!entity.GetMoveRequest().Consume(ref moveDirection)) return;
                    if (!entity.GetMoveCondition().Invoke()) return;
                    
                    if (moveDirection == Vector3.zero) return;

                    entity.GetIsMoving().Value = true;

                    _transform.AtCoTransformMoveStep(
                        moveDirection, 
                        entity.GetMoveSpeedComputed().Invoke(),
                        dt);

                    entity.GetMoveEvent().Invoke(moveDirection);
                });
            }
            else
            {
                // Without a Transform, the move data is still installed but no per-step movement
                // is registered.
                Debug.LogWarning("Transform in entity [ "+entity.Name+" ] not found");
            }
        }
    }
}
