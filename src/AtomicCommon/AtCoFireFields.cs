/*
 * Registers firing state on an entity and drives auto-fire. Install sets up the bullet pool, then
 * adds the countdown, condition and fire type. Each fixed update ticks the countdown; on expiry it
 * restarts and, when fireAuto is true, invokes the entity's fire action.
 */
using System;
using Atomic.Elements;
using Atomic.Entities;
using SolbetorCommon;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoFireFields
    {
        public AtCoBulletFields bulletFields;
        public YuCoCountDown fireCountDown;
        public AtCoFirePointNozzle[] firePointNozzleArray;

        public int fireDamage = 1;
        public ReactiveVariable<AtCoFireTypeEnum> fireType
            = new ReactiveVariable<AtCoFireTypeEnum>(AtCoFireTypeEnum.ProjectileLine);
        public ReactiveVariable<bool> fireAuto = new ReactiveVariable<bool>(false);
        public AndExpression fireCondition = new AndExpression();

        public void Install(IEntity entity)
        {
            bulletFields.Install(entity);

            AtCoEntityAPI.AddFireCountDown(entity, fireCountDown);
            AtCoEntityAPI.AddFireCondition(entity, fireCondition);
            AtCoEntityAPI.AddFireType(entity, fireType);

            entity.WhenFixedUpdate((dt) =>
            {
                fireCountDown.Tick(dt);
                if (fireCountDown.IsExpired())
                {
                    fireCountDown.Reset();
                    if (fireAuto.Value)
                    {
                        // Looked up on each shot rather than in Install, because the fire
                        // installer adds the fire action only after this Install returns.
                        AtCoEntityAPI.GetFireAction(entity).Invoke();
                    }
                }
            });
        }
    }
}
