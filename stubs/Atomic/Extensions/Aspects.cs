// Replacement of the Atomic.Extensions aspects: only what the game calls.
using Atomic.Entities;
using UnityEngine;

namespace Atomic.Extensions
{
    /// <summary>
    /// Effect applied to an entity and reverted with Discard.
    /// </summary>
    public interface IEntityAspect
    {
        void Apply(IEntity entity);
        void Discard(IEntity entity);
    }

    /// <summary>
    /// Aspect kept as an asset.
    /// </summary>
    public abstract class ScriptableEntityAspect : ScriptableObject, IEntityAspect
    {
        public abstract void Apply(IEntity entity);
        public abstract void Discard(IEntity entity);
    }
}
