/*
 * Installers that add weapon data and behaviour to entities. A single weapon gets a
 * cooldown-guarded action that raises the weapon event once the cooldown has expired and its
 * condition passes; the cooldown ticks on the entity's update. A weapon holder stores scene weapon
 * entities by key name at init and forwards a keyed request to the matching weapon's action.
 */
using System;
using System.Collections.Generic;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;
using YusamCommon;

namespace AtomicCommon
{
	[Serializable]
	public class AtCoWeaponInstaller : IEntityInstaller {
		public YuCoCountDown countDown = new YuCoCountDown(1f);

		public void Install(IEntity entity) {
			AtCoEntityAPI.AddWeaponKeyName(entity, String.Empty);
			AtCoEntityAPI.AddWeaponAction(entity, new BaseAction(() =>
			{
				if(!countDown.IsExpired()) return;
				// The cooldown resets before the condition is checked, so an attempt blocked by
				// the condition still starts a new wait.
				countDown.Reset();
				if(!AtCoEntityAPI.GetWeaponCondition(entity).Invoke()) return;
				AtCoEntityAPI.GetWeaponEvent(entity).Invoke();
			}));
			AtCoEntityAPI.AddWeaponCondition(entity, new AndExpression());
			AtCoEntityAPI.AddWeaponEvent(entity,new BaseEvent());
			AtCoEntityAPI.AddWeaponEnterEvent(entity, new BaseEvent());
			AtCoEntityAPI.AddWeaponExitEvent(entity, new BaseEvent());
			
			entity.WhenUpdate(countDown.Tick);
		}
	}

	[Serializable]
	public class AtCoWeaponsInstaller : IEntityInstaller
	{
		[SerializeField] private SceneEntity[] weapons;
		
		public void Install(IEntity entity)
		{
			AtCoEntityAPI.AddWeaponsStorage(entity, weaponsStorage);
			AtCoEntityAPI.AddWeaponsCondition(entity, new AndExpression());
			
			entity.WhenInit(() =>
			{
				// TryAdd keeps the first weapon for a duplicate key name and ignores later ones,
				// including weapons that all still have the empty default name.
				foreach (var weapon in weapons) {
					weaponsStorage.TryAdd(AtCoEntityAPI.GetWeaponKeyName(weapon), weapon);
				}
			});
			AtCoEntityAPI.AddWeaponsAction(entity, new BaseAction<string>((weaponKeyName) =>
			{
				if (!AtCoEntityAPI.GetWeaponsCondition(entity).Invoke()) return;
				
				// An unknown key name does nothing.
				if (weaponsStorage.TryGetValue(weaponKeyName, out var value)) {
					AtCoEntityAPI.GetWeaponAction(value).Invoke();
				}
			}));
		}
		
		private void WeaponInvoke(string weaponKeyName)
		{
			if (weaponsStorage.TryGetValue(weaponKeyName, out var value)) {
				AtCoEntityAPI.GetWeaponAction(value).Invoke();
			}
		}
		
		private Dictionary<string, IEntity> weaponsStorage = new Dictionary<string, IEntity>();
	}

}
