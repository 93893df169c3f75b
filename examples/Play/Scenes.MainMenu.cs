/*
 * Builds the main menu scene and the Level's pause menu entirely in code, setting each component's
 * serialized fields from name–value pairs. Both menus share AddServices for their global objects
 * and AddSettings for their settings widgets. AddSettings creates the widgets, stores them in the
 * menu's visuals container by field name, and binds the buttons to the events-mirror methods
 * derived from each name. Main menu panels switch through animator clips built by ShowOnly, keyed
 * by the same trigger names handed to MainMenuBehaviour. For that to work, MenuPanels and
 * MenuTriggers must stay parallel.
 */
using System;
using System.Collections.Generic;
using Atomic.Entities;
using AtomicCommon;
using Game;
using Prototypes.GameServices;
using Prototypes.MainMenu;
using Prototypes.StringHolder;
using Runtime.Dialogues;
using Runtime.MainMenu;
using Runtime.Manipulators;
using Runtime.PauseMenu;
using Runtime.PauseMenu.Examples;
using Runtime.Services;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.UI;
using YusamCommon;

namespace Play
{
    public static partial class Scenes
    {
        /// <summary>
        /// The two arrays pair up by index, so trigger i shows panel i, and index 0 is the default.
        /// Reordering one array without the other shows the wrong panel.
        /// </summary>
        private static readonly string[] MenuPanels = { "MainPanel", "ChaptersPanel", "AuthorsPanel", "SettingsPanel" };
        private static readonly string[] MenuTriggers = { "GoToMainMenu", "GoToChapters", "GoToAuthors", "GoToSettings" };

        /// <summary>
        /// The main menu: the global services, the menu canvas (its animator switches the panels), the menu entity
        /// (music, version, credits), a dialogue window and the music tester.
        /// </summary>
        public static void MainMenu()
        {
            AddServices();

            GameObject canvas = Obj("Canvas");
            var animator = canvas.AddComponent<Animator>();
            var controller = new AnimatorClips();
            for (int i = 0; i < MenuPanels.Length; i++)
            {
                // Registers one clip per trigger; each clip activates only its own panel.
                controller.Add(MenuTriggers[i], ShowOnly(MenuPanels[i]));
            }

            animator.runtimeAnimatorController = controller.Default(MenuTriggers[0]);
            var menu = canvas.AddComponent<MainMenuBehaviour>();
            // The mirror is not added here; it is expected to be on the canvas once
            // MainMenuBehaviour is added. The button lines below need it to exist.
            var mirror = canvas.GetComponent<MainMenuEventsMirror>();
            var visuals = new MainMenuVisualsContainer();

            Transform main = Obj("MainPanel", canvas.transform).transform;
            Fill(visuals, "_versionLabel", Label("Version", main));
            // This label goes to the menu entity installer as its version text. It is separate
            // from the visuals container's version label filled just above.
            TextMeshProUGUI appVersion = Label("AppVersion", main);
            Button("Play", main, mirror.OnPlayButtonClicked);
            Button("Authors", main, mirror.OnAuthorsButtonClicked);
            Button("Settings", main, mirror.OnSettingsButtonClicked);
            Button("Exit", main, mirror.OnExitButtonClicked);
            // Created with no listeners; its click handler is added once the link component exists
            // on the same object.
            Button website = Button("Website", main);
            website.onClick.AddListener(Add<ExternalLinkComponent>(website.gameObject, "_link", "https://example.com/game",
                "_interactionMethod", 1).OnLinkClicked);

            // A chapter button loads its scene through the launcher, as a scene's button would call it.
            var launcher = Obj("GameDebugLauncher").AddComponent<GameDebugLauncher>();
            Transform chapters = Panel("ChaptersPanel", canvas.transform, "Chapters");
            // nameof(Level) passes the plain string "Level" as the scene name.
            Button("Chapter1", chapters, () => launcher.GameDebugSceneLoadingForGameSettings(nameof(Level)));
            Button("Close", chapters, mirror.OnCloseChaptersButtonClicked);
            Transform authors = Panel("AuthorsPanel", canvas.transform, "Authors");
            // An empty parent that the entity installer fills with one button per credit entry.
            Transform credits = Obj("Credits", authors).transform;
            Button("Close", authors, mirror.OnCloseAuthorsButtonClicked);

            Transform settings = Panel("SettingsPanel", canvas.transform, "Settings");
            // Passing true creates the language dropdown too. The listener lines below read fields
            // that AddSettings fills, so they must come after it.
            GameObject confirmation = AddSettings(settings, visuals, mirror, true);
            visuals.LanguageSelectionDropdown.onValueChanged.AddListener(mirror.OnLanguageValueChanged);
            visuals.ScreenResolutionDropdown.onValueChanged.AddListener(mirror.OnResolutionValueChanged);
            visuals.VSyncSelectionDropdown.onValueChanged.AddListener(mirror.OnVSyncValueChanged);
            visuals.FrameRateSelectionDropdown.onValueChanged.AddListener(mirror.OnFramesLimiterValueChanged);
            visuals.FpsCounterSelectionDropdown.onValueChanged.AddListener(mirror.OnFPSCounterValueChanged);
            visuals.GraphicsQualitySelectionDropdown.onValueChanged.AddListener(mirror.OnGraphicsQualityValueChanged);
            // Runs once, over the buttons that exist now, including inactive ones. Buttons created
            // later in this method (Talk and the music tester buttons) do not get this listener.
            foreach (Button button in canvas.GetComponentsInChildren<Button>(true))
            {
                button.onClick.AddListener(mirror.OnAnyButtonClicked);
            }

            // The _goTo parameters come from MenuTriggers, so the behaviour fires exactly the
            // trigger names the clips were registered under.
            Fill(menu, "_buttonClickedClip", Clip("Click"), "_buttonHoveredClip", Clip("Hover"), "_canvasAnimator", animator,
                "_goToMainMenuParam", MenuTriggers[0], "_goToChaptersParam", MenuTriggers[1], "_goToAuthorsParam", MenuTriggers[2],
                "_goToSettingsParam", MenuTriggers[3], "_settingsConfirmationWindow", confirmation,
                "_sfxPlayer", canvas.AddComponent<AudioSource>(), "_versionStringHolder", Line("Version 1.0 (jam build)"),
                "_visuals", visuals);

            // A template for credit entries: a Button with a child Label.
            GameObject creditButton = EngineHost.NewPrefab("CreditButton");
            creditButton.AddComponent<Button>();
            Label("Label", creditButton.transform);
            GameObject entity = Obj("MainMenuEntity");
            entity.AddComponent<SceneEntity>();
            // The credit entries and the menu theme clip (120 long) are passed as assets built in
            // place.
            Add<GameMainMenuEntitySceneInstaller>(entity, "_versionText", appVersion, "_creditGridParent", credits,
                "_creditButtonPrefab", creditButton, "_creditsSo", Asset<YuCoCreditsSo>("creditInfos", new[]
                {
                    new YuCoCreditsSo.CreditInfo { name = "Ann", role = "Code", url = "https://example.com/ann" },
                    new YuCoCreditsSo.CreditInfo { name = "Bob", role = "Art", url = "https://example.com/bob" }
                }), "_gameSoundSo", Asset<GameSoundSo>("mainMenu", Clip("MenuTheme", 120f)));

            GameObject window = Obj("DialogueWindow", canvas.transform);
            var dialogue = Add<DialogueWindowBehaviour>(window, "_nameLabel", Label("Speaker", window.transform),
                "_messageLabel", Label("Line", window.transform), "_speakerImage", Obj("Portrait", window.transform).AddComponent<Image>());
            Button("Proceed", window.transform, dialogue.OnProceedDialogueButtonClicked);
            // Deactivated only after its label, portrait and Proceed button exist, so the window
            // starts hidden but fully built.
            window.SetActive(false);
            // A three-line dialogue that the Talk button on the main panel opens.
            var talk = Asset<DialogueAsset>("_speakerName", "Witch", "_speakerSprite", new Sprite(),
                "_repliques", new[] { Line("Welcome, traveller."), Line("The pumpkins are restless tonight."), Line("Good luck!") });
            Button("Talk", main, () => dialogue.OpenDialogue(talk));

            GameObject music = Obj("Music");
            // Two audio players. The tester's _playerIndex of 1 points at the second one, Player1.
            var manipulator = Add<MusicManipulator>(music, "_settings",
                new MusicSettings { FadeOutDuration = 1f, FadeInDuration = 1f, HaltDuration = 0.5f },
                "_players", new List<AudioSource> { Player("Player0", music.transform), Player("Player1", music.transform) });
            var tester = Add<MusicManipulatorTester>(music, "_manipulator", manipulator, "_singleClip", Clip("TrackA", 60f),
                "_clipList", new List<AudioClip> { Clip("TrackB", 60f), Clip("TrackC", 60f) }, "_playerIndex", 1);
            Transform tools = Obj("MusicTester", canvas.transform).transform;
            Button("TestMusic", tools, tester.PlayMusicOnPlayer);
            Button("TestMusicList", tools, tester.PlayMusicListOnPlayer);
            Button("TestMusicStop", tools, tester.StopMusic);
        }

        /// <summary>
        /// The Level scene's pause menu (inactive, on the UI root), the always-active object whose Esc toggles it, and
        /// the services its settings use.
        /// </summary>
        static partial void AddMenus(LevelParts level)
        {
            // The Level scene builds its own set of the global objects, just as MainMenu does.
            AddServices();

            GameObject pause = Obj("PauseMenu", level.Ui);
            var behaviour = pause.AddComponent<PauseMenuBehaviour>();
            var mirror = pause.GetComponent<PauseMenuEventsMirror>();
            Label("Title", pause.transform, "Paused");
            // Esc pauses the menu and the game state together: Continue, and the pause view's Resume, resume both.
            var pauseView = level.Ui.GetComponentInChildren<YuCoGamePauseViewPresenter>(true);
            // Continue gets two listeners, which run in the order added: the mirror's handler
            // first, then ViewHide.
            Button("Continue", pause.transform, mirror.OnContinueButtonClicked, pauseView.ViewHide);
            // Hooks only the first Button found under the pause view.
            pauseView.GetComponentInChildren<Button>(true).onClick.AddListener(mirror.OnContinueButtonClicked);
            Button("Restart", pause.transform, mirror.OnRestartButtonClicked);
            Button("Settings", pause.transform, mirror.OnSettingsButtonClicked);
            Button("Exit", pause.transform, mirror.OnExitMainManuButtonClicked);
            Button("Quit", pause.transform, mirror.OnExitDesktopButtonClicked);

            // Created inactive; the behaviour receives it as its settings window.
            Transform settings = Panel("SettingsWindow", pause.transform, "Settings", false);
            var visuals = new PauseMenuVisualsContainer();
            // Passing false leaves out the language dropdown, so the pause visuals' language field
            // stays unset.
            GameObject confirmation = AddSettings(settings, visuals, mirror, false);
            // nameof(MainMenu) passes "MainMenu", the scene that Exit loads.
            Fill(behaviour, "_settingsWindow", settings.gameObject, "_mainMenuSceneName", nameof(MainMenu),
                "_settingsConfirmationWindow", confirmation, "_visuals", visuals);
            // Deactivated after all wiring, so the menu is complete but hidden until Esc shows it.
            pause.SetActive(false);

            Add<PauseMenuUsageExample>(Obj("PauseMenuInput"), "_pauseMenu", behaviour);
        }

        /// <summary>The project's one audio mixer asset, which every scene's audio objects use.</summary>
        private static readonly AudioMixer Mixer = new AudioMixer { name = "Mixer" };

        /// <summary>
        /// The global objects of both scenes: the legacy settings with their blackboard, the FPS counter (shown as
        /// the settings say), the game audio, and the service container whose installer loads and applies the
        /// configuration (all on the project's mixer).
        /// </summary>
        static void AddServices()
        {
            Add<YuCoGameSettings>(Obj("GameSettings"), "blackboardBaseSo",
                Asset<GameSettingsBlackboardSo>("testMusicClip", Clip("TestMusic", 60f), "testEffectClip", Clip("TestEffect")));
            GameObject counter = Obj("FramerateCounter");
            FramerateCounter(counter);
            // The counter starts hidden. GameSettingsInit's onFpsShow passes a bool straight to
            // SetActive, so the settings decide visibility.
            counter.SetActive(false);
            Add<GameSettingsInit>(Obj("GameSettingsInit")).onFpsShow.AddListener(counter.SetActive);
            Add<YuCoGameAudioSource>(Obj("GameAudio"), "_audioMixer", Mixer);
            var audio = Add<AudioServiceBehaviour>(Obj("AudioService"), "_mixer", Mixer);
            GameObject services = Obj("Services");
            // The installer receives the audio service, and the container receives a list holding
            // only this installer.
            var installer = Add<AllInOneInstaller>(services, "_audioService", audio);
            Add<ServiceContainer>(services, "_installers", new List<CustomServiceInstaller> { installer });
        }

        /// <summary>
        /// The settings widgets under panel, put into a menu's visuals container by field name (the language dropdown
        /// only if asked), the Apply, Reset and Close buttons and the confirmation window (inactive) with its buttons,
        /// each calling the menu's events mirror method of the same name (both menus' mirrors name them alike).
        /// </summary>
        static GameObject AddSettings(Transform panel, object visuals, object mirror, bool language)
        {
            // Pairs of visuals-field prefix and object name. Starting at index 2 skips the
            // language pair when language is false.
            string[] dropdowns = { "_language", "Language", "_resolution", "Resolution", "_vSync", "VSync", "_framesLimiter", "FrameRate",
                "_fpsCounter", "FpsCounter", "_graphicsQuality", "Quality" };
            for (int i = language ? 0 : 2; i < dropdowns.Length; i += 2)
            {
                var dropdown = Obj(dropdowns[i + 1], panel).AddComponent<TMP_Dropdown>();
                dropdown.captionText = Label(dropdowns[i + 1], dropdown.transform);
                // The field name is prefix plus suffix, for example "_vSync" becomes
                // "_vSyncSelectionDropdown".
                Fill(visuals, dropdowns[i] + "SelectionDropdown", dropdown);
            }

            foreach ((string field, string name) in new[] { ("_master", "MasterVolume"), ("_music", "MusicVolume"), ("_sfx", "SFXVolume") })
            {
                var slider = Obj(name, panel).AddComponent<Slider>();
                // "_music" fills "_musicVolumeSlider" and "_musicVolumeValueLabel"; the value
                // label is a child of its slider.
                Fill(visuals, field + "VolumeSlider", slider, field + "VolumeValueLabel", Label(name, slider.transform));
            }

            Transform confirmation = Panel("Confirmation", panel, "Apply changes?", false);
            // Binds the mirror's parameterless method named On{name}ButtonClicked. CreateDelegate
            // throws ArgumentException if the mirror has no such method, so both mirrors must
            // define every name used below.
            UnityAction Call(string name) => (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), mirror, $"On{name}ButtonClicked");
            foreach (string name in new[] { "Apply", "Reset", "Close" })
            {
                // "Apply" binds OnApplySettingsButtonClicked; Reset and Close bind the same way.
                Button(name, panel, Call(name + "Settings"));
            }

            foreach (string choice in new[] { "Apply", "Modify", "Ignore" })
            {
                // "Apply" binds OnSettingsConfirmationApplyButtonClicked.
                Button("Confirm" + choice, confirmation, Call("SettingsConfirmation" + choice));
            }

            return confirmation.gameObject;
        }

        /// <summary>A panel with its title (the menu's animator shows and hides its panels).</summary>
        static Transform Panel(string name, Transform parent, string title, bool active = true)
        {
            GameObject panel = Obj(name, parent);
            Label("Title", panel.transform, title);
            // The title is added before deactivation, so hidden panels still carry their title.
            panel.SetActive(active);
            return panel.transform;
        }

        /// <summary>The canvas animator's clip that shows one menu panel and hides the others.</summary>
        static AnimationClip ShowOnly(string shown)
        {
            var clip = new AnimationClip { name = shown };
            foreach (string panel in MenuPanels)
            {
                // Each panel's curve path is its name, relative to the animated canvas, so panels
                // must be direct children named exactly as in MenuPanels. The value is 1 for the
                // shown panel and 0 for every other, constant for the whole clip.
                clip.SetCurve(panel, typeof(GameObject), "m_IsActive", AnimationCurve.Constant(0f, clip.length, panel == shown ? 1f : 0f));
            }

            return clip;
        }

        static Button Button(string name, Transform parent, params UnityAction[] onClick)
        {
            var button = Obj(name, parent).AddComponent<Button>();
            // With no actions given, the button gets no listeners; Website relies on this.
            foreach (UnityAction call in onClick)
            {
                button.onClick.AddListener(call);
            }

            return button;
        }

        static TextMeshProUGUI Label(string name, Transform parent, string text = "")
        {
            var label = Obj(name, parent).AddComponent<TextMeshProUGUI>();
            label.text = text;
            return label;
        }

        static AudioSource Player(string name, Transform parent)
        {
            var source = Obj(name, parent).AddComponent<AudioSource>();
            // Players stay silent until the music manipulator starts them.
            source.playOnAwake = false;
            return source;
        }

        static AudioClip Clip(string name, float length = 1f) => new AudioClip { name = name, length = length };

        /// <summary>
        /// Creates a string asset whose Value is set through its field name.
        /// </summary>
        static StringHolderAsset Line(string text) => Asset<StringHolderAsset>("<Value>k__BackingField", text);
    }
}
