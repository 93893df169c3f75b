/*
 * Makes a scene entity react when the player enters its trigger. It subscribes to the dispatcher
 * on init and unsubscribes on dispose. The configured kind decides the effect: a level-key trigger
 * fires only if the level accepts the required key count, a button fires at once, and a level
 * finish sets the game state to complete. Whenever it fires, it plays the pickup sound if one is
 * set, invokes onTriggered and deactivates the object.
 */
using Atomic.Contexts;
using Atomic.Entities;
using AtomicCommon;
using UnityEngine;
using UnityEngine.Events;
using YusamCommon;

namespace Game
{
  public class GameTriggerableInstaller : SceneEntityInstaller
  {
    [SerializeField] private YuCoTriggerDispatcher _triggerDispatcher;
    [SerializeField] private GameTriggerableEnum _triggerableEnum;
    [SerializeField] private int _triggerableCount = 1;
    [SerializeField] private GameSoundSo _gameSoundSo;

    public UnityEvent onTriggered;

    public override void Install(IEntity entity)
    {
      if (_gameSoundSo != null) _gameSoundSo = GameSoundSo.CreateInit(_gameSoundSo);
      entity.WhenInit(() => _triggerDispatcher.OnEnter += TriggerDispatcherOnOnEnter);
      entity.WhenDispose(() => _triggerDispatcher.OnEnter -= TriggerDispatcherOnOnEnter);
    }

    /// <summary>
    /// Public so the key count a LevelKey trigger requires can be set from outside.
    /// </summary>
    public void SetTriggerableCount(int value)
    {
      _triggerableCount = value;
    }

    /// <summary>
    /// Targets the player context's current character instead of a colliding entity.
    /// </summary>
    private void TriggerExecute()
    {
      var player = AtCoPlayerContextAPI.GetCharacter(AtCoGameContextAPI.GetPlayerContext(SingletonSceneContext<AtCoGameContext>.Instance)).Value;
      TriggerTarget(player);
    }

    private void TriggerTarget(IEntity targetEntity)
    {
      if (targetEntity.HasPlayerTag() && targetEntity.HasEffects())
      {
        switch (_triggerableEnum)
        {
          case GameTriggerableEnum.LevelKey:
            // When TryOpenLevelKey returns false, nothing happens and the object stays active, so
            // a later entry can try again.
            if (GameContextUseCase.GameContextLevelInstaller().GetLevel().TryOpenLevelKey(_triggerableCount))
            {
              if (_gameSoundSo != null)
              {
                _gameSoundSo.OnPickupAction.Invoke(GameSoundEnum.Pickup);
              }

              onTriggered?.Invoke();
              gameObject.SetActive(false);
            }
            break;
          case GameTriggerableEnum.Button:
            if (_gameSoundSo != null)
            {
              _gameSoundSo.OnPickupAction.Invoke(GameSoundEnum.Pickup);
            }
            onTriggered?.Invoke();
            gameObject.SetActive(false);
            break;
          case GameTriggerableEnum.LevelFinished:
            if (_gameSoundSo != null)
            {
              _gameSoundSo.OnPickupAction.Invoke(GameSoundEnum.Pickup);
            }
            // The game state is set before onTriggered, so its listeners already see GameComplete.
            AtCoGameContextAPI.GetGameState(SingletonSceneContext<AtCoGameContext>.Instance).Value = AtCoGameState.GameComplete;
            onTriggered?.Invoke();
            gameObject.SetActive(false);
            break;
        }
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
