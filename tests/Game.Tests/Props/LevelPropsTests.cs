/*
 * Plays through the Level scene's layout by holding keys for fixed numbers of steps. This reaches
 * effect pickups and zones, interactibles, stat and key pickups, the locked door, the button, the
 * gate and the finish. The tests then check effects, stats, HUD text, arrows and game state. Every
 * route depends on where the scene places these objects, so the step counts and coordinates in a
 * test must change together with the scene. Cheat buttons and a plate built at run time cover the
 * remaining paths.
 */
using System.Collections.Generic;
using System.Linq;
using Atomic.Elements;
using Atomic.Entities;
using AtomicCommon;
using SolbetorCommon;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.SceneHost;

namespace Game.Tests.Props
{
    /// <summary>The Level scene's props: effects and zones, interact, pickups, keys and doors, win/lose, cheats, arrows.</summary>
    public class LevelPropsTests
    {
        static SceneEntity Player => GameObject.Find("Player").GetComponent<SceneEntity>();

        static IAtCoGameContext Game => AtCoGameContext.Instance;

        /// <summary>
        /// Returns the names of the player's current effects. Two overlapping stuns still show as
        /// one entry.
        /// </summary>
        static string[] Effects => Player.GetEffects().Select(e => e.Name).ToArray();

        /// <summary>
        /// GameObject.Find only returns active objects, so this is false once an object is
        /// deactivated or destroyed.
        /// </summary>
        static bool Active(string name) => GameObject.Find(name) != null;

        /// <summary>
        /// As a class member, this is used instead of SceneHost's helper of the same name. It reads
        /// a TextMeshProUGUI label.
        /// </summary>
        static string Text(string name) => GameObject.Find(name).GetComponent<TextMeshProUGUI>().text;

        static GameObject View(string name) => Object.FindFirstObjectByType<Runtime.HUD.HUDCanvasBehaviour>()
            .GetComponentsInChildren<YuCoViewPresenter>(true).Single(v => v.name == name).gameObject;

        /// <summary>
        /// Gathers the edge-arrow dispatchers under every canvas, including inactive ones, so
        /// hidden arrows are counted too.
        /// </summary>
        static AtCoPointerIconDispatcher[] Arrows => Object.FindObjectsByType<Canvas>(FindObjectsSortMode.None)
            .SelectMany(c => c.GetComponentsInChildren<AtCoPointerIconDispatcher>(true)).ToArray();

        /// <summary>
        /// Key pickups are recognised by name prefix. A collected key is no longer found, so the
        /// array shrinks as keys are taken.
        /// </summary>
        static GameObject[] Keys => Object.FindObjectsByType<GamePickupableInstaller>(FindObjectsSortMode.None)
            .Where(p => p.name.StartsWith("KeyPickup")).Select(p => p.gameObject).ToArray();

        /// <summary>
        /// Like Text, this replaces the SceneHost helper here. It clicks the button and advances
        /// one frame.
        /// </summary>
        static void Click(string name)
        {
            GameObject.Find(name).GetComponent<Button>().OnPointerClick(null);
            EngineHost.Step();
        }

        /// <summary>Walks along the keys' row (z = 6) from x = 0 to both ends, then back to x = 0.</summary>
        static void CollectKeys()
        {
            // 60 steps left, 120 right and 60 left cover both ends of the row and end back at the
            // starting x.
            Hold(KeyCode.A, 60);
            Hold(KeyCode.D, 120);
            Hold(KeyCode.A, 60);
        }

        [Fact]
        public void ATemporaryStunBlocksMovingTurningAndWeaponsAndExpires()
        {
            Load("Level");
            // 45 steps left and 43 forward bring the player beside the stun pickup, and E applies
            // it.
            Hold(KeyCode.A, 45);
            Hold(KeyCode.W, 43);
            Hold(KeyCode.E, 1);
            Vector3 stunned = Player.transform.position, facing = Player.transform.forward;
            Assert.Equal(new[] { "Stun" }, Effects);
            Assert.Contains(Player.transform.Cast<Transform>(), c => c.name == "StunStars(Clone)");

            // While stunned, holding D neither moves nor turns the player, and weapons are
            // disabled.
            Hold(KeyCode.D, 10);
            Assert.Equal(stunned, Player.transform.position);
            Assert.Equal(facing, Player.transform.forward);
            Assert.False(Player.GetWeaponsCondition().Value);

            // 40 more steps end the stun: the effect list empties, weapons return, the stars child
            // is removed and D moves the player more than 0.5 again.
            EngineHost.Run(40);
            Assert.Empty(Effects);
            Assert.True(Player.GetWeaponsCondition().Value);
            Assert.DoesNotContain(Player.transform.Cast<Transform>(), c => c.name == "StunStars(Clone)");
            Hold(KeyCode.D, 10);
            Assert.True(Player.transform.position.x > stunned.x + 0.5f);
        }

        [Fact]
        public void OverlappingStunsBlockUntilTheLastEnds()
        {
            Load("Level");
            Hold(KeyCode.A, 45);
            Hold(KeyCode.W, 43);
            Hold(KeyCode.E, 1);
            EngineHost.Run(25);
            Hold(KeyCode.E, 1);
            // 50 steps after the first stun, the player is still held, because the second stun
            // started 25 steps later. 20 more steps release it.
            EngineHost.Run(25);
            Vector3 stunned = Player.transform.position;

            Hold(KeyCode.S, 10);
            Assert.Equal(new[] { "Stun" }, Effects);
            Assert.Equal(stunned, Player.transform.position);

            EngineHost.Run(20);
            Hold(KeyCode.S, 10);
            Assert.True(Player.transform.position.z < stunned.z - 0.5f);
        }

        [Fact]
        public void ASpeedEffectDoublesTheMoveSpeedAndRestoresIt()
        {
            Load("Level");
            Hold(KeyCode.A, 45);
            Hold(KeyCode.E, 1);
            Assert.Equal(new[] { "Speed" }, Effects);
            Assert.Equal(2f, Player.GetMoveSpeedMultiplier().Value);

            float z = Player.transform.position.z;
            Hold(KeyCode.W, 10);
            // 10 held steps with the multiplier at 2 move 9 × 3.5 × 2 × 0.02 = 1.26 units.
            Assert.Equal(9 * 3.5f * 2f * 0.02f, Player.transform.position.z - z, 2);

            // After 100 steps the effect has expired and the multiplier is back at 1.
            EngineHost.Run(100);
            Assert.Empty(Effects);
            Assert.Equal(1f, Player.GetMoveSpeedMultiplier().Value);
        }

        [Fact]
        public void AnEffectAreaAppliesAndDiscardsItsAspectOnEnterAndExit()
        {
            Load("Level");
            // After 50 steps right the player is not yet in the zone. 20 more enter it (multiplier
            // 0.5), and 150 more carry it past x = 9 and out, restoring 1.
            Hold(KeyCode.D, 50);
            Assert.Equal(1f, Player.GetMoveSpeedMultiplier().Value);
            Hold(KeyCode.D, 20);
            Assert.Equal(0.5f, Player.GetMoveSpeedMultiplier().Value);

            Hold(KeyCode.D, 150);
            Assert.True(Player.transform.position.x > 9f);
            Assert.Equal(1f, Player.GetMoveSpeedMultiplier().Value);
        }

        [Fact]
        public void EInteractsWithTheClosestInteractibleInReach()
        {
            Load("Level");
            var logs = new List<string>();
            // Captures every log message so the interaction with the debug interactible can be
            // checked.
            Application.logMessageReceived += (message, _, _) => logs.Add(message);

            // The speed and stun pickups are both in reach; the speed pickup is closer.
            Hold(KeyCode.A, 45);
            Hold(KeyCode.W, 17);
            Hold(KeyCode.E, 1);
            Assert.Equal(new[] { "Speed" }, Effects);

            EngineHost.Run(100);
            // 50 steps back toward the start reach the debug interactible, which logs its
            // interaction.
            Hold(KeyCode.S, 50);
            Hold(KeyCode.E, 1);
            Assert.Contains("Player interact DebugInteractible", logs);

            // Nothing in reach: E does nothing.
            Hold(KeyCode.D, 60);
            logs.Clear();
            Hold(KeyCode.E, 1);
            Assert.Empty(logs);
            Assert.Empty(Effects);
        }

        [Fact]
        public void PickupsSpawnAtDistinctPointsAndApplyToThePlayerOnce()
        {
            Load("Level");
            GameObject[] keys = Keys;
            // Two or three keys are spawned, each at a different point on the row z = 6. The HUD
            // starts at zero out of that count.
            Assert.InRange(keys.Length, 2, 3);
            Assert.Equal(keys.Length, keys.Select(k => k.transform.position).Distinct().Count());
            Assert.All(keys, k => Assert.Equal(6f, k.transform.position.z));
            Assert.Equal($"0 / {keys.Length}", Text("Keys"));

            // 130 damage empties the shield and takes 30 health. The pickups on the way down then
            // bring health to 100, the shield to 50 and ammo from 3 to 8.
            AtCoHealthUseCase.HealthTakeDamage(Player, null, 130);
            var ammo = new ReactiveVariable<int>(3);
            var slingshot = new GameObject("Slingshot").AddComponent<SceneEntity>();
            slingshot.AddWeaponAmmo(ammo);
            // An entity holding only ammo is stored under the Shoot key, so the ammo pickup has
            // something to refill.
            Player.GetWeaponsStorage()["Shoot"] = slingshot;
            Hold(KeyCode.S, 150);

            Assert.Equal(100, Player.GetHealth().Value);
            Assert.Equal(50, Player.GetShield().Value);
            Assert.Equal(8, ammo.Value);
            Assert.False(Active("HealthPickup") || Active("ShieldPickup") || Active("AmmoPickup"));

            // Walks back up to the key row (z = 6) and collects every key, so the count reads
            // full.
            Hold(KeyCode.W, 235);
            CollectKeys();
            Assert.Empty(Keys);
            Assert.Equal($"{keys.Length} / {keys.Length}", Text("Keys"));
        }

        [Fact]
        public void TheLockedDoorOpensOnlyWithEnoughKeysAndTheButtonOpensTheGate()
        {
            Load("Level");
            // The HUD's level label starts at "1 / 1".
            Assert.Equal("1 / 1", Text("Level"));

            // The key pickups are off the path at x = 2.
            Hold(KeyCode.D, 30);
            Hold(KeyCode.W, 150);
            Hold(KeyCode.A, 30);
            // Without the keys, the door is still there after walking against it.
            Assert.True(Active("Door"));

            Hold(KeyCode.S, 60);
            CollectKeys();
            Assert.Empty(Keys);
            // With every key held, walking forward removes the door, and the game keeps playing.
            Hold(KeyCode.W, 60);
            Assert.False(Active("Door"));
            Assert.Equal(AtCoGameState.GamePlaying, Game.GetGameState().Value);

            Assert.True(Active("Gate"));
            // Stepping onto the button removes both it and the gate.
            Hold(KeyCode.D, 60);
            Assert.False(Active("Button") || Active("Gate"));
        }

        [Fact]
        public void AButtonWithoutASoundStillOpensOnEnter()
        {
            Load("Level");
            bool opened = false;
            // Builds a trigger plate at z = 2 with the Button kind and no sound. Walking onto it
            // must still raise onTriggered.
            EngineHost.Build(() =>
            {
                GameObject plate = Play.Scenes.Obj("Plate", null, new Vector3(0f, 0f, 2f));
                Play.Scenes.Add<SceneEntity>(plate);
                Play.Scenes.Add<BoxCollider>(plate).isTrigger = true;
                Play.Scenes.Add<GameTriggerableInstaller>(plate, "_triggerDispatcher", Play.Scenes.Add<YuCoTriggerDispatcher>(plate),
                    "_triggerableEnum", GameTriggerableEnum.Button).onTriggered.AddListener(() => opened = true);
            });
            Hold(KeyCode.W, 30);

            Assert.True(opened);
        }

        [Fact]
        public void TheFinishWinsTheLevelAndStopsThePlayer()
        {
            Load("Level");
            // 210 steps forward reach the finish, which completes the game and removes the finish
            // object.
            Hold(KeyCode.W, 210);

            Assert.Equal(AtCoGameState.GameComplete, Game.GetGameState().Value);
            Assert.False(Active("Finish"));
            Assert.True(View("WinView").activeSelf);
            Assert.False(View("LoseView").activeSelf);

            Vector3 won = Player.transform.position;
            // After winning, Escape leaves the state complete and W no longer moves the player.
            Hold(KeyCode.Escape, 1);
            Hold(KeyCode.W, 10);
            Assert.Equal(won, Player.transform.position);
            Assert.Equal(AtCoGameState.GameComplete, Game.GetGameState().Value);
        }

        [Fact]
        public void CheatsGiveGodModePickUpAllAndCompleteOrFail()
        {
            Load("Level");
            int keys = Keys.Length;
            Click("God");
            // With God mode on, 130 damage leaves both health and shield at 100.
            AtCoHealthUseCase.HealthTakeDamage(Player, null, 130);
            Assert.Equal(100, Player.GetHealth().Value);
            Assert.Equal(100, Player.GetShield().Value);

            Click("PickUpAll");
            Assert.Empty(Keys);
            Assert.False(Active("HealthPickup") || Active("ShieldPickup") || Active("AmmoPickup"));
            Assert.Equal($"{keys} / {keys}", Text("Keys"));

            Click("Complete");
            Assert.Equal(AtCoGameState.GameComplete, Game.GetGameState().Value);
            Assert.True(View("WinView").activeSelf);
            // Fail after Complete still switches the state to GameFail and shows the lose view.
            Click("Fail");
            Assert.Equal(AtCoGameState.GameFail, Game.GetGameState().Value);
            Assert.True(View("LoseView").activeSelf);
        }

        [Fact]
        public void OffScreenTargetsGetEdgeArrowsThatHideInViewAndGoWithTheTarget()
        {
            Load("Level");
            EngineHost.Step();

            // Keys, door and finish are tracked; only the finish is off screen, beyond the top edge.
            Assert.Equal(Keys.Length + 2, Arrows.Length);
            AtCoPointerIconDispatcher shown = Arrows.Single(a => a.gameObject.activeSelf);
            // The one visible arrow sits at the top edge, at y = screen height, with no rotation.
            Assert.Equal(Screen.height, shown.transform.position.y, 1);
            Assert.Equal(0f, shown.transform.rotation.eulerAngles.z);

            // After 150 steps down, every target is beyond the top edge, so all the arrows show
            // there.
            Hold(KeyCode.S, 150);
            Assert.All(Arrows, a => Assert.True(a.gameObject.activeSelf));
            Assert.All(Arrows, a => Assert.Equal(Screen.height, a.transform.position.y, 1));

            // After 235 steps up, every target is on screen and all the arrows are hidden.
            Hold(KeyCode.W, 235);
            Assert.All(Arrows, a => Assert.False(a.gameObject.activeSelf));

            int count = Arrows.Length;
            // Deactivating a tracked target removes its arrow after one step.
            GameObject.Find("Finish").SetActive(false);
            EngineHost.Step();
            Assert.Equal(count - 1, Arrows.Length);
        }
    }
}
