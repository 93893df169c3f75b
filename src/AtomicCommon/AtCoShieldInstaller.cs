/*
 * Gives an entity a shield that absorbs incoming damage before it reaches the shield take-damage
 * event, which passes on only the part the shield did not absorb. The enabled flag, current value
 * and maximum are serialized reactive values registered on the entity. The damage action looks the
 * event up when it runs, so registering the event after the action still works. TakeDamage feeds
 * the same action and needs Install to have run.
 */
using System;
using Atomic.Elements;
using UnityEngine;
using Atomic.Entities;
using SolbetorCommon;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoShieldInstaller : IEntityInstaller
    {
        [SerializeField] private ReactiveBool _enabled = new ReactiveBool(true);
        [SerializeField] private ReactiveInt _shield = new ReactiveInt(100);
        [SerializeField] private ReactiveInt _maxShield = new ReactiveInt(100);

        private BaseAction<YuCoDamageStruct> _shieldTakeDamageAction;

        public void Install(Atomic.Entities.IEntity entity)
        {
            _shieldTakeDamageAction = new BaseAction<YuCoDamageStruct>(damageStruct =>
            {
                // dont have shield - passthrough
                if (!_enabled.Value)
                {
                    AtCoEntityAPI.GetShieldTakeDamageEvent(entity).Invoke(damageStruct);
                    return;
                }

                var currentShield = _shield.Value;

                // don't have shield - passthrough
                if (currentShield == 0)
                {
                    AtCoEntityAPI.GetShieldTakeDamageEvent(entity).Invoke(damageStruct);
                    return;
                }
                
                // Example: shield 30 and damage 10 leave 20 and pass nothing on; damage 50 gives
                // -20, so the shield drops to 0 and 20 is passed on; damage of exactly 30 empties
                // the shield and passes nothing on.
                var shieldLeft = currentShield - damageStruct.damageVolume;
                
                _shield.Value = Mathf.Max(0, shieldLeft);
                
                // shield broken - passthrough, deal damage based on unused volume
                if (shieldLeft < 0)
                {
                    damageStruct.damageVolume = Mathf.Abs(shieldLeft);
                    AtCoEntityAPI.GetShieldTakeDamageEvent(entity).Invoke(damageStruct);
                    return;
                }

                // shield eats all damage
            });
            
            AtCoEntityAPI.AddShieldEnabled(entity, _enabled);
            AtCoEntityAPI.AddShield(entity, _shield);
            AtCoEntityAPI.AddShieldMax(entity, _maxShield);
            AtCoEntityAPI.AddShieldTakeDamageAction(entity, _shieldTakeDamageAction);
            AtCoEntityAPI.AddShieldTakeDamageEvent(entity, new BaseEvent<YuCoDamageStruct>());
        }

        public void SetupShield(int newShield)
        {
            // Clamped to 0..max, so 150 with max 100 stores 100.
            _shield.Value = Mathf.Clamp(newShield, 0, _maxShield.Value);
        }

        public void ShieldRestore()
        {
            _shield.Value = _maxShield.Value;
        }

        public void ShieldZero()
        {
            _shield.Value = 0;
        }

        /// <summary>
        /// Only damageVolume is set and the other fields keep their defaults. The action is created
        /// in Install, so this needs Install first.
        /// </summary>
        public void TakeDamage(int damage)
        {
            _shieldTakeDamageAction.Invoke(new YuCoDamageStruct()
            {
                damageVolume = damage
            });
        }
    }
}
