/*
 * Adds jump elements to an entity: an AND condition, a request, an event, the height and
 * multiplier variables and a computed height built from them.
 */
using System;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    using static AtCoEntityAPI;

    [Serializable]
    public class AtCoJumpInstaller : IEntityInstaller
    {
        [SerializeField] public ReactiveVariable<float> jumpHeight           = new(1);
        [SerializeField] public ReactiveVariable<float> jumpHeightMultiplier = new(1);

        public void Install(IEntity entity)
        {
            entity.AddJumpCondition(new AndExpression());
            entity.AddJumpRequest(new BaseRequest());
            entity.AddJumpEvent(new BaseEvent());

            entity.AddJumpHeight(jumpHeight);
            entity.AddJumpHeightMultiplier(jumpHeightMultiplier);
            // Read fresh on each call, so with height 2 and multiplier 1.5 it returns 3, and later
            // edits to either variable take effect with no stored result to refresh.
            entity.AddJumpHeightComputed(new BaseFunction<float>(() =>
            {
                return jumpHeight.Value * jumpHeightMultiplier.Value;
            }));
        }
    }
}
