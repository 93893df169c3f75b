/*
 * Temporary stun effect that appends the configured flags to whichever move, rotate and weapon
 * conditions the entity has, optionally spawning a visual prefab under its transform. On discard
 * it removes the same flag instances and destroys the visual.
 */
using System;
using System.Collections.Generic;
using Atomic.Elements;
using Atomic.Entities;
using Object = UnityEngine.Object;

namespace AtomicCommon
{
    public sealed class AtCoEffectStun : AtCoTemporaryEffect
    {
        private readonly AtCoEffectStunSo _config;
        /// <summary>
        /// Holds the instance spawned by the last apply; it stays null when the config has no
        /// prefab, and discard checks it before destroying.
        /// </summary>
        private UnityEngine.GameObject _effectGameObject;

        public AtCoEffectStun(AtCoEffectStunSo config) : base(config)
        {
            _config = config;
        }

        /// <summary>
        /// An entity qualifies if it has at least one of the three conditions; apply and discard
        /// skip the ones it lacks.
        /// </summary>
        protected override bool IsValid(IEntity entity)
        {
            return AtCoEntityAPI.HasMoveCondition(entity)
                   || AtCoEntityAPI.HasRotateCondition(entity)
                   || AtCoEntityAPI.HasWeaponsCondition(entity);
        }

        protected override void OnApply(IEntity entity)
        {
            if (_config.EffectPrefab)
            {
                // The prefab becomes a child of the entity's transform, then is shifted by the
                // config offset in world space.
                _effectGameObject = Object.Instantiate(_config.EffectPrefab, AtCoEntityAPI.GetTransform(entity));
                _effectGameObject.transform.position += _config.EffectOffset;
            }

            if (AtCoEntityAPI.HasMoveCondition(entity))
            {
                AtCoEntityAPI.GetMoveCondition(entity).Append(_config.CanMove);
            }

            if (AtCoEntityAPI.HasRotateCondition(entity))
            {
                AtCoEntityAPI.GetRotateCondition(entity).Append(_config.CanRotate);
            }

            if (AtCoEntityAPI.HasWeaponsCondition(entity))
            {
                AtCoEntityAPI.GetWeaponsCondition(entity).Append(_config.CanWeapon);
            }
        }

        protected override void OnDiscard(IEntity entity)
        {
            if (AtCoEntityAPI.HasMoveCondition(entity))
            {
                AtCoEntityAPI.GetMoveCondition(entity).Remove(_config.CanMove);
            }

            if (AtCoEntityAPI.HasRotateCondition(entity))
            {
                AtCoEntityAPI.GetRotateCondition(entity).Remove(_config.CanRotate);
            }

            if (AtCoEntityAPI.HasWeaponsCondition(entity))
            {
                AtCoEntityAPI.GetWeaponsCondition(entity).Remove(_config.CanWeapon);
            }

            if (_effectGameObject)
            {
                Object.Destroy(_effectGameObject);
            }
        }
    }
}
