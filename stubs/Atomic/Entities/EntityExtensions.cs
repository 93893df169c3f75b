// Replacement of the Atomic.Entities extension methods: only what the game calls.
using Atomic.Elements;
using UnityEngine;

namespace Atomic.Entities
{
    public static class EntityExtensions
    {
        /// <summary>
        /// Finds the entity on the GameObject; a proxy gives its source, so both lookups agree.
        /// </summary>
        public static bool TryGetEntity(this GameObject gameObject, out IEntity entity)
        {
            entity = gameObject.GetComponent<IEntity>();
            if (entity is SceneEntityProxy proxy)
                entity = proxy._source;
            return entity != null;
        }

        public static bool TryGetEntity(this Component component, out IEntity entity) =>
            component.gameObject.TryGetEntity(out entity);

        /// <summary>
        /// Ref form of IRequest.Consume (C# cannot overload on ref and out): value is left as it
        /// is when nothing is pending.
        /// </summary>
        public static bool Consume<T>(this IRequest<T> request, ref T value)
        {
            if (!request.Consume(out T pending))
                return false;
            value = pending;
            return true;
        }
    }
}
