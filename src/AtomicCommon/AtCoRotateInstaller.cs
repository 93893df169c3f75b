/*
 * Registers an entity's rotation data: a request, an event, a condition, and reactive speed,
 * multiplier, rotation style and rotating flag. Those come from serialized fields, so the
 * inspector and the entity share the same objects.
 */
using System;
using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoRotateInstaller : Atomic.Entities.IEntityInstaller
    {
        [SerializeField] private ReactiveVariable<float> rotateSpeed = new ReactiveVariable<float>(15);
        [SerializeField] private ReactiveVariable<float> rotateSpeedMultiplier = new ReactiveVariable<float>(1);
        [SerializeField] private ReactiveVariable<AtCoRotateEnum> rotateType = new ReactiveVariable<AtCoRotateEnum>(AtCoRotateEnum.RotateAsSlerp);
        [SerializeField] private ReactiveVariable<bool> isRotating = new ReactiveVariable<bool>();
        
        private BaseFunction<float> rotateSpeedComputed;

        public void Install(Atomic.Entities.IEntity entity)
        {
            // Computed on each read rather than stored, so later changes to either variable show
            // up: the defaults give 15 × 1 = 15, and a multiplier of 2 gives 30.
            rotateSpeedComputed = new BaseFunction<float>(() => rotateSpeed.Value * rotateSpeedMultiplier.Value);

            AtCoEntityAPI.AddRotateRequest(entity, new BaseRequest<Vector3>());
            AtCoEntityAPI.AddRotateEvent(entity, new BaseEvent<Vector3>());
            AtCoEntityAPI.AddRotateCondition(entity, new AndExpression());
            AtCoEntityAPI.AddRotateSpeed(entity, rotateSpeed);
            AtCoEntityAPI.AddRotateSpeedMultiplier(entity, rotateSpeedMultiplier);
            AtCoEntityAPI.AddRotateSpeedComputed(entity, rotateSpeedComputed);
            AtCoEntityAPI.AddRotateType(entity, rotateType);
            AtCoEntityAPI.AddIsRotating(entity, isRotating);
        }
    }
}
