/*
 * Each fixed step, searches a sphere of _radius around the entity's transform for the closest
 * collider whose entity passes a filter, and stores the result in the entity's reactive target.
 * The filter keeps living units that have health and a team, and drops teammates unless the
 * entity's fire-friendly flag is set.
 */
using System;
using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public sealed class AtCoTargetSphereSensorInstaller : Atomic.Entities.IEntityInstaller
    {
        [SerializeField] private bool _isDebugging = true;
        [SerializeField] public float _radius = 10;
        [SerializeField] private int _bufferSize = 32;
        [SerializeField] private LayerMask _layerMask;
        
        public void Install(Atomic.Entities.IEntity entity)
        {
            // Runs every fixed step and always overwrites the target with what the search outputs,
            // including when nothing matched.
            entity.WhenFixedUpdate(dt =>
            {
                var reactiveTargetEntity = AtCoEntityAPI.GetTargetReactiveEntity(entity);

                // The search is the left operand, so it runs whether or not debugging is on. The
                // Has checks come before the getters, so short-circuit && calls the getters only
                // on entities that hold those values.
                if (AtCoPhysicUseCase.FindClosestColliderAsEntity(AtCoEntityAPI.GetTransform(entity).gameObject,
                    AtCoEntityAPI.GetTransform(entity).position,
                    in _radius,
                    in _bufferSize,
                    in _layerMask,
                    other => AtCoEntityAPI.HasUnitTag(other) 
                          && AtCoEntityAPI.HasHealth(other) 
                          && AtCoHealthUseCase.IsAlive(in other)
                          && AtCoEntityAPI.HasTeam(other)
                          && AtCoEntityAPI.HasTeam(entity)
                          && (AtCoEntityAPI.GetTeamIsFireFriendly(entity).Value || AtCoEntityAPI.GetTeam(other).Value != AtCoEntityAPI.GetTeam(entity).Value),
                    out var closestEntity) && _isDebugging)
                {
                    // Debug sphere shows only while a target is found and lasts 0.2 s.
                    AtCoDebugDrawHelper.DrawSphere(AtCoEntityAPI.GetTransform(entity).position, Quaternion.identity, _radius, Color.red, 0.2f);
                }

                reactiveTargetEntity.Value = closestEntity;
            });
        }
    }
}
