/*
 * Connects an entity's movement, death and damage to animator parameters through an animator
 * delegate dispatcher, which it registers on the entity under two entries. On init it pushes the
 * current moving flag and speed into the animator. Reactive subscriptions then keep those values
 * in step and turn death and damage events into triggers.
 */
using Atomic.Entities;
using AtomicCommon;
using UnityEngine;
using YusamCommon;

namespace Game
{
    public class GameBaseAnimatorCharacter : SceneEntityInstaller
    {
        [SerializeField] protected YuCoAnimatorDelegateDispatcher animatorDelegateDispatcher;

        [SerializeField] protected YuCoAnimatorSpeedMultiplier moveForwardSpeedMultiplier = new();

        /// <summary>
        /// Parameter names are hashed once and shared by all instances, so the calls avoid string
        /// lookups.
        /// </summary>
        private static readonly int _isMoving = Animator.StringToHash("IsMoving");
        private static readonly int _healthDeathTrigger = Animator.StringToHash("HealthDeathTrigger");

        private static readonly int _moveSpeed = Animator.StringToHash("MoveSpeed");
        private static readonly int _moveForwardMultiplier = Animator.StringToHash("MoveForwardMultiplier");

        private static readonly int _takeDamageTrigger = Animator.StringToHash("TakeDamageTrigger");

        public override void Install(IEntity entity)
        {
            // Without a dispatcher nothing is registered or subscribed, so the entity gets no
            // animator entries at all.
            if (animatorDelegateDispatcher == null)
            {
                Debug.LogError("animatorDelegateDispatcher is null");
                return;
            }

            AtCoEntityAPI.AddAnimatorDelegateDispatcher(entity, animatorDelegateDispatcher);
            AtCoEntityAPI.AddAnimatorDispatcher(entity, animatorDelegateDispatcher);

            entity.WhenInit(() =>
            {
                animatorDelegateDispatcher.GetAnimator()
                    .SetBool(_isMoving, AtCoEntityAPI.GetIsMoving(entity).Value);
                animatorDelegateDispatcher.GetAnimator()
                    .SetFloat(_moveSpeed, AtCoEntityAPI.GetMoveSpeed(entity).Value);

                // The multiplier is initialised before its first use in converting speed.
                moveForwardSpeedMultiplier.Init();
                animatorDelegateDispatcher.GetAnimator().SetFloat(_moveForwardMultiplier,
                    moveForwardSpeedMultiplier.GetAnimatorSpeed(AtCoEntityAPI.GetMoveSpeed(entity).Value));
            });

            AtCoEntityAPI.GetMoveSpeed(entity).Subscribe(value =>
            {
                // The raw speed and the forward multiplier derived from it are updated together
                // from the same value.
                animatorDelegateDispatcher.GetAnimator().SetFloat(_moveSpeed, value);
                animatorDelegateDispatcher.GetAnimator()
                    .SetFloat(_moveForwardMultiplier, moveForwardSpeedMultiplier.GetAnimatorSpeed(value));
            });

            AtCoEntityAPI.GetIsMoving(entity).Subscribe(value =>
            {
                animatorDelegateDispatcher.GetAnimator().SetBool(_isMoving, value);
            });

            AtCoEntityAPI.GetHealthDeathEvent(entity).Subscribe(() =>
            {
                animatorDelegateDispatcher.GetAnimator().SetTrigger(_healthDeathTrigger);
            });

            // Every damage event fires the trigger, whatever its source.
            AtCoEntityAPI.GetTakeDamageEvent(entity).Subscribe(damage =>
            {
                animatorDelegateDispatcher.GetAnimator().SetTrigger(_takeDamageTrigger);
            });
        }
    }
}
