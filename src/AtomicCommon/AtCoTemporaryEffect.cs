using Atomic.Entities;

namespace AtomicCommon
{
    /// <summary>
    /// Effect that applies only when IsValid and discards itself through AtCoEffectUseCase once
    /// its config's Duration has run out (entity updates count the time). One instance serves one
    /// entity.
    /// </summary>
    public abstract class AtCoTemporaryEffect : AtCoEffect
    {
        private readonly AtCoTemporaryEffectSo _config;
        private bool _isApplied;
        private bool _isTimed;
        private float _timeLeft;

        protected AtCoTemporaryEffect(AtCoTemporaryEffectSo config) : base(config)
        {
            _config = config;
        }

        public override void Apply(IEntity entity)
        {
            if (!IsValid(entity))
            {
                return;
            }

            OnApply(entity);
            _isApplied = true;
            _timeLeft = _config.Duration.Value;

            // Entities have no unsubscribe, so the timer is registered once per instance.
            if (!_isTimed)
            {
                _isTimed = true;
                entity.WhenUpdate(deltaTime =>
                {
                    if (_isApplied && (_timeLeft -= deltaTime) <= 0f)
                    {
                        AtCoEffectUseCase.Discard(entity, this);
                    }
                });
            }
        }

        public override void Discard(IEntity entity)
        {
            if (!_isApplied)
            {
                return;
            }

            _isApplied = false;
            OnDiscard(entity);
        }

        protected abstract bool IsValid(IEntity entity);
        protected abstract void OnApply(IEntity entity);
        protected abstract void OnDiscard(IEntity entity);
    }
}
