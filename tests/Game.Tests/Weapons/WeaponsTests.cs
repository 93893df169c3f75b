/*
 * Drives the loaded Level through frame-stepped input and checks what the weapons do. It covers
 * ammo, spawned clones, shield and health, death and restore events, the ragdoll, sounds and the
 * HUD labels. Each test first loads the Level, or resets the host, and then advances time only
 * through EngineHost steps, so frame counts are the test's clock. The lookup helpers search the
 * live scene on every call with Single, so they throw unless exactly one object has the name.
 */
using System.Linq;
using Atomic.Entities;
using AtomicCommon;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.SceneHost;

namespace Game.Tests.Weapons
{
    /// <summary>The Level's weapons: the shot, melee and bomb, damage through shield and health, death, ragdoll and the HUD ammo.</summary>
    public class WeaponsTests
    {
        /// <summary>
        /// Looked up fresh on each call, so after a Load it finds the new scene's instance rather
        /// than a stale one.
        /// </summary>
        static SceneEntity Entity(string name) => Object.FindObjectsByType<SceneEntity>(FindObjectsSortMode.None).Single(e => e.name == name);

        static SceneEntity Player => Entity("Player");

        static string Label(string name) => Object.FindObjectsByType<TextMeshProUGUI>(FindObjectsSortMode.None).Single(t => t.name == name).text;

        /// <summary>
        /// Unity names instantiated copies with a "(Clone)" suffix, so this returns only spawned
        /// instances; it is empty when none exist, which the Assert.Empty checks rely on.
        /// </summary>
        static SceneEntity[] Live(string name) => Object.FindObjectsByType<SceneEntity>(FindObjectsSortMode.None)
            .Where(e => e.name == name + "(Clone)").ToArray();

        /// <summary>Presses a button (0 left, 1 right, 2 middle) for one frame, then runs n frames.</summary>
        static void Click(int button, int frames)
        {
            // The button is down for exactly one Step and released before the extra frames, so the
            // weapon sees a single press; Click(1, 15) advances 16 frames in all.
            EngineHost.Input.SetMouseButton(button, true);
            EngineHost.Step();
            EngineHost.Input.SetMouseButton(button, false);
            EngineHost.Run(frames);
        }

        /// <summary>
        /// Weapons are stored by name; the tests use "Shoot" for the right button and "Bomb" for
        /// the middle one.
        /// </summary>
        static IEntity Weapon(string name) => Player.GetWeaponsStorage()[name];
        [Fact]
        public void TheShotFliesFromTheNozzleHitsTheDummyAndLeavesAHitEffect()
        {
            Load("Level");
            SceneEntity dummy = Entity("Dummy");
            EngineHost.Run(40);
            Assert.NotNull(Playing("level0"));

            // The bullet leaves at the clip's ShootEnd event (0.2 s) and flies 5 a second.
            Click(1, 15);
            Assert.NotNull(Playing("nozzleAudioEffect"));
            Vector3 flying = Live("Bullet").Single().transform.position;
            Assert.Equal((0f, 1.4f), (flying.x, flying.y));
            // The bullet starts at z 0.8 and has flown 0.1 s at 5 a second by now, so z is 0.8 +
            // 0.5 = 1.3, compared to three decimals.
            Assert.Equal(0.8f + 0.1f * 5, flying.z, 3);
            // The bullet hasn't reached the dummy yet, so its single shield point is untouched.
            Assert.Equal(1, dummy.GetShield().Value);

            EngineHost.Run(30);
            Assert.Empty(Live("Bullet"));
            // The hit spends the dummy's one shield point, and its health of 3 is left as it was.
            Assert.Equal(0, dummy.GetShield().Value);
            Assert.Equal(3, dummy.GetHealth().Value);
            Assert.Single(Object.FindObjectsByType<ParticleSystem>(FindObjectsSortMode.None), p => p.name == "Hit(Clone)");
            Assert.NotNull(Playing("hitSFX"));
        }

        [Fact]
        public void MeleeLandsAtItsClipEventAndTheBombIsPlacedAhead()
        {
            Load("Level");
            SceneEntity dummy = Entity("Dummy");
            // W is held for 40 frames first; the melee below lands on the dummy from where that
            // leaves the player.
            Hold(KeyCode.W, 40);

            Click(0, 5);
            Assert.Equal(1, dummy.GetShield().Value);
            // Six frames after the click the swing hasn't landed, and the player can't move while
            // it plays.
            Assert.False(Player.GetMoveCondition().Invoke());
            EngineHost.Run(10);
            Assert.Equal(0, dummy.GetShield().Value);

            Click(2, 20);
            // Placing a bomb spends one of its 10 charges.
            Assert.Equal(9, Weapon("Bomb").GetWeaponAmmo().Value);
            Assert.Equal(Player.transform.position + new Vector3(0f, 0.25f, 1f), Live("Bomb").Single().transform.position);
        }

        [Fact]
        public void TheBombCountsDownExplodesWithFalloffAndIsHeard()
        {
            Load("Level");
            SceneEntity dummy = Entity("Dummy");
            // Raised so the dummy survives the blast and the falloff damage can be read off its
            // health.
            dummy.GetHealth().Value = 100;
            float heard = 0f;
            // Keeps only the last volume the player heard.
            Player.GetHearEvent().Subscribe(h => heard = h.hearVolume);

            // Placed at (0, 0.25, 1): about 1 from the player, 3 from the dummy.
            Click(2, 20);
            Image bar = Live("Bomb").Single().GetComponentInChildren<Image>();
            EngineHost.Run(75);
            // After 76 frames the countdown bar is about half full, checked to one decimal.
            Assert.Equal(0.5f, bar.fillAmount, 1);

            EngineHost.Run(80);
            Assert.Empty(Live("Bomb"));
            Assert.True(Shown("Explosion(Clone)"));
            // The player's shield of 100 takes the whole blast, so his health stays at 100.
            Assert.Equal((0, 100), (Player.GetShield().Value, Player.GetHealth().Value));
            // The dummy took 40: its one shield point absorbs 1 and health loses 39, leaving 61.
            Assert.Equal((0, 100 - 40 + 1), (dummy.GetShield().Value, dummy.GetHealth().Value));
            // 1.0625 is 1² + 0.25², the squared distance from the bomb at (0, 0.25, 1) to the
            // player, so the volume heard is that distance (about 1.031) divided by 10, about
            // 0.103.
            Assert.Equal(Mathf.Sqrt(1.0625f) / 10f, heard, 3);
            // The effect's object goes when its life (3 s) is over.
            EngineHost.Run(150);
            Assert.False(Shown("Explosion(Clone)"));
        }

        [Fact]
        public void HealthAtZeroFiresDeathTheRagdollTakesTheForceAndRestoringBringsItBack()
        {
            Load("Level");
            SceneEntity dummy = Entity("Dummy");
            int deaths = 0, restores = 0;
            dummy.GetHealthDeathEvent().Subscribe(() => deaths++);
            dummy.GetHealthRestoreEvent().Subscribe(() => restores++);
            Rigidbody hips = dummy.GetComponentInChildren<Rigidbody>();
            // The ragdoll's rigidbody is kinematic while the dummy is alive and animated.
            Assert.True(hips.isKinematic);

            // 3 damage with a force of (0, 0, 5): the shield takes 1 and health drops from 3 to 1,
            // yet the hit alone switches on the ragdoll and hands it the force.
            AtCoHealthUseCase.HealthTakeDamageHit(dummy, null, hips.position, new Vector3(0f, 0f, 5f), 3);
            Assert.Equal((0, 1), (dummy.GetShield().Value, dummy.GetHealth().Value));
            Assert.False(hips.isKinematic);
            Assert.False(dummy.GetComponentInChildren<Animator>().enabled);
            Assert.Equal(new Vector3(0f, 0f, 5f), hips.linearVelocity);

            // 5 more damage is more than the 1 health left, so the death event fires once and the
            // object and its controller go off.
            AtCoHealthUseCase.HealthTakeDamage(dummy, null, 5);
            Assert.Equal(1, deaths);
            Assert.False(dummy.gameObject.activeSelf);
            Assert.False(dummy.GetComponent<CharacterController>().enabled);

            // Raising health from zero and stepping one frame fires the restore event once and
            // brings the dummy back.
            dummy.GetHealth().Value = 3;
            EngineHost.Step();
            Assert.Equal(1, restores);
            Assert.True(dummy.gameObject.activeSelf);
            Assert.True(dummy.GetComponent<CharacterController>().enabled);
        }

        [Fact]
        public void HudShowsTheAmmoAsItChangesAndPulsesWhenItRises()
        {
            Load("Level");
            Assert.Equal(("10", "10"), (Label("SlingshotQuantity"), Label("BombQuantity")));

            EngineHost.Run(40);
            Click(1, 2);
            Click(2, 2);
            // Each weapon's label follows its ammo after a single use.
            Assert.Equal(("9", "9"), (Label("SlingshotQuantity"), Label("BombQuantity")));

            // Raising the ammo directly, not by firing, still updates the label and makes it
            // pulse, seen as a scale above 1.
            Weapon("Shoot").GetWeaponAmmo().Value = 10;
            EngineHost.Run(3);
            Assert.Equal("10", Label("SlingshotQuantity"));
            Assert.True(Object.FindObjectsByType<TextMeshProUGUI>(FindObjectsSortMode.None)
                .Single(t => t.name == "SlingshotQuantity").transform.localScale.x > 1f);
        }

        [Fact]
        public void RepeatClicksWaitForTheCooldownAndAnEmptyShotDoesNothing()
        {
            Load("Level");
            EngineHost.Run(40);
            Click(1, 2);
            // The second click comes during the first shot's cooldown, so only one charge is
            // spent.
            Click(1, 2);
            Assert.Equal(9, Weapon("Shoot").GetWeaponAmmo().Value);

            Weapon("Shoot").GetWeaponAmmo().Value = 0;
            // 60 frames clear the cooldown, so the empty shot below is refused for lack of ammo
            // alone: no bullet, and the player isn't held in place.
            EngineHost.Run(60);
            Click(1, 15);
            Assert.Equal(0, Weapon("Shoot").GetWeaponAmmo().Value);
            Assert.Empty(Live("Bullet"));
            Assert.True(Player.GetMoveCondition().Invoke());
        }

        [Fact]
        public void TheShieldAbsorbsExactHitsCanBeSwitchedOffAndGodModeTakesNothing()
        {
            Load("Level");
            int hits = 0;
            Player.GetTakeDamageEvent().Subscribe(_ => hits++);

            Player.GetHealthIsGod().Value = true;
            // In god mode damage changes nothing and raises no TakeDamage event.
            AtCoHealthUseCase.HealthTakeDamage(Player, null, 50);
            Assert.Equal((100, 100, 0), (Player.GetShield().Value, Player.GetHealth().Value, hits));

            Player.GetHealthIsGod().Value = false;
            // 100 damage exactly uses up the shield of 100; health is untouched and the event
            // fires once.
            AtCoHealthUseCase.HealthTakeDamage(Player, null, 100);
            Assert.Equal((0, 100, 1), (Player.GetShield().Value, Player.GetHealth().Value, hits));

            Player.GetShield().Value = 50;
            // With the shield switched off the 30 damage goes straight to health, and the 50
            // shield points stay.
            Player.GetShieldEnabled().Value = false;
            AtCoHealthUseCase.HealthTakeDamage(Player, null, 30);
            Assert.Equal((50, 70), (Player.GetShield().Value, Player.GetHealth().Value));
        }

        [Fact]
        public void ThePlayersDeathStatePlaysBeforeHeIsHiddenAndRestoringBringsHimBack()
        {
            Load("Level");
            SceneEntity player = Player;
            // 250 is more than the player's 100 shield plus 100 health, so he dies.
            AtCoHealthUseCase.HealthTakeDamage(player, null, 250);
            EngineHost.Run(2);
            // A hit during the death clip plays its reaction on the other layer: the death state goes on.
            AtCoHealthUseCase.HealthTakeDamage(player, null, 10);
            EngineHost.Run(20);
            Assert.True(player.gameObject.activeSelf);
            Assert.False(player.GetMoveCondition().Invoke());
            Assert.NotNull(Playing("witchDeath"));

            EngineHost.Run(30);
            // 30 frames later the death clip has ended and the player is hidden.
            Assert.False(player.gameObject.activeSelf);

            player.GetHealth().Value = 100;
            EngineHost.Run(60);
            Assert.True(player.gameObject.activeSelf);
            Assert.True(player.GetComponent<CharacterController>().enabled);
            Assert.True(player.GetMoveCondition().Invoke());
        }

        [Fact]
        public void AReactionStateOnAnAnimatorWithoutEntityPlaysWithoutError()
        {
            EngineHost.Reset();
            // Logs is cleared after the reset so only messages from this animator run count.
            Logs.Clear();
            var animator = new GameObject("Puppet").AddComponent<Animator>();
            // The animator has no entity; the take-damage state still runs its behaviour, which
            // must cope with that and log nothing.
            animator.runtimeAnimatorController = new AnimatorClips().Add("TakeDamageTrigger", new AnimationClip { length = 0.1f },
                ScriptableObject.CreateInstance<Game.GameTakeDamageStateMachineBehaviour>());
            animator.SetTrigger("TakeDamageTrigger");
            EngineHost.Run(10);

            Assert.Empty(Logs);
        }
    }
}
