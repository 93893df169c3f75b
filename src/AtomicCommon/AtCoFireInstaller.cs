/*
 * Builds an entity's two fire actions on top of the fire fields. The plain action fires from every
 * fire point of every nozzle, by raycast or straight projectile depending on fire type. The
 * ballistic action fires pooled bullets from the same points and gives them an arc toward a
 * target. Both check the fire condition first, restart the fire countdown afterwards and are
 * registered on the entity, where FireAbstract and FireBallisticAbstract reach them.
 */
using System;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoFireInstaller : IEntityInstaller
    {
        [SerializeField] private AtCoFireFields fields;
        [HideInInspector] public BaseAction fireAction;
        [HideInInspector] public BaseAction<Vector3, float> fireBallisticAction;

        /// <summary>
        /// Set in Install; FireAbstract and FireBallisticAbstract read it, so they work only after
        /// Install.
        /// </summary>
        private IEntity _owner;

        public void Install(IEntity entity)
        {
            _owner = entity;
            fields.Install(entity);

            fireAction = new BaseAction(() =>
            {
                if (!fields.fireCondition.Invoke())
                {
                    return;
                }

                foreach (AtCoFirePointNozzle firePointNozzle in fields.firePointNozzleArray)
                {
                    foreach (Transform spawnFirePoint in firePointNozzle.GetFirePointNozzleArray())
                    {
                        FireActionDefault(entity, spawnFirePoint);
                    }
                }

                // Restarting the countdown after a manual shot also delays the next auto shot by a
                // full countdown.
                fields.fireCountDown.Reset();
            });

            fireBallisticAction = new BaseAction<Vector3, float>((targetPosition, ballisticParabolaHeight) =>
            {
                if (!fields.fireCondition.Invoke())
                {
                    return;
                }

                foreach (AtCoFirePointNozzle firePointNozzle in fields.firePointNozzleArray)
                {
                    foreach (Transform spawnFirePoint in firePointNozzle.GetFirePointNozzleArray())
                    {
                        FireActionTargetBallistic(entity, spawnFirePoint, targetPosition, ballisticParabolaHeight);
                    }
                }

                // Runs even when the fire type is not ballistic and no bullet was rented.
                fields.fireCountDown.Reset();
            });

            AtCoEntityAPI.AddFireAction(entity, fireAction);
            AtCoEntityAPI.AddFireBallisticAction(entity, fireBallisticAction);
        }

        private void FireActionDefault(IEntity entity, Transform firePointNozzle)
        {
            // Bullets fired from this path get a null damage source.
            Transform damageSource = null;

            // ProjectileBallistic matches neither check, so the plain action fires nothing for it.
            if (fields.fireType.Value == AtCoFireTypeEnum.RayCast)
            {
                AtCoFireUseCase.CreateRayCastFireWithImpact(entity, firePointNozzle, fields.fireDamage);
            }

            if (fields.fireType.Value == AtCoFireTypeEnum.ProjectileLine)
            {
                AtCoBulletUseCase.RentBulletWithImpact(in entity, in firePointNozzle, in fields.bulletFields.bulletLife,
                    in fields.bulletFields.bulletSpeed, in fields.fireDamage, in damageSource);
            }
        }

        private void FireActionTargetBallistic(IEntity entity, Transform firePointNozzle, Vector3 targetPosition,
            float ballisticParabolaHeight)
        {
            if (fields.fireType.Value != AtCoFireTypeEnum.ProjectileBallistic)
            {
                return;
            }

            Transform damageSource = null;

            IEntity bullet = AtCoBulletUseCase.RentBulletWithImpact(in entity, in firePointNozzle,
                in fields.bulletFields.bulletLife, in fields.bulletFields.bulletSpeed, in fields.fireDamage, in damageSource);

            // A height of zero or less leaves the rented bullet's ballistic values as they were; a
            // positive height resets the travelled distance to 0 and sets the arc from the nozzle
            // position to the target.
            if (ballisticParabolaHeight > 0)
            {
                AtCoEntityAPI.GetBallisticCurrentDistance(bullet).Value = 0f;
                AtCoEntityAPI.GetBallisticParabolaHeight(bullet).Value = ballisticParabolaHeight;
                AtCoEntityAPI.GetBallisticStartPosition(bullet).Value = firePointNozzle.position;
                AtCoEntityAPI.GetBallisticEndPosition(bullet).Value = targetPosition;
            }
        }

        public void FireAbstract()
        {
            AtCoFireUseCase.FireAbstract(in _owner);
        }

        /// <summary>
        /// Uses the target's position at call time; 8 is the default arc height.
        /// </summary>
        public void FireBallisticAbstract(Transform target, float parabolaHeight = 8f)
        {
            AtCoFireUseCase.FireBallisticAbstract(in _owner, target.position, in parabolaHeight);
        }
    }
}
