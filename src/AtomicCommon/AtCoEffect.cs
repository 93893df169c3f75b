/*
 * Base for runtime effects: it holds the asset that made it, exposes that asset's name,
 * description and icon, and leaves Apply and Discard to subclasses.
 */
using Atomic.Entities;
using Atomic.Extensions;
using UnityEngine;

namespace AtomicCommon
{
    public abstract class AtCoEffect : IEntityAspect
    {
        private readonly AtCoEffectSo _config;
        
        public string Name        => _config.Name;
        public string Description => _config.Description;
        public Sprite Icon        => _config.Icon;
        
        protected AtCoEffect(AtCoEffectSo config)
        {
            _config = config;
        }

        public abstract void Apply(IEntity entity);
        public abstract void Discard(IEntity entity);
    }
}
