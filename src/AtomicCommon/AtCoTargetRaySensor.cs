/*
 * Casts a ray from a serialized transform through AtCoPhysicUseCase.FindEntityByRayCast to find an
 * entity that passes the caller's condition, using serialized distance, layer mask and trigger
 * settings.
 */
using System;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public sealed class AtCoTargetRaySensor
    {
        [SerializeField] private Transform _rayCastFrom = default;
        [SerializeField] private float _rayCastMaxDistance = 100;
        [SerializeField] private LayerMask _layerMask;
        [SerializeField] private QueryTriggerInteraction _queryTriggerInteraction = QueryTriggerInteraction.Collide;

        [SerializeField] private bool _isDebugging = default;
        [SerializeField] private Color _debugColor = Color.red;
        [SerializeField] private float _debugDuration = 1;

        public bool FindEntity(out IEntity entity, in Predicate<IEntity> condition)
        {
            var hasTarget = AtCoPhysicUseCase.FindEntityByRayCast(in _rayCastFrom,
                in _rayCastMaxDistance,
                in _layerMask,
                in _queryTriggerInteraction,
                in condition,
                out entity);

            // The debug ray is drawn only on a hit, and it spans the full max distance rather than
            // the distance to the hit.
            if (hasTarget && _isDebugging)
            {
                Debug.DrawRay(_rayCastFrom.position, _rayCastFrom.forward * _rayCastMaxDistance, _debugColor, _debugDuration);
            }

            return hasTarget;
        }

        /// <summary>
        /// Same lookup for callers that only need to know whether a match exists.
        /// </summary>
        public bool FindEntity(in Predicate<IEntity> condition)
        {
            return FindEntity(out _, in condition);
        }
    }
}
