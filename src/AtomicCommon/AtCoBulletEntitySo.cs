/*
 * Turns an entity into a pooled bullet and runs its flight each fixed step. Install puts the
 * visual model under the entity's container, sets it up for trigger hits and adds the bullet and
 * ballistic values to the entity. Enable starts the life timer from the entity's bullet life.
 * OnFixedUpdate then either flies straight, turning toward a found target if homing is on, or
 * follows a parabola while the parabola height is above zero. A trigger hit, an expired timer or
 * the end of the parabola calls DisableBullet, which clears the target and hands the entity back
 * to its pool.
 */
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;
using SolbetorCommon;

namespace AtomicCommon
{
    [CreateAssetMenu(fileName = nameof(AtCoBulletEntitySo), 
        menuName = "AtCo/Entities/" + nameof(AtCoBulletEntitySo))]
    public class AtCoBulletEntitySo : AtCoBaseEntityInstallerSo
    {
        public GameObject bulletPrefab;
        
        public AudioClip hitSFX;
        public ParticleSystem hitVFX;

        public bool targetAuto;
        public LayerMask targetMask;
        public float targetSearchRadius = 10f;
        public int targetBufferSize = 16;
        public float targetRotationSpeed = 200f;
        public float targetMaxTurnAngle = 30f;
        public LayerMask takeDamageLayerMask;

        /// <summary>
        /// Each bullet needs its own copy of this asset, because this timer and _targetEntity hold
        /// per-flight state.
        /// </summary>
        private readonly YuCoCountDown _lifeTimer = new (0);

        private IEntity _targetEntity;

        /// <summary>
        /// Unity's Instantiate copies the asset, so the timer and target fields are not shared
        /// between bullets.
        /// </summary>
        public AtCoBulletEntitySo InstantiateSelf()
        {
            return Instantiate(this);
        }

        public override void Install(IEntity entity)
        {
            base.Install(entity);

            // From here on the field holds the spawned instance, not the prefab asset.
            bulletPrefab = Instantiate(bulletPrefab, 
                entity.GetBulletVisualContainer().position,
                entity.GetBulletVisualContainer().rotation,
                entity.GetBulletVisualContainer());

            // Unity sends trigger events only to colliders, so a visual without one logs an error
            // and gets none of the setup below.
            if (!bulletPrefab.TryGetComponent(out Collider bulletCollider))
            {
                Debug.LogError($"Collider in [ {nameof(bulletPrefab)} ] not found!");
                return;
            }
            bulletCollider.isTrigger = true;

            if (!bulletPrefab.TryGetComponent(out YuCoTriggerDispatcher bulletTriggerDispatcher))
            {
                bulletTriggerDispatcher = bulletPrefab.AddComponent<YuCoTriggerDispatcher>();
            }

            if (!bulletPrefab.TryGetComponent(out Rigidbody rb))
            {
                rb = bulletPrefab.AddComponent<Rigidbody>();
            }
            // A trigger needs a Rigidbody on one side to raise events; making it kinematic keeps
            // physics from moving it, since only the move use cases change the transform.
            rb.useGravity = false;
            rb.isKinematic = true;
            rb.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
            rb.interpolation = RigidbodyInterpolation.None;

            if (!bulletPrefab.TryGetComponent(out SceneEntityProxy proxy)) 
                proxy = bulletPrefab.AddComponent<SceneEntityProxy>();
            // The visual's proxy gets the same source as the container's proxy.
            proxy._source = entity.GetBulletVisualContainer().GetComponent<SceneEntityProxy>()._source;

            entity.AddBulletTag();
            entity.AddBulletTriggerDispatcher(bulletTriggerDispatcher);
            entity.AddBulletSpeed(new ReactiveVariable<float>());
            entity.AddBulletDamage(new ReactiveVariable<int>());
            entity.AddBulletDamageSource(new ReactiveVariable<Transform>());
            entity.AddBulletLife(new ReactiveVariable<float>());
            
            entity.AddBallisticCurrentDistance(new ReactiveFloat());
            entity.AddBallisticParabolaHeight(new ReactiveVariable<float>());
            entity.AddBallisticStartPosition(new ReactiveVector3(Vector3.zero));
            entity.AddBallisticEndPosition(new ReactiveVector3(Vector3.zero));
            
            // Order matters here: the impact is tried before anything else, and the reach passed
            // is one fixed step of travel, e.g. speed 50 × 0.02 s = 1 unit.
            entity.GetBulletTriggerDispatcher().OnEnter += other =>
            {
                AtCoImpactUseCase.TryToCreateImpact(entity, entity.GetBulletSpeed().Value * Time.fixedDeltaTime);
                
                if (!other.TryGetComponent(out IEntity otherEntity))
                {
                    // A collider with no entity, such as level geometry, ends the bullet without
                    // hit effects.
                    DisableBullet(entity);
                    return;
                }
                    
                // When two bullets touch, both keep flying.
                if (otherEntity.HasBulletTag()) return;
                // Layer test by bit mask, e.g. layer 8 gives 1 << 8 = 256, and damage is dealt
                // only if that bit is set in takeDamageLayerMask.
                if (otherEntity.HasTransform() && ((1 << otherEntity.GetTransform().gameObject.layer) & takeDamageLayerMask.value) != 0)
                {
                    Transform bulletDamageSource = entity.GetBulletDamageSource().Value;
                    int bulletDamage = entity.GetBulletDamage().Value;
                    AtCoHealthUseCase.HealthTakeDamage(in otherEntity, in bulletDamageSource, in bulletDamage);
                }
                
                // Any entity that is not a bullet ends the flight and plays hit effects, whether
                // or not it took damage.
                DisableBullet(entity);
                Hit(entity);
            };
        }
        
        public override void Enable(in IEntity entity)
        {
            _lifeTimer.Reset(entity.GetBulletLife().Value);
        }
        
        public override void OnFixedUpdate(in IEntity entity, in float deltaTime)
        {
            _lifeTimer.Tick(deltaTime);
            // The bullet still moves for the rest of this step after being handed back.
            if (_lifeTimer.IsExpired())
            {
                DisableBullet(entity);
            }

            // Zero or less means straight flight; DisableBullet resets the height to 0, so a
            // reused bullet flies straight unless the renter sets a height again.
            if (entity.GetBallisticParabolaHeight().Value <= 0)
            {
                if (targetAuto)
                {
                    // A target is searched only while none is held, and the first one found stays
                    // until DisableBullet clears it.
                    if (_targetEntity == null)
                    {
                        GameObject source = entity.GetTransform().gameObject;
                        Vector3 center = entity.GetTransform().position;

                        if (AtCoPhysicUseCase.FindClosestColliderAsEntity(
                            source, center, targetSearchRadius, targetBufferSize, targetMask, Predicate, out IEntity result))
                        {
                            _targetEntity = result;
                        }

                        bool Predicate(IEntity other)
                        {
                            // Only living entities with an active centre transform can become
                            // targets.
                            return other.HasTransformCenter() && AtCoHealthUseCase.IsAlive(in other) &&
                                   other.GetTransformCenter().gameObject.activeSelf;
                        }
                    }

                    if (_targetEntity != null)
                    {
                        Vector3 direction = _targetEntity.GetTransformCenter().position - entity.GetTransform().position;
                        Quaternion targetRotation = Quaternion.LookRotation(direction.normalized);
                        
                        // Turn step in degrees, e.g. 200 °/s × 0.02 s = 4°, cut to
                        // targetMaxTurnAngle (30) only when a frame takes 0.15 s or more; it uses
                        // Time.deltaTime, not the deltaTime argument.
                        float step = targetRotationSpeed * Time.deltaTime;
                        if (step >= targetMaxTurnAngle) step = targetMaxTurnAngle;
                        entity.GetTransform().rotation = Quaternion.RotateTowards(entity.GetTransform().rotation, targetRotation, step);
                    }
                }

                AtCoMoveUseCase.MoveStepByDirection(
                    entity.GetTransform(), entity.GetBulletSpeed().Value, in deltaTime, entity.GetTransform().forward);
            }
            else
            {
                // The position before the move lets RotateToTrajectory face the bullet along the
                // path it just took.
                Vector3 oldPosition = entity.GetTransform().position;
                AtCoMoveUseCase.MoveStepBallistic(in entity, entity.GetBulletSpeed().Value, in deltaTime, out bool isEnded);
                AtCoRotateUseCase.RotateToTrajectory(in entity, oldPosition);
                if (isEnded)
                    DisableBullet(entity);
            }
        }
        
        private void DisableBullet(IEntity entity)
        {
            _targetEntity = null;
            
            // Resetting the height puts a pooled bullet back into straight-flight mode for its
            // next use.
            entity.GetBallisticParabolaHeight().Value = 0;
            if (entity.HasBulletPool())
            {
                entity.GetBulletPool().Return(entity);
            }
        }

        private void Hit(IEntity entity)
        {
            if (hitSFX)
            {
                YuCoGameAudioUseCase.PoolEffectPlay(hitSFX);
            }
            
            if (hitVFX)
            {
                ParticleSystem particle = Instantiate(hitVFX, 
                    entity.GetTransform().position,
                    entity.GetTransform().rotation);
                // The particle object is destroyed after one run of its main duration.
                float durationVFX = particle.main.duration;
                Destroy(particle.gameObject, durationVFX);
            }
        }
    }
}
