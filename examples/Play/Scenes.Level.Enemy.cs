using System.Collections.Generic;
using Atomic.Entities;
using AtomicCommon;
using Game;
using Modules.BehaviourTree;
using SolbetorCommon;
using UnityEngine;
using YusamCommon;

namespace Play
{
    public static partial class Scenes
    {
        /// <summary>
        /// The level's enemies: a spawner that walks its guard between two waypoints ahead of the player and one
        /// far behind that keeps its post and sweeps its view. Both spawn the same AI character prefab (a melee
        /// weapon child, its swing event on the animator controller) and run the same node assets, the patrol leaf
        /// chosen by role.
        /// </summary>
        static partial void AddEnemy(LevelParts level)
        {
            GameObject prefab = EngineHost.NewPrefab("Enemy");
            GameObject model = LevelBody(prefab).gameObject;
            var entity = prefab.GetComponent<SceneEntity>();
            var dispatcher = Add<YuCoAnimatorDelegateDispatcher>(model);
            Add<SceneEntityProxy>(model, "_source", entity);
            // The view looks for the player's layer only.
            var fieldOfView = Add<YuCoFieldOfView>(Obj("FieldOfView", prefab.transform, new Vector3(0f, 1f, 0f)),
                "targetMask", (LayerMask)(1 << PlayerLayer));

            // The melee weapon: its hit box in front of the body, damage armed by the swing clip's event.
            GameObject melee = Obj("Melee", prefab.transform);
            var meleeEntity = Add<SceneEntity>(melee);
            GameObject hit = Obj("Hit", melee.transform, new Vector3(0f, 1f, 1.1f));
            var hitBox = Add<BoxCollider>(hit);
            hitBox.size = new Vector3(1f, 2f, 1f);
            hitBox.isTrigger = true;
            Add<GameWeaponMeleeSceneInstaller>(melee, "ownerSceneEntity", entity, "animatorDelegateDispatcher", dispatcher,
                "triggerDispatcher", Add<YuCoTriggerDispatcher>(hit),
                "configSo", Asset<GameWeaponMeleeSo>("damage", 10, "hitAudioEffect", Clip("hitAudioEffect")));

            Add<AtCoTagEnemySceneInstaller>(prefab);
            Add<AtCoTagUnitSceneInstaller>(prefab);
            Fill(Field(LevelCore(prefab), "weaponsInstaller"), "weapons", new[] { meleeEntity });
            Add<GameBaseAnimatorCharacter>(prefab, "animatorDelegateDispatcher", dispatcher);
            Add<GameBaseVisualCharacter>(prefab, "gameSoundEnum", GameSoundEnum.Goblin, "gameSoundSo", LevelSound());
            var ai = Add<GameBaseAiCharacter>(prefab, "_gameAiBlackboardConfigSo", Asset<GameAiBlackboardConfigSo>());
            Fill(Field(ai, "blackboard"), "fieldOfView", fieldOfView);
            Fill(Field(ai, "_gameAiBlackboard"), "fieldOfView", fieldOfView);
            Add<AtCoNavMeshSceneInstaller>(prefab);
            Add<AtCoWayPointsSceneInstaller>(prefab);

            // The swing: a placeholder clip whose event arms the melee damage.
            var controller = new AnimatorClips().Add("WeaponMeleeTrigger", LevelClip(0.6f, 0.3f, "MeleeDamage"));

            // The node assets: a selector over one branch per state, each a sequence of the state's condition and
            // its leaf (loss nodes keep running on Failure, so the selector's other branches just test their state).
            var check = Asset<GameAiTargetCheckNodeSo>("stateOnTargetConfirmed", GameAiStateCharacter.TargetAttack,
                "stateOnTargetReject", GameAiStateCharacter.TargetLossReturnPatrol);
            var attack = Asset<GameAiAttackFollowNodeSo>("stateOnTargetLoss", GameAiStateCharacter.TargetLoss,
                "primaryWeapon", GameWeaponEnum.Melee);
            var loss = Asset<GameAiTargetLossNodeSo>("stateOnTargetFound", GameAiStateCharacter.TargetAttack,
                "stateOnTargetLossConfirmed", GameAiStateCharacter.TargetLossMoveToLastPoint);
            var lastPoint = Asset<GameAiTargetLossMoveToLastPointNodeSo>("stateOnTargetFound", GameAiStateCharacter.TargetAttack,
                "stateOnTargetLossConfirmed", GameAiStateCharacter.TargetLossLookAround);
            var lookAround = Asset<GameAiTargetLossLookAroundNodeSo>("stateOnTargetFound", GameAiStateCharacter.TargetAttack,
                "stateOnTargetLossConfirmed", GameAiStateCharacter.TargetLossReturnPatrol);
            var returnToPatrol = Asset<GameAiTargetLossReturnToPatrolNodeSo>("stateOnTargetFound", GameAiStateCharacter.TargetCheck,
                "stateOnTargetLossConfirmed", GameAiStateCharacter.Patrol);
            AtCoEntityNodeSo Tree(AtCoEntityNodeSo patrol) => EnemyNode(BehaviourResult.Failure,
                EnemyBranch(GameAiStateCharacter.Patrol, patrol), EnemyBranch(GameAiStateCharacter.TargetCheck, check),
                EnemyBranch(GameAiStateCharacter.TargetAttack, attack), EnemyBranch(GameAiStateCharacter.TargetLoss, loss),
                EnemyBranch(GameAiStateCharacter.TargetLossMoveToLastPoint, lastPoint),
                EnemyBranch(GameAiStateCharacter.TargetLossLookAround, lookAround),
                EnemyBranch(GameAiStateCharacter.TargetLossReturnPatrol, returnToPatrol));

            GameObject spawner = Obj("EnemySpawner", null, new Vector3(0f, 0f, 20f));
            spawner.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            GameObject wayPoints = Obj("WayPoints");
            Obj("Point (1)", wayPoints.transform, new Vector3(-3f, 0f, 12f));
            Obj("Point (2)", wayPoints.transform, new Vector3(3f, 0f, 12f));
            Add<YuCoFieldOfView>(spawner, "viewAngle", 100f, "viewRadiusFar", 8f);
            Add<GameCharacterSpawner>(spawner, "characterPrefab", prefab.transform, "wayPoints", wayPoints.transform, "attackMoveSpeed", 2f,
                "animatorController", controller, "roleState", GameAiRoleState.PatrolMovingRole,
                "aiRootNodeSo", Tree(Asset<GameAiPatrolPointsNodeSo>("stateOnTargetDetected", GameAiStateCharacter.TargetCheck)));

            GameObject guard = Obj("GuardSpawner", null, new Vector3(30f, 0f, -30f));
            Add<YuCoFieldOfView>(guard, "viewAngle", 100f, "viewRadiusFar", 8f);
            Add<GameCharacterSpawner>(guard, "characterPrefab", prefab.transform, "animatorController", controller,
                "roleState", GameAiRoleState.PatrolStayingRole,
                "aiRootNodeSo", Tree(Asset<GameAiPatrolStayNodeSo>("stateOnTargetDetected", GameAiStateCharacter.TargetCheck)));
        }

        static AtCoEntityNodeSo EnemyBranch(GameAiStateCharacter state, AtCoEntityNodeSo leaf)
        {
            return EnemyNode(BehaviourResult.Success, Asset<GameAiStateConditionNodeSo>("requireCurrentState", state), leaf);
        }

        /// <summary>A composite node asset: pass Success makes a sequence, Failure a selector.</summary>
        static AtCoEntityNodeSo EnemyNode(BehaviourResult pass, params AtCoEntityNodeSo[] children)
        {
            return Asset<AtCoEntityCompositeNodeSo>("pass", pass, "children", new List<AtCoEntityNodeSo>(children));
        }
    }
}
