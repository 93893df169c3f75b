/*
 * Sets up a shooting weapon on an entity from a per-instance copy of its config: full ammo, a
 * bullet pool and a nozzle effect built once the entity initialises. Each weapon event spends one
 * round and plays the shoot animation. The ShootEnd animation event then plays the nozzle effects
 * and rents a bullet, or that step runs at once when no animator dispatcher is set.
 */
using System;
using Atomic.Contexts;
using Atomic.Elements;
using Atomic.Entities;
using AtomicCommon;
using UnityEngine;
using SolbetorCommon;

namespace Game
{
	public class GameWeaponShootSceneInstaller : GameWeaponBaseSceneInstaller
	{
		[SerializeField] private Transform          shootNozzle;
		[SerializeField] private Transform          poolContainer;
		[SerializeField] private GameWeaponShootSo configSo;
		[SerializeField] private ReactiveVariable<int> currentAmmo = new ReactiveVariable<int>();
		private                  ParticleSystem        _nozzleVisualEffect;
		private                  IAtCoGameContext      _gameContext;
		private static readonly  int                   _weaponShootTrigger = Animator.StringToHash("WeaponShootTrigger");

		public override void Install(IEntity entity)
		{
			_gameContext = SingletonSceneContext<AtCoGameContext>.Instance;

			// Works on a runtime copy, so changes to configSo stay with this weapon and leave the
			// shared asset untouched.
			configSo = Instantiate(configSo);
			
			weaponInstaller.countDown.Reset(configSo.countDown);

			base.Install(entity);

			currentAmmo.Value = configSo.capacityAmmo;
            
			entity.AddWeaponAmmo(currentAmmo);
			
			entity.WhenInit(() =>
			{
				// rename
				poolContainer.name += $" - {poolContainer.parent.name}";
				// Moving the container out of the weapon's hierarchy stops pooled bullets from
				// following the weapon; the rename above reads the old parent, so it must come
				// first.
				poolContainer.SetParent(_gameContext.GetWorldContainer());
				entity.AddBulletPool(new SceneEntityPool(configSo.bulletEntityPrefab, poolContainer));
				entity.GetBulletPool().Init(configSo.poolSize);
			});

			entity.SetWeaponKeyName(GameWeaponEnum.Shoot.ToString());

			entity.GetWeaponEvent().Subscribe(() =>
				{
					// An empty magazine ignores the event, with no animation and no bullet; with 1
					// round left the shot fires and ammo ends at 0.
					if (currentAmmo.Value <= 0) return;
					
					currentAmmo.Value--;
					if (currentAmmo.Value <= 0) currentAmmo.Value = 0;

					if (animatorDelegateDispatcher)
					{
						animatorDelegateDispatcher.GetAnimator().SetTrigger(_weaponShootTrigger);
						return;
					}

					// Without a dispatcher no animation event will ever arrive, so the ShootEnd
					// handler is called directly and fires at once.
					AnimatorDelegateDispatcherOnOnAnimEvent(GameAnimEventEnum.ShootEnd.ToString());
				}
			);

			if (animatorDelegateDispatcher)
				animatorDelegateDispatcher.OnAnimEvent += AnimatorDelegateDispatcherOnOnAnimEvent;

			entity.WhenInit(() =>
			{
				if (shootNozzle && configSo.nozzleVisualEffect)
				{
					_nozzleVisualEffect = Instantiate(configSo.nozzleVisualEffect,
						shootNozzle.position,
						shootNozzle.rotation,
						shootNozzle
					);
					_nozzleVisualEffect.Stop();
				}
			});
		}

		private void AnimatorDelegateDispatcherOnOnAnimEvent(string animevent)
		{
			if (animevent.Equals(GameAnimEventEnum.ShootEnd.ToString()))
			{
				if (configSo.nozzleAudioEffect)
				{
					YuCoGameAudioUseCase.PoolEffectPlay(configSo.nozzleAudioEffect,
						new Vector3()
					);
				}

				if (_nozzleVisualEffect)
				{
					//pulisce e riesegue
					_nozzleVisualEffect.Stop();
					_nozzleVisualEffect.Play();
				}

				RentPrefab();
			}
		}

		private void RentPrefab()
		{
			AtCoFireUseCase.BulletRentPool(
				EntityOwner,
				shootNozzle,
				configSo.life,
				configSo.speed,
				configSo.damage,
				ownerSceneEntity?.GetTransform()
			);
		}

		private void AmmoFull()
		{
			currentAmmo.Value = configSo.capacityAmmo;
		}

		private void AmmoEmpty()
		{
			currentAmmo.Value = 0;
		}
	}
}
