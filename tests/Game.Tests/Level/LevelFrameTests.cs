/*
 * Drives the Level scene with simulated keys, mouse buttons and gamepad actions, then checks what
 * reaches the input context, how the player entity walks, turns, jumps and hands over control,
 * where the camera sits, and how pause and health appear in the HUD. Each test loads the scene
 * afresh with Load and writes input through EngineHost. It then advances frames with Step, Run or
 * Hold and reads the reactive values back. The static properties are expression-bodied, so they
 * look their objects up again on every access and always see the currently loaded scene.
 */
using System.Linq;
using Atomic.Contexts;
using Atomic.Elements;
using Atomic.Entities;
using AtomicCommon;
using Runtime.HUD;
using SolbetorCommon;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.SceneHost;

namespace Game.Tests.Level
{
    /// <summary>The Level scene's frame: input, player locomotion and selection, camera, pause and the HUD's health.</summary>
    public class LevelFrameTests
    {
        static IAtCoInputContext InputContext => AtCoInputContext.Instance;

        static IAtCoGameContext Game => AtCoGameContext.Instance;

        /// <summary>
        /// Resolved on each access, so after a reload it returns the new scene's player rather than
        /// a stale one.
        /// </summary>
        static SceneEntity Player => GameObject.Find("Player").GetComponent<SceneEntity>();

        /// <summary>
        /// Passing true includes inactive presenters, so hidden views such as PauseView are still
        /// found. Single throws unless exactly one presenter has the name.
        /// </summary>
        static GameObject View(string name) => Object.FindFirstObjectByType<HUDCanvasBehaviour>()
            .GetComponentsInChildren<YuCoViewPresenter>(true).Single(v => v.name == name).gameObject;

        /// <summary>
        /// Sets the named action and advances one frame, so the input context has read the value
        /// before the caller asserts.
        /// </summary>
        static void Pad(string action, object value)
        {
            EngineHost.SetAction(EngineHost.FindAction(action), value);
            EngineHost.Step();
        }

        [Fact]
        public void KeysMouseCursorAndPadReachTheInputContext()
        {
            Load("Level");
            int jumps = 0, secondaryDowns = 0;
            InputContext.GetInputKeyboardJumpEvent().Subscribe(() => jumps++);
            InputContext.GetInputMouseSecondaryButtonDownEvent().Subscribe(() => secondaryDowns++);

            // W plus D gives the direction (1, 1), which the assertion below expects unnormalised.
            // LeftShift is read as sprint, so walk stays false.
            EngineHost.Input.SetKey(KeyCode.W, true);
            EngineHost.Input.SetKey(KeyCode.D, true);
            EngineHost.Input.SetKey(KeyCode.LeftShift, true);
            EngineHost.Input.SetKey(KeyCode.Space, true);
            EngineHost.Input.SetMouseButton(1, true);
            EngineHost.Input.SetMousePosition(new Vector3(300f, 200f, 0f));
            // The keys stay down for three frames, yet the jump and secondary-down events are each
            // counted once, so they fire on the press and not on every held frame.
            EngineHost.Run(3);
            EngineHost.SetAction(EngineHost.FindAction("LeftStickDirectionAction"), new Vector2(0.5f, -1f));
            EngineHost.Step();

            Assert.Equal(new Vector2(1f, 1f), InputContext.GetInputKeyboardLeftDirection().Value);
            Assert.True(InputContext.GetInputKeyboardSprintPress().Value);
            Assert.False(InputContext.GetInputKeyboardWalkPress().Value);
            Assert.Equal(1, jumps);
            Assert.Equal(1, secondaryDowns);
            Assert.True(InputContext.GetInputMouseSecondaryButtonPress().Value);
            // The middle button was never touched, so neither of its edges is set.
            Assert.False(InputContext.GetInputMouseMiddleButtonPressDown().Value || InputContext.GetInputMouseMiddleButtonPressUp().Value);
            Assert.Equal(new Vector2(300f, 200f), InputContext.GetInputMousePosition().Value);
            Assert.True(InputContext.GetInputMouseHit().Value);
            // The mouse ray is expected to hit, with the world point at y = 0 to two decimals.
            Assert.Equal(0f, InputContext.GetInputMouseWorldPosition().Value.y, 2);
            // The stick value comes through unchanged: its length is about 1.118 and it is not
            // normalised.
            Assert.Equal(new Vector2(0.5f, -1f), InputContext.GetInputGamePadLeftStickDirection().Value);
        }

        [Fact]
        public void OppositeKeysResolveUpAndLeft()
        {
            Load("Level");
            foreach (KeyCode key in new[] { KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D })
            {
                EngineHost.Input.SetKey(key, true);
            }

            EngineHost.Step();

            // With all four keys down, W wins over S and A wins over D, giving (-1, 1).
            Assert.Equal(new Vector2(-1f, 1f), InputContext.GetInputKeyboardLeftDirection().Value);
        }

        [Fact]
        public void DeviceSwitchesOnPressesOnlyAndInputCanBeSwitchedOff()
        {
            Load("Level");
            var device = InputContext.GetInputActiveDevice();

            // Moving a stick is not a press, so the device stays KeyboardMouse. A StartPressAction
            // press then switches it to GamePad.
            Pad("LeftStickDirectionAction", new Vector2(1f, 0f));
            Assert.Equal(AtCoInputContextDeviceEnum.KeyboardMouse, device.Value);
            Pad("StartPressAction", true);
            Assert.Equal(AtCoInputContextDeviceEnum.GamePad, device.Value);
            // Holding a keyboard key does not switch the device back, but a mouse button press
            // does.
            Hold(KeyCode.W, 2);
            Assert.Equal(AtCoInputContextDeviceEnum.GamePad, device.Value);
            Hold(KeyCode.Mouse0, 1);
            Assert.Equal(AtCoInputContextDeviceEnum.KeyboardMouse, device.Value);

            // StartPressAction is released first, so the second Pad call is a fresh press. With
            // auto-detect off, that press leaves the device on KeyboardMouse.
            InputContext.GetInputAutoDeviceDetect().Value = false;
            Pad("StartPressAction", false);
            Pad("StartPressAction", true);
            Assert.Equal(AtCoInputContextDeviceEnum.KeyboardMouse, device.Value);

            // Switched off, input keeps its last values and raises nothing.
            int jumps = 0;
            InputContext.GetInputKeyboardJumpEvent().Subscribe(() => jumps++);
            EngineHost.Input.SetKey(KeyCode.D, true);
            EngineHost.Step();
            // D was held for one step, so the direction is (1, 0). Once input is disabled, the
            // release of D and the Space press are both ignored.
            InputContext.GetInputEnabled().Value = false;
            EngineHost.Input.SetKey(KeyCode.D, false);
            Hold(KeyCode.Space, 1);
            Assert.Equal(new Vector2(1f, 0f), InputContext.GetInputKeyboardLeftDirection().Value);
            Assert.Equal(0, jumps);
        }

        [Fact]
        public void PlayerMovesTurnsJumpsAndLands()
        {
            Load("Level");
            Transform player = Player.transform;

            // 30 held steps give an expected z of 29 × 3.5 × 0.02 = 2.03, one step fewer than the
            // number held.
            Hold(KeyCode.W, 30);
            Vector3 walked = player.position;
            Hold(KeyCode.D, 20);

            Assert.Equal(29 * 3.5f * 0.02f, walked.z, 3);
            Assert.True(player.position.x > 1f);
            Assert.True(Vector3.Dot(player.forward, Vector3.right) > 0.99f);

            // After 20 steps the height must be between 0.5 and 1.1. After 40 more the player is
            // back at y = 0 and grounded.
            Hold(KeyCode.Space, 1);
            EngineHost.Run(20);
            float high = player.position.y;
            EngineHost.Run(40);

            Assert.InRange(high, 0.5f, 1.1f);
            Assert.Equal(0f, player.position.y, 3);
            Assert.True(Player.GetIsGrounded().Value);
        }

        [Fact]
        public void DiagonalIsNoFasterAndAPausedGameIgnoresMoves()
        {
            Load("Level");
            Transform player = Player.transform;
            EngineHost.Input.SetKey(KeyCode.W, true);
            Hold(KeyCode.D, 30);

            Assert.Equal(29 * 3.5f * 0.02f, player.position.magnitude, 2);

            // The position is sampled three frames after Escape, and a further 20-step D hold must
            // not change it.
            Hold(KeyCode.Escape, 1);
            EngineHost.Run(3);
            Vector3 paused = player.position;
            Hold(KeyCode.D, 20);

            Assert.Equal(paused, player.position);
        }

        [Fact]
        public void TheRequestingCharacterBecomesThePlayersCharacter()
        {
            Load("Level");
            IAtCoPlayerContext playerContext = Game.GetPlayerContext();
            Assert.Same(Player, playerContext.GetCharacter().Value);

            // A second character (moved without a character controller) asking takes over and clears the first
            // one's request.
            var go = new GameObject("Broom");
            // The object stays inactive while the installers are added and their fields filled. It
            // is activated afterwards, so every installer starts with its references set.
            go.SetActive(false);
            var other = go.AddComponent<SceneEntity>();
            // Each name is paired with the serialized field it sets. Both transform installers
            // point at the new object's own transform.
            Play.Scenes.Add<AtCoTransformSceneInstaller>(go,
                "_transformGameObjectInstaller", Play.Scenes.Fill(new AtCoTransformGameObjectInstaller(), "transform", go.transform),
                "_transformCenterInstaller", Play.Scenes.Fill(new AtCoTransformCenterInstaller(), "transformCenter", go.transform));
            go.AddComponent<AtCoTransformMoveSceneInstaller>();
            // The request flag starts true, so on activation this entity asks to become the
            // player's character.
            Play.Scenes.Add<AtCoCharacterRequestSceneInstaller>(go, "playerContextCharacterRequested", new ReactiveVariable<bool>(true));
            go.SetActive(true);
            EngineHost.Step();
            // After 10 steps of W, only the new character has moved forward (z > 0.5). The old
            // Player stays at z = 0.
            Hold(KeyCode.W, 10);

            Assert.Same(other, playerContext.GetCharacter().Value);
            Assert.False(Player.GetPlayerContextCharacterRequested().Value);
            Assert.Equal(0f, Player.transform.position.z);
            Assert.True(other.transform.position.z > 0.5f);

            // Clearing a flag never hands control away.
            other.GetPlayerContextCharacterRequested().Value = false;
            Assert.Same(other, playerContext.GetCharacter().Value);
        }

        [Fact]
        public void TopDownCameraFollowsThePlayer()
        {
            Load("Level");
            Hold(KeyCode.A, 15);

            Transform camera = Camera.main.transform;
            Vector3 player = Player.transform.position;
            // The camera keeps a fixed offset of (0, 8, -4) from the player after 15 steps of
            // moving left.
            Assert.Equal(player + new Vector3(0f, 8f, -4f), camera.position);
            // The view direction is (0, -6, 4) normalised, not the negated offset. A dot product
            // above 0.999 allows about 2.6°.
            Assert.True(Vector3.Dot(camera.forward, new Vector3(0f, -6f, 4f).normalized) > 0.999f);
        }

        [Fact]
        public void EscapePausesAndResumesWithThePauseView()
        {
            Load("Level");
            var state = Game.GetGameState();
            GameObject view = View("PauseView");

            Hold(KeyCode.Escape, 1);
            Assert.Equal(AtCoGameState.GamePause, state.Value);
            Assert.True(view.activeSelf);

            Hold(KeyCode.Escape, 1);
            Assert.Equal(AtCoGameState.GamePlaying, state.Value);
            Assert.False(view.activeSelf);

            // Pauses again, then clicks the view's first Button with null event data. This must
            // resume the game and hide the view.
            Hold(KeyCode.Escape, 1);
            view.GetComponentInChildren<Button>().OnPointerClick(null);
            Assert.Equal(AtCoGameState.GamePlaying, state.Value);
            Assert.False(view.activeSelf);
        }

        [Fact]
        public void HudShowsHealthAndALostGameIgnoresEscape()
        {
            Load("Level");
            var hud = Object.FindFirstObjectByType<HUDCanvasBehaviour>();
            Assert.NotNull(hud);

            // The shield takes the first 100.
            AtCoHealthUseCase.HealthTakeDamage(Player, null, 130);
            // 130 damage minus the shield's 100 leaves 30 taken from health, and the bar reads
            // 0.7.
            Assert.Equal(0.7f, hud.GetComponentInChildren<Image>().fillAmount, 3);

            // The death state runs for its clip (1 s) before the body is hidden and the game lost.
            AtCoHealthUseCase.HealthTakeDamage(Player, null, 70);
            // 70 more damage empties health. 52 steps of 0.02 s are 1.04 s, just past the 1 s
            // clip.
            EngineHost.Run(52);
            // Escape after losing must leave the game failed and must not open the pause view.
            Hold(KeyCode.Escape, 1);

            Assert.Equal(AtCoGameState.GameFail, Game.GetGameState().Value);
            Assert.Equal(0f, hud.GetComponentInChildren<Image>().fillAmount);
            Assert.True(View("LoseView").activeSelf);
            Assert.False(View("PauseView").activeSelf);
        }
    }
}
