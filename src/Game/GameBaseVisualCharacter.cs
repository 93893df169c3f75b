/*
 * Adds sound and death visuals to a character entity. The before-death event and each take-damage
 * event play the configured sound. The after-death event spawns every non-null death prefab at the
 * entity's position and rotation, under its parent. On init, the sound asset is replaced by the
 * result of GameSoundSo.CreateInit, and animator events are forwarded to PlaySfxByAnimEvent.
 */
using Atomic.Entities;
using AtomicCommon;
using UnityEngine;

namespace Game
{
  public class GameBaseVisualCharacter : SceneEntityInstaller
  {

    public GameObject[] deathPrefabs;
    public GameSoundEnum gameSoundEnum;
    public GameSoundSo gameSoundSo;

    public override void Install(IEntity entity)
    {
      // The lambdas read gameSoundSo when they fire, so once init has run they use the asset
      // returned by CreateInit rather than the serialized one.
      entity.GetHealthDeathBeforeHandlerEvent().Subscribe(() => gameSoundSo.OnDeathAction.Invoke(gameSoundEnum));

      entity.GetHealthDeathAfterHandlerEvent().Subscribe(() =>
      {
        foreach (var deathPrefab in deathPrefabs)
        {
          // Null slots in deathPrefabs are skipped, so GameCharacterSpawner can assign an array
          // with empty entries.
          if (deathPrefab)
          {
            Instantiate(
            deathPrefab,
            entity.GetTransform().position,
            entity.GetTransform().rotation,
            entity.GetTransform().parent
            );
          }
        }
      });

      entity.WhenInit(() =>
      {
        gameSoundSo = GameSoundSo.CreateInit(gameSoundSo);
        entity.GetAnimatorDelegateDispatcher().OnAnimEvent += OnOnAnimEvent;
      });

      entity.GetTakeDamageEvent().Subscribe(damageStruct => gameSoundSo.OnDamageAction.Invoke(gameSoundEnum));
    }

    private void OnOnAnimEvent(string animEvent)
    {
      gameSoundSo.PlaySfxByAnimEvent(gameSoundEnum, animEvent);
    }
  }
}
