/*
 * Serializable installer that adds rotation to an entity with a Transform, using the wrapped
 * AtCoRotateInstaller's data. Every fixed update it takes the pending rotate direction and checks
 * the rotate condition. It then turns the Transform with the slerp, lerp or towards step chosen by
 * the entity's rotate type, scaled by the computed speed and dt, and raises the rotate event.
 */
using System;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoTransformRotateInstaller : IEntityInstaller
    {
        [SerializeField]
        private AtCoRotateInstaller rotate;
        
        private Transform _transform;
        
        public void Install(IEntity entity)
        {
            rotate.Install(entity);

            if (entity.HasTransform())
            {
                _transform = entity.GetTransform();
                
                entity.WhenFixedUpdate(dt =>
                {
                    // Cleared each step, so the flag stays true only for steps that handled a
                    // non-zero request.
                    entity.GetIsRotating().Value = false;
                    
                    Vector3 rotateDirection = Vector3.zero;
                    // The request is taken before the condition check, so a blocked request is
                    // discarded rather than carried over.
                    if (!entity.GetRotateRequest().Consume(ref rotateDirection)) return;
                    if (!entity.GetRotateCondition().Invoke()) return;
                    
                    if (rotateDirection == Vector3.zero) return;

                    entity.GetIsRotating().Value = true;

                    // The rotate type is read every step, so changing it switches the rotation
                    // style at once. A value without a case leaves the Transform unturned, but the
                    // flag and event below still fire.
                    switch (entity.GetRotateType().Value)
                    {
                        case AtCoRotateEnum.RotateAsSlerp:
                            _transform.AtCoTransformRotateStepSlerp(
                                rotateDirection, 
                                entity.GetRotateSpeedComputed().Value,
                                dt);
                            break;
                        
                        case AtCoRotateEnum.RotateAsLerp:
                            _transform.AtCoTransformRotateStepLerp(
                                rotateDirection, 
                                entity.GetRotateSpeedComputed().Value,
                                dt);
                            break;
                        
                        case AtCoRotateEnum.RotateTowards:
                            _transform.AtCoTransformRotateStepTowards(
                                rotateDirection, 
                                entity.GetRotateSpeedComputed().Value,
                                dt);
                            break;
                    }
                    
                    entity.GetRotateEvent().Invoke(rotateDirection);
                });
            }
            else
            {
                Debug.LogWarning("Transform in entity [ "+entity.Name+" ] not found");
            }
        }
    }
}
