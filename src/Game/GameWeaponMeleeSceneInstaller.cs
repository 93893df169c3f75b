/*
 * Melee weapon that hits through a trigger volume. A weapon event only plays the attack animation.
 * The animation's "MeleeDamage" event plays hit effects and raises a one-shot damage request. The
 * next trigger stay callback consumes that request and damages the entity on the touching
 * collider, while enter and exit callbacks consume and discard it.
 */
using AtomicCommon;
using Atomic.Entities;
using Atomic.Elements;
using UnityEngine;
using SolbetorCommon;

namespace Game
{
    public class GameWeaponMeleeSceneInstaller : GameWeaponBaseSceneInstaller
    {
        [SerializeField] private YuCoTriggerDispatcher triggerDispatcher;
        [SerializeField] private Transform hitVisualEffectContainer;
        [SerializeField] private GameWeaponMeleeSo configSo;
        
        private ParticleSystem _hitVisualEffect;
        /// <summary>
        /// A single pending flag: one animation hit allows at most one damage application.
        /// </summary>
        private readonly IRequest requestDamage = new BaseRequest();
        
        private static readonly int _weaponMeleeTrigger = Animator.StringToHash("WeaponMeleeTrigger");


        public override void Install(IEntity entity)
        {
            configSo = Instantiate(configSo);
            // The countdown is set from the config before base.Install, matching the bomb weapon's
            // order.
            weaponInstaller.countDown.Reset(configSo.countDown,0);
            //Install after Prefs
            base.Install(entity);
            
            
            // An ammo variable is registered but never changed here, and the weapon event does not
            // check it.
            AtCoEntityAPI.AddWeaponAmmo(entity, new ReactiveVariable<int>());
            AtCoEntityAPI.SetWeaponKeyName(entity,GameWeaponEnum.Melee.ToString());
            AtCoEntityAPI.GetWeaponEvent(entity).Subscribe(() =>
            {
                animatorDelegateDispatcher.GetAnimator().SetTrigger(_weaponMeleeTrigger);
            });
            animatorDelegateDispatcher.OnAnimEvent += AnimatorDelegateDispatcherOnOnAnimEvent;
            
            
            triggerDispatcher.OnEnter += TriggerDispatcherOnOnEnter;
            triggerDispatcher.OnExit += TriggerDispatcherOnOnExit;
            triggerDispatcher.OnStay += TriggerDispatcherOnOnStay;

            entity.WhenInit(() =>
            {
                // The effect is created only when both the container and the configured effect
                // exist.
                if (hitVisualEffectContainer && configSo.hitVisualEffect)
                {
                    _hitVisualEffect = Instantiate(configSo.hitVisualEffect, hitVisualEffectContainer.position, hitVisualEffectContainer.rotation, hitVisualEffectContainer);
                    _hitVisualEffect.Stop(true);
                }
            });
        }

        private void AnimatorDelegateDispatcherOnOnAnimEvent(string animevent)
        {
            if (animevent.Equals("MeleeDamage"))
            {
                if (configSo.hitAudioEffect)
                    YuCoGameAudioUseCase.PoolEffectPlay(configSo.hitAudioEffect, Vector3.zero);
                if (_hitVisualEffect)
                {
                    _hitVisualEffect.Stop(true); 
                    _hitVisualEffect.Play(true);
                }
                // The request only marks that damage is due; the damage itself happens in the stay
                // callback.
                requestDamage.Invoke();
            }
        }

        private void TriggerDispatcherOnOnStay(Collider obj)
        {
            // The request is consumed before the entity lookup, so a hit on a collider without an
            // entity is spent and lost.
            if (!requestDamage.Consume() || !obj.TryGetEntity(out var other))
                return;
            // Damage is credited to the owner's transform, or to null when no owner is assigned.
            AtCoHealthUseCase.HealthTakeDamage(ref other, ownerSceneEntity is null ? null : AtCoEntityAPI.GetTransform(ownerSceneEntity),
                configSo.damage);
        }

        private void TriggerDispatcherOnOnExit(Collider obj)
        {
            // Leaving the volume discards any pending hit, so it cannot land on a later contact.
            requestDamage.Consume();
        }

        private void TriggerDispatcherOnOnEnter(Collider obj)
        {
            // Entering also discards a pending hit, so damage lands only through a stay callback
            // after the animation event.
            requestDamage.Consume();
        }
    }
}
