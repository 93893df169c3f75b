/*
 * Spawns one character prefab as a child of this object and configures the instance from the
 * spawner's inspector values. Start disables the spawner's own field of view and copies its view
 * angle, far radius and buffer size onto the one inside the spawned character. When the instance
 * has an entity, Spawn writes move speed, health, shield, AI tree, blackboard values and waypoints
 * onto it. Each group is written only when the entity has that data, so a prefab without, say, a
 * shield still spawns. Last, the spawner's animator controller replaces the one on the first child
 * Animator.
 */
using Atomic.Contexts;
using Atomic.Entities;
using AtomicCommon;
using NaughtyAttributes;
using UnityEngine;
using YusamCommon;

namespace Game
{
  [RequireComponent(typeof(YuCoFieldOfView))]
  public class GameCharacterSpawner : YuCoMonoBehaviour
  {
    [Space]
    public bool spawnOnStart = true;
    [Space]
    public float moveSpeed = 2f;
    public float attackMoveSpeed = 3f;
    public float lossMoveSpeed = 3f;
    public float lockDistanceMultiplier = 0.5f;
    public float hearStepRadius = 2f;
    public int health = 100;
    public int healthMax = 100;
    public bool shieldEnabled = true;
    public int shield = 100;
    public int shieldMax = 100;
    public Transform wayPoints;
    public Transform characterPrefab;
    [Space]
    public RuntimeAnimatorController animatorController;
    public AtCoEntityNodeSo aiRootNodeSo;
    public GameAiRoleState roleState;
    [Space]
    public GameObject[] deathPrefabs;
    [Space]
    private Transform _characterInstance;
    private YuCoFieldOfView _fieldOfView;

    private void Start()
    {
      _fieldOfView = GetComponent<YuCoFieldOfView>();
      _fieldOfView.enabled = false; // Spawn on 'Start', and disable, because 'Fov' is reborn with 'Character'
      _fieldOfView.isGizmosEnabled = false;
      if (spawnOnStart) Spawn();
    }

    private Transform Spawn()
    {
      // Spawn returns an existing instance unchanged, so calling it again neither duplicates the
      // character nor reapplies settings.
      if (_characterInstance)
        return _characterInstance;

      _characterInstance = Instantiate(characterPrefab, transform.position, transform.rotation, transform);
      var fieldOfViewInstance = _characterInstance.GetComponentInChildren<YuCoFieldOfView>();
      if (fieldOfViewInstance)
      {
        fieldOfViewInstance.viewAngle = _fieldOfView.viewAngle;
        fieldOfViewInstance.viewRadiusFar = _fieldOfView.viewRadiusFar;
        fieldOfViewInstance.findTargetBufferSize = _fieldOfView.findTargetBufferSize;
        // Restarts the copied field of view's target-search countdown from its full duration.
        fieldOfViewInstance.findTargetCountDown.Reset(fieldOfViewInstance.findTargetCountDown.GetDuration());
      }
     
      // Only a GameBaseVisualCharacter on the instance root is found; its death prefab array is
      // replaced by the spawner's array.
      if (_characterInstance.TryGetComponent<GameBaseVisualCharacter>(out var characterVisuals))
      {
        characterVisuals.deathPrefabs = deathPrefabs;
      }

      if (_characterInstance.TryGetEntity(out var entity))
      {
        if (entity.HasMoveSpeed())
          entity.GetMoveSpeed().Value = moveSpeed;
        if (entity.HasHealth())
        {
          entity.GetHealth().Value = health;
          entity.GetHealthMax().Value = healthMax;
        }
        if (entity.HasShield())
        {
          entity.GetShieldEnabled().Value = shieldEnabled;
          entity.GetShield().Value = shield;
          entity.GetShieldMax().Value = shieldMax;
        }
        // The behaviour tree check also gates the blackboard and Bb() values, which are written
        // without checks of their own.
        if (entity.HasAiBehaviourTree())
        {
          entity.GetAiBehaviourTree().Value = aiRootNodeSo;
          entity.GetGameAiBlackboard().roleState = roleState;
          entity.Bb().hearStepRadius = hearStepRadius;
          entity.Bb().attackMoveSpeed = attackMoveSpeed;
          entity.Bb().lossMoveSpeed = lossMoveSpeed;
          entity.Bb().lockDistanceMultiplier = lockDistanceMultiplier;
        }

        // With an assigned waypoint root, the entity gets those points; otherwise it gets the
        // current-waypoints variant. Both are bound to the game context's world container.
        if (wayPoints)
          entity.AddWayPoints(wayPoints, AtCoGameContextAPI.GetWorldContainer(SingletonSceneContext<AtCoGameContext>.Instance));
        else
          entity.AddCurrentWayPoints(AtCoGameContextAPI.GetWorldContainer(SingletonSceneContext<AtCoGameContext>.Instance));
      }

      Animator animatorChar = _characterInstance.GetComponentInChildren<Animator>();
      if (animatorChar)
        animatorChar.runtimeAnimatorController = animatorController;

      return _characterInstance;
    }

    /// <summary>
    /// Zeroes the spawned character's health, only when its entity has health data.
    /// </summary>
    private void DieExecute()
    {
      if (_characterInstance.TryGetEntity(out var entity) && entity.HasHealth())
      {
        entity.GetHealth().Value = 0;
      }
    }
  }
}
