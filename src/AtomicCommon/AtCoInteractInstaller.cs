/*
 * Sets up an entity to search for something to interact with. It adds a reactive interactTarget to
 * the entity, mirrors whether that target is non-null into _isTargetFound, and adds an
 * AtCoInteractibleBehaviour. The behaviour gets the search sphere (center, radius, layer mask and
 * trigger handling) and a Cooldown built from _period.
 */
using System;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;
using UnityEngine.Serialization;

namespace AtomicCommon
{
    using static AtCoEntityAPI;

    [Serializable]
    public sealed class AtCoInteractInstaller : IEntityInstaller
    {
        [SerializeField]              private float                    _period = 0.1f;
        [SerializeField]              private Transform                _center;
        [SerializeField]              private float                    _radius;
        [SerializeField]              private LayerMask                _layerMask;
        [SerializeField]              private QueryTriggerInteraction _triggerInteraction;
        [SerializeField]              private ReactiveBool             _isTargetFound;
        /// <summary>
        /// The same object is added to the entity, so writes made through the entity and through
        /// this field reach the same variable.
        /// </summary>
        [HideInInspector] public      ReactiveVariable<IEntity?>       interactTarget = new();

        public void Install(IEntity entity)
        {
            entity.AddInteractTarget(interactTarget);
            // On each target change, a non-null target sets _isTargetFound true and null sets it
            // false.
            interactTarget.Subscribe(other =>
            {
                _isTargetFound.Value = other != null;
            });
            entity.AddBehaviour(new AtCoInteractibleBehaviour(
                _center,
                _radius,
                _layerMask,
                _triggerInteraction,
                new Cooldown(_period)
            ));
        }
    }
}
