/*
 * Builds the core of a character entity on an object that must also carry a NavMeshAgent. It adds
 * a take-damage event, then runs each serialized sub-installer in a fixed order on the same
 * entity, and finally links the health death and restore events to movement and visibility. On
 * death, the character controller and agent are switched off first, and the whole GameObject is
 * deactivated afterwards. On restore, the GameObject is reactivated before both movement
 * components are turned back on.
 */
using Atomic.Elements;
using Atomic.Entities;
using AtomicCommon;
using UnityEngine;
using UnityEngine.AI;
using YusamCommon;

namespace Game
{

  [RequireComponent(typeof(NavMeshAgent))]
  public class GameBaseCoreCharacter : SceneEntityInstaller
  {

    [SerializeField] protected AtCoTransformGameObjectInstaller transformGameObjectInstaller;
    [SerializeField] protected AtCoTransformCenterInstaller transformCenterInstaller;
    [SerializeField] protected AtCoTransformRotateInstaller transformRotateInstaller;
    [SerializeField] protected AtCoCharacterControllerInstaller moveInstaller;
    [SerializeField] protected AtCoHealthInstaller healthInstaller;
    [SerializeField] protected AtCoShieldInstaller shieldInstaller;
    [SerializeField] protected AtCoHearInstaller hearInstaller;
    [SerializeField] protected AtCoEffectsInstaller effectsInstaller;
    [SerializeField] protected AtCoInteractInstaller interactInstaller;
    [SerializeField] protected AtCoWeaponsInstaller weaponsInstaller;

    private NavMeshAgent _navMeshAgent;

    public override void Install(IEntity entity)
    {
      _navMeshAgent = GetComponent<NavMeshAgent>();

      // The take-damage event is created here rather than by a sub-installer;
      // GameBaseVisualCharacter subscribes to it through GetTakeDamageEvent.
      entity.AddTakeDamageEvent(new BaseEvent<YuCoDamageStruct>());

      transformGameObjectInstaller.Install(entity);
      transformCenterInstaller.Install(entity);
      moveInstaller.Install(entity);
      transformRotateInstaller.Install(entity);
      healthInstaller.Install(entity);
      shieldInstaller.Install(entity);
      hearInstaller.Install(entity);
      effectsInstaller.Install(entity);
      interactInstaller.Install(entity);
      weaponsInstaller.Install(entity);

      // Movement stops on the before-death event, while the object is still active; the
      // after-death handler below then hides the object.
      entity.GetHealthDeathBeforeHandlerEvent().Subscribe(() =>
      {
        moveInstaller.characterController.enabled = false;
        _navMeshAgent.enabled = false;
      });
      entity.GetHealthDeathAfterHandlerEvent().Subscribe(() => gameObject.SetActive(false));

      // Restore reverses death: the GameObject is activated first, then the controller and agent
      // are re-enabled.
      entity.GetHealthRestoreHandlerEvent().Subscribe(() =>
      {
        gameObject.SetActive(true);
        moveInstaller.characterController.enabled = true;
        _navMeshAgent.enabled = true;
      });
    }

  }
}
