using Atomic.Elements;
using Atomic.Entities;
using AtomicCommon;
using Game;
using Runtime.HUD;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Play
{
    public static partial class Scenes
    {
        /// <summary>The player's own layer, which the enemies' view looks for.</summary>
        const int PlayerLayer = 6;

        /// <summary>
        /// The level: ground and world, the input, game and player contexts (the game context instantiates the
        /// camera-context and canvas prefabs), the HUD with the pause/win/lose views and the player character;
        /// the weapons, enemy, props and menus hang on these. Contexts are made in their init order: input, game,
        /// player (the camera context is instantiated at the game context's install).
        /// </summary>
        public static void Level()
        {
            var level = new LevelParts();

            // Ground: a floor with its top at y = 0, and the container for runtime objects.
            Add<BoxCollider>(Obj("Ground", null, new Vector3(0f, -0.5f, 0f))).size = new Vector3(100f, 1f, 100f);
            Add<YuCoWorld>(Obj("World"));
            Transform system = Obj("SystemContainer").transform;

            // Input: the keyboard, direction and mouse maps (the cursor ray hits the Default layer); the gamepad
            // actions are made at the context's init.
            GameObject input = Obj("InputContext");
            var inputContext = Add<AtCoInputContext>(input);
            var oldInput = Field(Add<AtCoInputContextInstaller>(input), "oldInputSystemInstaller");
            Fill(Field(oldInput, "inputKeyboardInstaller"),
                "keyboardMap", Asset<AtCoKeyboardMap>(),
                "leftKeyboardDirectionMap", Asset<AtCoLeftKeyboardDirectionMap>(),
                "rightKeyboardDirectionMap", Asset<AtCoRightKeyboardDirectionMap>());
            Fill(Field(oldInput, "inputMouseInstaller"), "mouseInputMap", Asset<AtCoMouseInputMap>(),
                "rayCastLayerMask", (LayerMask)1);
            Add<AtCoInputContextRunner>(input);

            GameObject cameraPrefab = EngineHost.NewPrefab("CameraContext");
            cameraPrefab.tag = "MainCamera";
            Add<Camera>(cameraPrefab);
            var cameraContext = Add<AtCoCameraContext>(cameraPrefab);
            Add<AtCoCameraContextInstaller>(cameraPrefab);
            Add<AtCoCameraContextRunner>(cameraPrefab);
            var canvasPrefab = Add<Canvas>(EngineHost.NewPrefab("Canvas"));

            // The HUD starts hidden; the game context shows it at init.
            GameObject hud = Obj("HUD");
            hud.SetActive(false);
            Add<Canvas>(hud);
            TextMeshProUGUI slingshot = LevelLabel("SlingshotQuantity", hud.transform, "0");
            TextMeshProUGUI bomb = LevelLabel("BombQuantity", hud.transform, "0");
            TextMeshProUGUI cat = LevelLabel("CatQuantity", hud.transform, "0");
            var gameHud = Add<HUDCanvasBehaviour>(hud, "_healthBarImage", Add<Image>(Obj("HealthBar", hud.transform)),
                "_slingshotQuantityLabel", slingshot, "_bombQuantityLabel", bomb, "_catQuantityLabel", cat,
                "_slingshotTransform", slingshot.transform, "_bombTransform", bomb.transform, "_catTransform", cat.transform);
            var pauseView = LevelView<YuCoGamePauseViewPresenter>("PauseView", hud.transform, "PAUSE");
            Add<Button>(Obj("Resume", pauseView.transform)).onClick.AddListener(pauseView.ViewHide);

            GameSoundSo sound = LevelSound();
            GameObject game = Obj("GameContext");
            Add<AtCoGameContext>(game);
            var systemInstaller = Add<AtCoGameContextSystemInstaller>(game, "systemContainer", system, "canvasPrefab", canvasPrefab,
                "cameraContextPrefab", cameraContext, "inputContext", inputContext);
            Add<AtCoGameContextInstaller>(game, "gamePauseViewPresenter", pauseView,
                "gameWinViewPresenter", LevelView<YuCoViewPresenter>("WinView", hud.transform, "YOU WIN"),
                "gameLoseViewPresenter", LevelView<YuCoViewPresenter>("LoseView", hud.transform, "YOU LOSE"));
            Add<GameContextHudInstaller>(game, "_gameHud", gameHud);
            Add<GameContextLevelInstaller>(game,
                "_levelSos", new[] { Asset<GameLevelSo>("levelNumber", SceneManager.GetActiveScene().buildIndex) },
                "_levelText", LevelLabel("Level", hud.transform, ""), "_keysText", LevelLabel("Keys", hud.transform, ""),
                "_versionText", LevelLabel("Version", hud.transform, ""), "_gameSoundSo", sound);
            Add<AtCoGameContextRunner>(game);

            GameObject playerContext = Obj("PlayerContext");
            Fill(systemInstaller, "playerContext", Add<AtCoPlayerContext>(playerContext));
            Add<AtCoPlayerContextInstaller>(playerContext);
            Add<GameTopDownPlayerContextSceneInstaller>(playerContext);
            Add<AtCoPlayerContextRunner>(playerContext);

            // The player: its pivot at the feet, the animator on a model child that forwards to the entity.
            GameObject player = Obj("Player");
            player.layer = PlayerLayer;
            Animator animator = LevelBody(player);
            animator.runtimeAnimatorController = new AnimatorClips();
            var dispatcher = Add<YuCoAnimatorDelegateDispatcher>(animator.gameObject);
            Add<SceneEntityProxy>(animator.gameObject, "_source", player.GetComponent<SceneEntity>());
            Add<AtCoTagPlayerSceneInstaller>(player);
            Add<AtCoTagUnitSceneInstaller>(player);
            Fill(Field(Add<AtCoTeamSceneInstaller>(player), "_team"),
                "team", new ReactiveVariable<AtCoTeamEnum>(AtCoTeamEnum.PLAYER));
            LevelCore(player);
            Add<GameBaseAnimatorCharacter>(player, "animatorDelegateDispatcher", dispatcher);
            Add<GameBaseVisualCharacter>(player, "gameSoundEnum", GameSoundEnum.Witch, "gameSoundSo", sound);
            Add<GameWitchCharacter>(player);
            Add<AtCoCharacterRequestSceneInstaller>(player, "playerContextCharacterRequested", new ReactiveVariable<bool>(true));
            Add<AtCoJumpInputSceneInstaller>(player);

            level.Player = player;
            level.Ui = hud.transform;
            level.GameContext = game;
            AddWeapons(level);
            AddEnemy(level);
            AddProps(level);
            AddMenus(level);
        }

        /// <summary>A character's body: the entity, its controller (pivot at the feet) and agent, and the animator on a
        /// model child.</summary>
        static Animator LevelBody(GameObject character)
        {
            Add<SceneEntity>(character);
            Add<CharacterController>(character).center = new Vector3(0f, 1f, 0f);
            Add<NavMeshAgent>(character);
            return Add<Animator>(Obj("Model", character.transform));
        }

        /// <summary>The level's sound asset: a blank placeholder clip, named after its field, in each clip field that the
        /// level's code reads (the witch's and the goblins' damage and death, pickups, each level's music).</summary>
        static GameSoundSo LevelSound()
        {
            var sound = Asset<GameSoundSo>();
            foreach (string field in new[] { "witchDamage", "witchDeath", "goblinDamage", "goblinDeath", "pickupWorld" })
            {
                Fill(sound, field, Clip(field));
            }

            for (int level = 0; level < 4; level++)
            {
                Fill(sound, "level" + level, Clip("level" + level, 120f));
            }

            return sound;
        }

        /// <summary>The core character installer, its nested installers pointed at the character's own transform and
        /// controller.</summary>
        static GameBaseCoreCharacter LevelCore(GameObject character)
        {
            var core = Add<GameBaseCoreCharacter>(character);
            Fill(Field(core, "transformGameObjectInstaller"), "transform", character.transform);
            Fill(Field(core, "transformCenterInstaller"), "transformCenter", character.transform);
            Fill(Field(core, "moveInstaller"), "characterController", character.GetComponent<CharacterController>());
            Fill(Field(core, "interactInstaller"), "_center", character.transform);
            return core;
        }

        static TextMeshProUGUI LevelLabel(string name, Transform parent, string text)
        {
            var label = Add<TextMeshProUGUI>(Obj(name, parent));
            label.text = text;
            return label;
        }

        /// <summary>A hidden view with its caption; the presenter shows and hides its own object.</summary>
        static T LevelView<T>(string name, Transform parent, string caption) where T : YuCoViewPresenter
        {
            GameObject view = Obj(name, parent);
            view.SetActive(false);
            LevelLabel(name + "Caption", view.transform, caption);
            return Add<T>(view);
        }
    }
}
