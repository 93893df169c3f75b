/*
 * Swaps an entity's move-speed multiplier for a configured constant on Apply and restores the
 * saved earlier value on Discard; entities without that multiplier are left untouched.
 */
using Atomic.Entities;
using Atomic.Extensions;
using UnityEngine;
using Atomic.Elements;

namespace AtomicCommon
{
    [CreateAssetMenu(fileName = "AtCoMoveMultiplierAspectSo", menuName = "AtCo/Aspects/AtCoMoveMultiplierAspectSo")]
    public sealed class AtCoMoveMultiplierAspectSo : ScriptableEntityAspect
    {
        [SerializeField]
        private Const<float> _multiplier;
        
        /// <summary>
        /// Holds the value saved by the most recent Apply, which Discard writes back; before any
        /// Apply it is 0.
        /// </summary>
        private float _oldMultiplier;

        public override void Apply(IEntity entity)
        {
            if (entity.TryGetMoveSpeedMultiplier(out var multiplierVariable))
            {
                _oldMultiplier = multiplierVariable.Value;
                multiplierVariable.Value = _multiplier.Value;
            }
        }

        public override void Discard(IEntity entity)
        {
            if (entity.TryGetMoveSpeedMultiplier(out var multiplierVariable))
                multiplierVariable.Value = _oldMultiplier;
        }
    }
}
