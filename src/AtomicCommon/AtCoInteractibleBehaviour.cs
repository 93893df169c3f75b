/*
 * Each fixed update ticks a cooldown. Only when it has expired does it reset it and ask
 * AtCoInteractUseCase for the closest interactible within the radius around the center's current
 * position, then store the result in the entity's InteractTarget. The cooldown spaces out these
 * physics queries, and between expirations the stored target keeps its last value.
 */
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    /// <summary>
    /// Every cooldown period, writes the closest interactible around the center (or null) into the
    /// entity's InteractTarget.
    /// </summary>
    public sealed class AtCoInteractibleBehaviour : IEntityBehaviour, IEntityFixedUpdate
    {
        private readonly Transform _center;
        private readonly float _radius;
        private readonly LayerMask _layerMask;
        private readonly QueryTriggerInteraction _triggerInteraction;
        private readonly Cooldown _cooldown;

        public AtCoInteractibleBehaviour(Transform center, float radius, LayerMask layerMask,
            QueryTriggerInteraction triggerInteraction, Cooldown cooldown)
        {
            _center = center;
            _radius = radius;
            _layerMask = layerMask;
            _triggerInteraction = triggerInteraction;
            _cooldown = cooldown;
        }

        public void OnFixedUpdate(in IEntity entity, in float deltaTime)
        {
            // The tick runs before the expiry check, so a period equal to one step queries on
            // every step.
            _cooldown.Tick(deltaTime);
            if (!_cooldown.IsExpired())
            {
                return;
            }

            // The reset comes before the query, so the next period starts counting from this step.
            _cooldown.Reset();
            AtCoInteractUseCase.FindClosest(_center.position, _radius, _layerMask, _triggerInteraction,
                out var target);
            entity.GetInteractTarget().Value = target;
        }
    }
}
