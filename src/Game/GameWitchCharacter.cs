/*
 * Connects the player character entity to the HUD and to the game-over state. A health change
 * updates the HUD bar as a fraction of the maximum, and death sets the game state to failed. When
 * the entity has weapons, init shows the current bomb and slingshot ammo and subscribes to later
 * changes. The HUD is fetched lazily through InitHud before each use.
 */
using System;
using Atomic.Contexts;
using Atomic.Entities;
using AtomicCommon;
using Runtime.HUD;
using UnityEngine;
using YusamCommon;

namespace Game
{
  public class GameWitchCharacter : SceneEntityInstaller
  {

    private HUDCanvasBehaviour _hudCanvasBehaviour;

    public override void Install(IEntity entity)
    {
      // hud on data changed
      entity.GetHealth().Subscribe((value) =>
      {
        // The float cast makes the division fractional: 45 of 100 gives 0.45 rather than 0.
        var healthPercentage = value / ((float)entity.GetHealthMax().Value);
        InitHud();
        _hudCanvasBehaviour.SetHealth(healthPercentage);
      });

      entity.GetHealthDeathAfterHandlerEvent().Subscribe(() =>
      {
        AtCoGameContextAPI.GetGameState(SingletonSceneContext<AtCoGameContext>.Instance).Value = AtCoGameState.GameFail;
      });

      if (entity.HasWeaponsStorage())
      {
        // Only the presence of the storage is checked now; its contents are read when init runs.
        entity.WhenInit(ShowWeaponsAmmo);
      }

      void ShowWeaponsAmmo()
      {
        foreach (var weaponsKv in entity.GetWeaponsStorage())
        {
          if (weaponsKv.Key.Equals(GameWeaponEnum.Bomb.ToString()) && weaponsKv.Value.HasWeaponAmmo())
          {
            void OnWeaponValue(int value)
            {
              InitHud();
              _hudCanvasBehaviour.SetBombQuantity((ushort)value);
            }

            InitHud();
            _hudCanvasBehaviour.SetBombQuantity((ushort)weaponsKv.Value.GetWeaponAmmo().Value);
            // The current value is pushed once, then the subscription covers later changes; each
            // value is cast to ushort for the HUD.
            weaponsKv.Value.GetWeaponAmmo().Subscribe(OnWeaponValue);
          }

          if (weaponsKv.Key.Equals(GameWeaponEnum.Shoot.ToString()) && weaponsKv.Value.HasWeaponAmmo())
          {
            void OnWeaponValue(int value)
            {
              InitHud();
              _hudCanvasBehaviour.SetSlingshotQuantity((ushort)value);
            }

            InitHud();
            _hudCanvasBehaviour.SetSlingshotQuantity((ushort)weaponsKv.Value.GetWeaponAmmo().Value);
            weaponsKv.Value.GetWeaponAmmo().Subscribe(OnWeaponValue);
          }
        }
      }
    }

    /// <summary>
    /// Caches the HUD from GameContextUseCase on first use and fetches it again whenever the cached
    /// reference tests false.
    /// </summary>
    private void InitHud()
    {
      if (!_hudCanvasBehaviour)
      {
        _hudCanvasBehaviour = GameContextUseCase.GameHud(); // singleton
      }
    }
  }
}
