/*
 * Makes a scene entity into a pickup that the player collects either by entering its trigger or
 * through the entity's pickup action. Install tags the entity, registers that action, subscribes
 * to the trigger dispatcher on init and unsubscribes on dispose. Both routes end in TriggerTarget.
 * It plays the pickup sound, adds the configured volume to the player's shield, health, bomb or
 * bullet ammo, or level keys, and then deactivates the object. A key pickup also adds its volume
 * to the level's maximum key total at init.
 */
using Atomic.Contexts;
using Atomic.Elements;
using Atomic.Entities;
using AtomicCommon;
using UnityEngine;
using YusamCommon;

namespace Game
{
  public class GamePickupableInstaller : SceneEntityInstaller
  {
    [SerializeField] private YuCoTriggerDispatcher _triggerDispatcher;
    [SerializeField] private GamePickupableEnum _pickupableEnum;
    [SerializeField] private int _pickupableVolume = 1;
    [SerializeField] private GameSoundSo _gameSoundSo;

    public override void Install(IEntity entity)
    {
      // The asset is swapped for CreateInit's result only when one is assigned; every later use
      // checks for null.
      if (_gameSoundSo != null) _gameSoundSo = GameSoundSo.CreateInit(_gameSoundSo);
      GameEntityAPI.AddGamePickupableTag(entity);
      GameEntityAPI.AddGamePickupableAction(entity, new BaseAction(() => PickupExecute()));

      entity.WhenInit(() =>
      {
        _triggerDispatcher.OnEnter += TriggerDispatcherOnOnEnter;

        if (_pickupableEnum == GamePickupableEnum.LevelKey)
        {
          var maxKeysVariable = AtCoGameContextAPI.GetGameLevelMaxKeys(SingletonSceneContext<AtCoGameContext>.Instance);
          maxKeysVariable.Value += _pickupableVolume;
        }
      });
      entity.WhenDispose(() => _triggerDispatcher.OnEnter -= TriggerDispatcherOnOnEnter);
    }

    private void PickupExecute()
    {
      // On the action route, the target is the character currently held by the player context, not
      // whatever touched the trigger.
      var player = AtCoPlayerContextAPI.GetCharacter(AtCoGameContextAPI.GetPlayerContext(SingletonSceneContext<AtCoGameContext>.Instance)).Value;
      TriggerTarget(player);
    }

    private void TriggerTarget(IEntity targetEntity)
    {
      // Only entities with both the player tag and effects collect the pickup; any other entity
      // leaves it active.
      if (targetEntity.HasPlayerTag() && targetEntity.HasEffects())
      {
        if (_gameSoundSo != null)
        {
          _gameSoundSo.OnPickupAction.Invoke(GameSoundEnum.Pickup);
        }

        switch (_pickupableEnum)
        {
          case GamePickupableEnum.Shield:
            if (targetEntity.HasShield())
            {
              // Example: shield 80, volume 30 and max 100 give Clamp(110, 0, 100) = 100. Health
              // uses the same clamp.
              targetEntity.GetShield().Value = Mathf.Clamp(targetEntity.GetShield().Value + _pickupableVolume, 0, targetEntity.GetShieldMax().Value);
            }

            break;
          case GamePickupableEnum.Health:
            if (targetEntity.HasHealth())
            {
              targetEntity.GetHealth().Value = Mathf.Clamp(targetEntity.GetHealth().Value + _pickupableVolume, 0, targetEntity.GetHealthMax().Value);
            }

            break;
          case GamePickupableEnum.Bomb:
            if (targetEntity.HasWeaponsStorage())
            {
              // Weapons are keyed by the enum name as a string. Ammo is added without a cap, and a
              // missing weapon or ammo value changes nothing.
              if (targetEntity.GetWeaponsStorage().TryGetValue(GameWeaponEnum.Bomb.ToString(), out var weaponEntity) && weaponEntity.HasWeaponAmmo())
              {
                weaponEntity.GetWeaponAmmo().Value += _pickupableVolume;
              }
            }

            break;
          case GamePickupableEnum.Bullet:
            if (targetEntity.HasWeaponsStorage())
            {
              if (targetEntity.GetWeaponsStorage().TryGetValue(GameWeaponEnum.Shoot.ToString(), out var weaponEntity) && weaponEntity.HasWeaponAmmo())
              {
                weaponEntity.GetWeaponAmmo().Value += _pickupableVolume;
              }
            }

            break;
          case GamePickupableEnum.LevelKey:
            GameContextUseCase.GameContextLevelInstaller().GetLevel().AddLevelKey(_pickupableVolume);
            break;

        }
        // The object is hidden for any qualifying player, even when the chosen case found no
        // matching data to change.
        gameObject.SetActive(false);
      }
    }

    private void TriggerDispatcherOnOnEnter(Collider obj)
    {
      if (obj.TryGetEntity(out var entity))
      {
        TriggerTarget(entity);
      }
    }
  }
}
