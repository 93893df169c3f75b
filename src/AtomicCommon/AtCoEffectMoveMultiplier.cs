/*
 * Temporary effect that replaces an entity's move speed multiplier while it is active and writes
 * the saved value back on discard; entities without a move speed multiplier fail validation.
 */
using Atomic.Elements;
using Atomic.Entities;

namespace AtomicCommon
{
    public sealed class AtCoEffectMoveMultiplier : AtCoTemporaryEffect
    {
        private readonly IValue<float> _multiplier;
        /// <summary>
        /// Value read at the last apply; for example, a multiplier of 1 before applying 0.5 means
        /// discard writes 1 back.
        /// </summary>
        private float _oldMultiplier;

        public AtCoEffectMoveMultiplier(AtCoEffectMoveMultiplierSo config) : base(config)
        {
            _multiplier = config.Multiplier;
        }

        protected override bool IsValid(IEntity entity)
        {
            return AtCoEntityAPI.HasMoveSpeedMultiplier(entity);
        }

        protected override void OnApply(IEntity entity)
        {
            _oldMultiplier = AtCoEntityAPI.GetMoveSpeedMultiplier(entity).Value;
            AtCoEntityAPI.GetMoveSpeedMultiplier(entity).Value = _multiplier.Value;
        }

        protected override void OnDiscard(IEntity entity)
        {
            AtCoEntityAPI.GetMoveSpeedMultiplier(entity).Value = _oldMultiplier;
        }
    }
}
