/*
 * Bomb-throwing weapon. A weapon event spends one ammo and plays a throw animation. The
 * animation's "BombBegin" event then plays install effects and rents a bomb from a pool. The
 * rented bomb is placed at bombPoint and given the pool and the owner's transform, so when it
 * detonates it damages on the owner's behalf and returns itself to the pool.
 */
using AtomicCommon;
using Atomic.Entities;
using Atomic.Elements;
using UnityEngine;
using SolbetorCommon;

namespace Game
{
    public class GameWeaponBombSceneInstaller : GameWeaponBaseSceneInstaller
    {
        [SerializeField] private Transform bombPoint, poolContainer;
        [SerializeField] private GameWeaponBombSo configSo;
        [SerializeField] private ReactiveVariable<int> currentAmmo = new();

        private ParticleSystem _installVisualEffect;

        private static readonly int _weaponBombTrigger = Animator.StringToHash("WeaponBombTrigger");
        private IAtCoGameContext _gameContext;
        private SceneEntityPool _sceneEntityPool;

        public override void Install(IEntity entity)
        {
            _gameContext = AtCoGameContext.Instance;
            // A private copy so changes to this weapon's settings do not touch the shared asset.
            configSo = Instantiate(configSo);
            // The weapon installer's countdown is set from the config before the base installs it
            // on the entity.
            weaponInstaller.countDown.Reset(configSo.countDown,0);
            
            //Base after preferences
            base.Install(entity);
            
            
            // Ammo starts full and is exposed on the entity as a reactive value.
            currentAmmo.Value = configSo.capacityAmmo;
            AtCoEntityAPI.AddWeaponAmmo(entity, currentAmmo);
            entity.WhenInit(() =>
            {
                // The pool is built on init, so bombs can only be rented after the entity has
                // initialized.
                _sceneEntityPool = new SceneEntityPool(configSo.bombPrefab, poolContainer);
                _sceneEntityPool.Init(configSo.poolSize);
                // The container is renamed after its parent and moved under the world container,
                // so pooled bombs stay in place when the holder moves.
                poolContainer.name = $"{poolContainer.name} - {poolContainer.parent.name}";
                poolContainer.SetParent(AtCoGameContextAPI.GetWorldContainer(_gameContext));
            });
            AtCoEntityAPI.SetWeaponKeyName(entity,GameWeaponEnum.Bomb.ToString());
            AtCoEntityAPI.GetWeaponEvent(entity).Subscribe(() =>
            {
                // With no ammo, the event does nothing: no animation plays, so no bomb is rented.
                // With 1 ammo, the count drops to 0 and the throw still plays.
                if (currentAmmo.Value <= 0)
                    return;
                currentAmmo.Value--;
                if (currentAmmo.Value <= 0)
                    currentAmmo.Value = 0;
                // The bomb is not spawned here; spawning waits for the animation event.
                animatorDelegateDispatcher.GetAnimator().SetTrigger(_weaponBombTrigger);
            });
            animatorDelegateDispatcher.OnAnimEvent += AnimatorDelegateDispatcherOnOnAnimEvent;

            entity.WhenInit(() =>
            {
                if (bombPoint && configSo.installVisualEffect)
                {
                    // The effect is parented to bombPoint and stopped, so it only plays on each
                    // throw.
                    _installVisualEffect = Instantiate(configSo.installVisualEffect, bombPoint.position, bombPoint.rotation, bombPoint);
                    _installVisualEffect.Stop(true);
                }
            });
            
            
        }

        private void AnimatorDelegateDispatcherOnOnAnimEvent(string animevent)
        {
            if (animevent.Equals("BombBegin"))
            {
                // The sound is played at the world origin, not at the bomb point.
                if (configSo.installAudioEffect)
                    YuCoGameAudioUseCase.PoolEffectPlay(configSo.installAudioEffect, Vector3.zero);
                if (_installVisualEffect)
                {
                    // Stopping before playing restarts the effect even if it is still running from
                    // a previous throw.
                    _installVisualEffect.Stop(true); 
                    _installVisualEffect.Play(true);
                }

                RentPrefab();
            }
        }

        private void RentPrefab()
        {
            var bomb = _sceneEntityPool.Rent();
            AtCoEntityAPI.GetTransform(bomb).SetPositionAndRotation(bombPoint.position, bombPoint.rotation);
            // Setting the pool lets the bomb return itself after detonation instead of only being
            // deactivated.
            AtCoEntityAPI.GetProxyEntityPool(bomb).Value = _sceneEntityPool;
            // The damage source is null when no owner scene entity is assigned.
            AtCoEntityAPI.GetDamageSource(bomb).Value = ownerSceneEntity is null ? null : AtCoEntityAPI.GetTransform(ownerSceneEntity);

        }

        #region Preferences

        /// <summary>
        /// Refills ammo to the configured capacity.
        /// </summary>
        private void AmmoFull()
        {
            currentAmmo.Value = configSo.capacityAmmo;
        }

        private void AmmoEmpty()
        {
            currentAmmo.Value = 0;
        }

        #endregion


    }
}
