/*
 * Adds movement elements to an entity: a Vector3 request and event, an AND condition, the speed
 * and multiplier variables, a computed speed and an isMoving flag.
 */
using System;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    using static AtCoEntityAPI;

    [Serializable]
    public class AtCoMoveInstaller : IEntityInstaller
    {
        [SerializeField] ReactiveVariable<float> moveSpeed           = new(3.5f);
        [SerializeField] ReactiveVariable<float> moveSpeedMultiplier = new(1);
        [SerializeField] ReactiveVariable<bool>  isMoving            = new();

        public void Install(IEntity entity)
        {
            entity.AddMoveRequest(new BaseRequest<Vector3>());
            entity.AddMoveEvent(new BaseEvent<Vector3>());
            entity.AddMoveCondition(new AndExpression());

            entity.AddMoveSpeed(moveSpeed);
            entity.AddMoveSpeedMultiplier(moveSpeedMultiplier);
            // Read on each call, so the default speed 3.5 with multiplier 2 gives 7.
            entity.AddMoveSpeedComputed(new BaseFunction<float>(() =>
            {
                return moveSpeed.Value * moveSpeedMultiplier.Value;
            }));

            // Only registered here; nothing in this installer writes isMoving.
            entity.AddIsMoving(isMoving);
        }
    }
}
