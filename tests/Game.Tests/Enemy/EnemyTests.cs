/*
 * Each test loads the Level scene, advances it through EngineHost.Step, Run and simulated input,
 * and reads the enemy's AI state and target from its blackboard through GameAiBlackboardUseCase.
 * The static helpers look the player, spawners and enemies up by GameObject name on every call, so
 * they work only after Load and always see the latest loaded scene. The default enemy comes from
 * EnemySpawner and a guard with a single waypoint from GuardSpawner. The tests move the player
 * into and out of their notice and check which states they reach and where they stand.
 */
using System.Linq;
using Atomic.Entities;
using AtomicCommon;
using UnityEngine;
using Xunit;
using YusamCommon;
using static Game.Tests.SceneHost;

namespace Game.Tests.Enemy
{
    /// <summary>The Level scene's AI enemies: spawn, patrol, detect and attack, lose and return, the code-built tree.</summary>
    public class EnemyTests
    {
        /// <summary>
        /// Looked up on every read rather than cached, so it always refers to the player of the
        /// Level loaded last.
        /// </summary>
        static SceneEntity Player => GameObject.Find("Player").GetComponent<SceneEntity>();

        static GameCharacterSpawner Spawner(string name) => GameObject.Find(name).GetComponent<GameCharacterSpawner>();

        /// <summary>
        /// The first GameBaseAiCharacter in the named spawner's hierarchy, returned as its
        /// SceneEntity so the entity getters can be used on it.
        /// </summary>
        static SceneEntity Enemy(string spawner = "EnemySpawner") =>
            Spawner(spawner).GetComponentInChildren<GameBaseAiCharacter>().GetComponent<SceneEntity>();

        static GameAiStateCharacter State(SceneEntity enemy) => GameAiBlackboardUseCase.Bb(enemy).currentState.Value;

        /// <summary>Runs frames until the enemy is in state (at most max frames).</summary>
        static bool RunUntil(SceneEntity enemy, GameAiStateCharacter state, int max = 1000)
        {
            // The state is tested before each step, so an enemy already in it takes no step. With
            // max 100 the loop makes at most 100 steps, and the final check gives false if the
            // state never came.
            for (int i = 0; i < max && State(enemy) != state; i++)
            {
                EngineHost.Step();
            }

            return State(enemy) == state;
        }

        [Fact]
        public void SpawnerGivesEachEnemyItsRoute()
        {
            Load("Level");

            // The default enemy's three waypoints are in route order, starting at (0, 0, 20). The
            // guard has one, at (30, 0, -30).
            Assert.Equal(new[] { new Vector3(0f, 0f, 20f), new Vector3(-3f, 0f, 12f), new Vector3(3f, 0f, 12f) },
                Enemy().GetWayPoints().Select(p => p.position));
            Assert.Equal(new[] { new Vector3(30f, 0f, -30f) }, Enemy("GuardSpawner").GetWayPoints().Select(p => p.position));
        }

        [Fact]
        public void EnemyWalksItsWaypointsAndTheGuardSweepsItsView()
        {
            Load("Level");
            SceneEntity enemy = Enemy(), guard = Enemy("GuardSpawner");
            Transform guardView = GameAiBlackboardUseCase.Bb(guard).fieldOfView.transform;
            float min = 0f, max = 0f;
            for (int i = 0; i < 300; i++)
            {
                EngineHost.Step();
                // eulerAngles.y lies in [0, 360). Adding 540, taking the remainder and subtracting
                // 180 folds it into [-180, 180): a yaw of 355 reads -5 (895 % 360 = 175), and 5
                // reads 5 (545 % 360 = 185).
                float yaw = (guardView.rotation.eulerAngles.y + 540f) % 360f - 180f;
                min = Mathf.Min(min, yaw);
                max = Mathf.Max(max, yaw);
            }

            // After 300 frames the enemy should be patrolling toward index 2, the (3, 0, 12)
            // point, with z at 12 to one decimal place.
            Assert.Equal(GameAiStateCharacter.Patrol, State(enemy));
            Assert.Equal(2, enemy.GetWayPointIndex().Value);
            Assert.Equal(12f, enemy.GetTransform().position.z, 1);
            Assert.True((guard.GetTransform().position - new Vector3(30f, 0f, -30f)).magnitude < 0.01f);
            // The guard's body stays on its point while its view must swing more than 4 degrees
            // each way, and never beyond 5 on the positive side.
            Assert.True(min < -4f && max > 4f && max <= 5f);
        }

        [Fact]
        public void EnemySeesThePlayerChecksFollowsAndHitsHim()
        {
            Load("Level");
            SceneEntity enemy = Enemy();
            // After 150 idle frames, Hold presses W so the player moves into the enemy's notice.
            EngineHost.Run(150);
            Hold(KeyCode.W, 100);

            Assert.True(RunUntil(enemy, GameAiStateCharacter.TargetAttack, 100));
            Assert.Same(Player, GameAiBlackboardUseCase.GetTarget(enemy));
            // After 200 more frames the enemy must be within 1.2 units of the player and have
            // lowered his shield below 100.
            EngineHost.Run(200);
            Assert.True((Player.GetTransform().position - enemy.GetTransform().position).magnitude <= 1.2f);
            Assert.True(Player.GetShield().Value < 100);
        }

        [Fact]
        public void EnemyHearsThePlayerStepBehindIt()
        {
            Load("Level");
            SceneEntity enemy = Enemy();
            Transform body = enemy.GetTransform();
            // The player is placed 1.5 units straight behind the enemy, opposite its forward. One
            // frame later the enemy must already be checking him.
            Player.GetTransform().position = body.position - body.forward * 1.5f;
            EngineHost.Step();

            Assert.Equal(GameAiStateCharacter.TargetCheck, State(enemy));
            Assert.Same(Player, GameAiBlackboardUseCase.GetTarget(enemy));
        }

        [Fact]
        public void LostPlayerIsSoughtAtHisLastPointThenTheEnemyReturnsToPatrol()
        {
            Load("Level");
            SceneEntity enemy = Enemy();
            EngineHost.Run(150);
            Hold(KeyCode.W, 100);
            Assert.True(RunUntil(enemy, GameAiStateCharacter.TargetAttack, 100));
            // Once the enemy is attacking, holding S takes the player away. The enemy should then
            // pass through the loss states in order.
            Hold(KeyCode.S, 400);

            Assert.True(RunUntil(enemy, GameAiStateCharacter.TargetLossLookAround));
            // The enemy should stand within 0.2 of its lossPoint while it looks around.
            Vector3 lastPoint = GameAiBlackboardUseCase.Bb(enemy).lossPoint.Value;
            Assert.True((enemy.GetTransform().position - lastPoint).magnitude < 0.2f);
            Assert.True(RunUntil(enemy, GameAiStateCharacter.TargetLossReturnPatrol));
            Assert.True(RunUntil(enemy, GameAiStateCharacter.Patrol));
            // After the search, the enemy should rejoin its route at (-3, 0, 12), the second
            // waypoint.
            Assert.True((enemy.GetTransform().position - new Vector3(-3f, 0f, 12f)).magnitude < 0.2f);
        }

        [Fact]
        public void PlayersHitOrABombsNoiseSendsThePatrolToItsPoint()
        {
            Load("Level");
            SceneEntity enemy = Enemy(), guard = Enemy("GuardSpawner");
            EngineHost.Run(10);

            // Damage from the guard's transform leaves the enemy patrolling. The same damage from
            // the player's transform sends it to the last point, with lossPoint set exactly to
            // where the player stands.
            AtCoHealthUseCase.HealthTakeDamage(enemy, guard.GetTransform(), 1);
            EngineHost.Step();
            Assert.Equal(GameAiStateCharacter.Patrol, State(enemy));

            AtCoHealthUseCase.HealthTakeDamage(enemy, Player.GetTransform(), 1);
            EngineHost.Step();
            Assert.Equal(GameAiStateCharacter.TargetLossMoveToLastPoint, State(enemy));
            Assert.Equal(Player.GetTransform().position, GameAiBlackboardUseCase.Bb(enemy).lossPoint.Value);

            // The player places a bomb behind the guard (on its point, 0.25 above the ground) and goes out of its sight.
            Player.GetTransform().position = new Vector3(30f, 0f, -37f);
            // Mouse button 2 is held for exactly one step, so the press is seen once before the 20
            // frames run.
            EngineHost.Input.SetMouseButton(2, true);
            EngineHost.Step();
            EngineHost.Input.SetMouseButton(2, false);
            EngineHost.Run(20);
            Player.GetTransform().position = Vector3.zero;
            Assert.True(RunUntil(guard, GameAiStateCharacter.TargetLossMoveToLastPoint, 300));
            Assert.True(RunUntil(guard, GameAiStateCharacter.TargetLossLookAround));
            // The guard should stop within 0.2 of (30, 0, -36), one unit short of the player's
            // spot at z = -37.
            Assert.True((guard.GetTransform().position - new Vector3(30f, 0f, -36f)).magnitude < 0.2f);
            Assert.True(RunUntil(guard, GameAiStateCharacter.Patrol));
        }

        [Fact]
        public void WithTheRootAssetDisabledTheCodeTreePatrols()
        {
            Load("Level");
            SceneEntity enemy = Enemy();
            // Setting this value to false is how the test switches the enemy from the root asset
            // to the code-built tree.
            enemy.GetBlackboardEnabled().Value = false;
            EngineHost.Run(300);

            Assert.False(GameAiBlackboardUseCase.Bb(enemy).fieldOfView.gameObject.activeSelf);
            // The code tree's patrol took the next point, (3, 0, 12), reached it and heads back to the start.
            Assert.Equal(0, enemy.GetWayPointIndex().Value);
            Assert.True(enemy.GetTransform().position.z > 13f);
        }
    }
}
