/*
 * Runs a timed bomb entity. Install adds a bomb tag, a progress event and an empty damage-source
 * slot to the entity, then hooks init and update callbacks. Each update ticks a countdown and
 * reports progress from 0 to 1. When the countdown expires, the bomb spawns a visual effect and a
 * sound, damages and alerts nearby entities, returns itself to its pool (or is deactivated), and
 * then resets. The countdown and progress event are fields of this asset, so each bomb must be
 * given its own copy of the asset.
 */
using System.Collections.Generic;
using AtomicCommon;
using UnityEngine;
using Atomic.Entities;
using Atomic.Elements;
using SolbetorCommon;

namespace Game
{
    [CreateAssetMenu(fileName = "GameBombEntitySo", menuName = "Game/Entities/GameBombEntitySo")]
    public class GameBombEntitySo : AtCoBaseEntityInstallerSo
    {
        /// <summary>
        /// Seconds before the spawned visual effect object is destroyed.
        /// </summary>
        public float effectLife = 3f;
        /// <summary>
        /// Countdown length in seconds, from install or reset to detonation.
        /// </summary>
        public float detonateTimer = 3f;
        public float hearRadius = 10f;
        /// <summary>
        /// Targets at or closer than this distance take full damage with an upward push; targets
        /// farther out take damage that falls off toward damageRadiusMax.
        /// </summary>
        public float damageRadiusMin = 2f;
        public float damageRadiusMax = 5f;
        public int damageVolume = 100;
        /// <summary>
        /// Used as the result buffer size in both the damage query and the hearing query.
        /// </summary>
        public int damageMaxBuffer = 32;

        public AtCoEffectSo[] coreEffects;

        public ParticleSystem visualEffect;
        public AudioClip soundEffect;

        public LayerMask damageLayerMask;
        public LayerMask obstacleMask; //All obstacle to block the explosion

        /// <summary>
        /// Receives countdown progress clamped to 0..1, and 0 after each reset; a scene installer
        /// subscribes to it to drive a progress bar.
        /// </summary>
        private readonly IEvent<float> _progressUiEvent =
            new BaseEvent<float>();
        
        /// <summary>
        /// Created in the init callback, so the update callback needs init to have run first.
        /// </summary>
        private YuCoCountDown _countDown;

        public override void Install(IEntity entity)
        {
            GameEntityAPI.AddGameBombEntityTag(entity);
            AtCoEntityAPI.AddProgressUiEvent(entity, _progressUiEvent);
            AtCoEntityAPI.AddDamageSource(entity, new ReactiveVariable<Transform>(null));
            base.Install(entity);
            entity.WhenInit(() =>
            {
                // A fresh countdown per init, so each pooled reuse starts from the full
                // detonateTimer.
                _countDown = new YuCoCountDown(detonateTimer);
                _countDown.Reset();
                _progressUiEvent.Invoke(0f);
            });
            entity.WhenUpdate(dt =>
            {
                _countDown.Tick(dt);
                // Progress is pushed every frame before the expiry check, so the UI sees the final
                // value on the detonation frame.
                _progressUiEvent.Invoke(Mathf.Clamp01(_countDown.GetProgress()));
                if (!_countDown.IsExpired())
                    return;
                if(visualEffect)
                    Destroy(Instantiate(visualEffect, AtCoEntityAPI.GetTransform(entity).position,AtCoEntityAPI.GetTransform(entity).rotation).gameObject,effectLife);
                if (soundEffect)
                    YuCoGameAudioUseCase.PoolEffectPlay(soundEffect, AtCoEntityAPI.GetTransform(entity).position);
                // Damage and hearing run before the bomb goes back to the pool, while its
                // transform still holds the detonation position.
                ExplosionTrigger(entity);
                
                // A pool is used only when the pool slot exists and has a value; otherwise the
                // object is just deactivated.
                if (AtCoEntityAPI.HasProxyEntityPool(entity) && AtCoEntityAPI.GetProxyEntityPool(entity).Value != null)
                    AtCoEntityAPI.GetProxyEntityPool(entity).Value.Return(entity);
                else
                {
                    Debug.LogWarning("Hide without pool");
                    AtCoEntityAPI.GetTransform(entity).gameObject.SetActive(false);
                }
                // The countdown is reset after the bomb is returned, so a later rent does not
                // detonate on its first update.
                _countDown.Reset();
                _progressUiEvent.Invoke(0f);
            });

        }

        /// <summary>
        /// Damage runs first, then hearing; both queries only keep entities with health that are
        /// still alive.
        /// </summary>
        public void ExplosionTrigger(IEntity entity)
        {
            TakeDamageTrigger(entity);
            HearTrigger(entity);
        }

        private void TakeDamageTrigger(IEntity entity)
        {
            List<IEntity> damageTargets = new List<IEntity>();
            // Searches damageRadiusMax around the bomb, with the bomb's own object passed in; no
            // damage is done if the call returns false.
            if(!AtCoPhysicUseCase.FindAllColliderAsEntities(AtCoEntityAPI.GetTransform(entity).gameObject,AtCoEntityAPI.GetTransform(entity).position, damageRadiusMax,
                damageMaxBuffer,ref damageLayerMask,(other)=>AtCoEntityAPI.HasHealth(other) && AtCoHealthUseCase.IsAlive(ref other),ref damageTargets))
                return;
                foreach (var damageTarget in damageTargets)
                {
                    var target = damageTarget;
                    var direction = AtCoEntityAPI.GetTransform(target).position - AtCoEntityAPI.GetTransform(entity).position;
                    var directionUnit = direction.normalized;
                    var distance = Vector3.Distance(AtCoEntityAPI.GetTransform(target).position, AtCoEntityAPI.GetTransform(entity).position);
                    // Line of sight check: if anything on obstacleMask lies between bomb and
                    // target, the target gets no damage and no effects.
                    if(Physics.Raycast(AtCoEntityAPI.GetTransform(entity).position,directionUnit, distance,obstacleMask))
                        continue;
                
                Debug.DrawLine(AtCoEntityAPI.GetTransform(target).position,AtCoEntityAPI.GetTransform(entity).position, Color.red,5f);
                if (distance <= damageRadiusMin)
                {
                    direction = AtCoEntityAPI.GetTransform(target).position - AtCoEntityAPI.GetTransform(entity).position;
                    // Close-range force is horizontal direction times twice damageVolume, with its
                    // y set to three times damageVolume; for 100 that is 200 along the direction
                    // and 300 up.
                    var hitForce = direction.normalized * (damageVolume * 2f);
                    hitForce.y = damageVolume * 3f;
                    AtCoHealthUseCase.HealthTakeDamageHit(ref target, AtCoEntityAPI.GetTransform(entity),
                        AtCoEntityAPI.GetTransform(target).position, hitForce, damageVolume);
                }
                else
                {
                    // Linear falloff: with damageRadiusMax 5, damageVolume 100 and distance 3, the
                    // weight is 0.4, so the damage is 40 and the force is the direction times 40.
                    var weightDistance = 1f - distance / damageRadiusMax;
                    var falloffDamage = Mathf.RoundToInt(damageVolume * weightDistance);
                    // Keeps damage from going negative when a target's transform is farther out
                    // than damageRadiusMax, even though it was found by that radius.
                    falloffDamage = Mathf.Clamp(falloffDamage, 0, damageVolume);
                    direction = AtCoEntityAPI.GetTransform(target).position - AtCoEntityAPI.GetTransform(entity).position;
                    var hitForce = (direction.normalized) * falloffDamage;
                    AtCoHealthUseCase.HealthTakeDamageHit(ref target, AtCoEntityAPI.GetTransform(entity),
                        AtCoEntityAPI.GetTransform(target).position, hitForce, falloffDamage);
                }

                // Effects are applied only to targets that were not blocked by an obstacle.
                EffectsApply(target);
            }
        }

        /// <summary>
        /// Creates a new effect from each configured asset for each target, so targets do not share
        /// effect instances.
        /// </summary>
        private void EffectsApply(IEntity entity)
        {
            foreach (var effectSo in coreEffects)
            {
                var effect = effectSo.Create();
                AtCoEffectUseCase.Apply(ref entity, ref effect);
            }
        }

        /// <summary>
        /// Uses the same layer mask, alive filter and buffer size as the damage query, but searches
        /// hearRadius and ignores obstacles.
        /// </summary>
        private void HearTrigger(IEntity entity)
        {
            List<IEntity> hearables = new List<IEntity>();
            if(!AtCoPhysicUseCase.FindAllColliderAsEntities(AtCoEntityAPI.GetTransform(entity).gameObject,AtCoEntityAPI.GetTransform(entity).position, hearRadius,
                damageMaxBuffer,ref damageLayerMask,(other)=>AtCoEntityAPI.HasHealth(other) && AtCoHealthUseCase.IsAlive(ref other),ref hearables))
                return;
            foreach (var hearableTarget in hearables)
            {
                var hearable = hearableTarget;
                var distance = Vector3.Distance(AtCoEntityAPI.GetTransform(hearable).position, AtCoEntityAPI.GetTransform(entity).position);
                // Weight is 0 at the bomb and 1 at the edge of hearRadius; distance 5 with radius
                // 10 gives 0.5.
                var weightDistance = distance / hearRadius;
                weightDistance = Mathf.Clamp(weightDistance, 0, 1f);
                AtCoHearUseCase.HearAction(ref hearable, AtCoEntityAPI.GetTransform(entity), weightDistance);
            }
        }

        /// <summary>
        /// Red spheres show the full-damage and falloff radii, and the yellow sphere shows the
        /// hearing radius.
        /// </summary>
        public void OnGizmosDraw(in Transform transform, in IEntity entity)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(transform.position, damageRadiusMin);
            Gizmos.DrawWireSphere(transform.position, damageRadiusMax);
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireSphere(transform.position, hearRadius);
        }

    }
    
    
}
