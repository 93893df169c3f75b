/*
 * Applies an effect aspect to entities that enter a trigger and discards it when they leave,
 * driven by the trigger dispatcher's enter and exit events. Init subscribes the two handlers and
 * Dispose unsubscribes the same ones, so they are attached only between the entity's init and its
 * dispose.
 */
using Atomic.Entities;
using Atomic.Extensions;
using UnityEngine;
using SolbetorCommon;

namespace AtomicCommon
{
    public sealed class AtCoEffectAreaBehaviour : IEntityInit, IEntityBehaviour, IEntityDispose
    {
        private readonly IEntityAspect _effect;
        private readonly YuCoTriggerDispatcher _trigger;

        public AtCoEffectAreaBehaviour(IEntityAspect effect, YuCoTriggerDispatcher trigger)
        {
            _effect = effect;
            _trigger = trigger;
        }

        public void Init(in IEntity entity)
        {
            _trigger.OnEnter += OnTriggerEntered;
            _trigger.OnExit += OnTriggerExited;
        }

        public void Dispose(in IEntity entity)
        {
            _trigger.OnEnter -= OnTriggerEntered;
            _trigger.OnExit -= OnTriggerExited;
        }

        private void OnTriggerEntered(Collider collider)
        {
            // Colliders without an IEntity component are ignored, here and on exit alike.
            if (collider.TryGetComponent(out IEntity entity))
            {
                _effect.Apply(entity);
            }
        }

        private void OnTriggerExited(Collider collider)
        {
            if (collider.TryGetComponent(out IEntity entity))
            {
                _effect.Discard(entity);
            }
        }
    }
}
