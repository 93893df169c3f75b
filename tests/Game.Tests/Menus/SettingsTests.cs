/*
 * Covers the settings panel and its persistence. Widget values are applied to the resolution,
 * frame rate, vsync, quality level, audio mixer and FPS counter, and written to config.json in the
 * data directory that Load returns. Loading MainMenu again with that directory reads them back. A
 * missing or out-of-range file is replaced by defaults, and closing with unapplied changes asks
 * for confirmation. The legacy settings service and blackboard round-trip their own values.
 * Volumes are linear in the settings and 20·log10(v) decibels in the mixer.
 */
using System.IO;
using Prototypes.GameServices;
using Runtime.Services;
using UnityEngine;
using Xunit;
using YusamCommon;
using static Game.Tests.SceneHost;

namespace Game.Tests.Menus
{
    public class SettingsTests
    {
        static IGameConfigurationService Service => ServiceContainer.Instance.Get<IGameConfigurationService>();

        /// <summary>
        /// Reads the mixer's exposed master volume, in decibels.
        /// </summary>
        static float MixerMaster => Object.FindFirstObjectByType<YuCoGameAudioSource>().GetExposed(YuCoGameAudioSource.MasterVolume);

        [Fact]
        public void AppliedSettingsAreSavedAppliedAndReadBackOnTheNextStart()
        {
            string data = Load("MainMenu");
            Click("Settings");
            Assert.Equal("1920x1080", Text("Resolution"));
            Set("MasterVolume", 0.2f);
            // The slider moves the mixer at once, before Apply: 20·log10(0.2) ≈ -13.98 dB.
            Assert.Equal(20f * Mathf.Log10(0.2f), MixerMaster, 3);
            // These are dropdown indices, not values. The assertions below expect resolution 2 to
            // be 1366x768, vsync 0 to be off, frame rate 4 to be 60 fps and quality to be level 3.
            Set("Resolution", 2);
            Set("VSync", 0);
            Set("FrameRate", 4);
            Set("FpsCounter", 1);
            Set("Quality", 3);
            Click("Apply");

            GameConfigurationSettings applied = Service.Settings;
            Assert.Equal(0.2f, applied.MasterVolume);
            Assert.True(File.Exists(Path.Combine(data, "config.json")));
            Assert.Equal((1366, 768), (Screen.width, Screen.height));
            Assert.Equal((60, 0), (Application.targetFrameRate, QualitySettings.vSyncCount));
            Assert.Equal(20f * Mathf.Log10(0.2f), Game.GameSettingsUseCase.GetBlackboard().audioMasterVolume, 3);
            Assert.True(Game.GameSettingsUseCase.GetBlackboard().showFps);
            Assert.Equal(3, QualitySettings.GetQualityLevel());
            Assert.True(Shown("FramerateCounter"));

            // Reusing the same data directory makes the new load read config.json, so the
            // service's settings equal the applied ones.
            Load("MainMenu", data);
            Assert.Equal(applied, Service.Settings);
            Assert.Equal((60, 0, 3), (Application.targetFrameRate, QualitySettings.vSyncCount, QualitySettings.GetQualityLevel()));
            Assert.True(Shown("FramerateCounter"));
        }

        [Fact]
        public void SetRefusesAWidgetTheGameLocked()
        {
            Load("MainMenu");
            Click("Settings");
            // The set command is refused for the FrameRate dropdown, which stays at index 0.
            Play.Commands.Run("set FrameRate 4");
            Assert.Equal(0, Find<TMPro.TMP_Dropdown>("FrameRate").value);
        }

        [Fact]
        public void MissingOrInvalidFileIsReplacedByDefaults()
        {
            string data = Load("MainMenu");
            // A fresh data directory has no config file, so the first load logs this failure and
            // writes the defaults.
            Assert.Contains("Failed. Generating, writing, applying defaults.", Logs);
            Assert.Equal(Service.GetDefaultSettings(), Service.Settings);

            string file = Path.Combine(data, "config.json");
            // A master volume of 2 is out of range. The next load rejects the file, uses the
            // defaults and rewrites 0.5 into it.
            File.WriteAllText(file, File.ReadAllText(file).Replace("\"_masterVolume\": 0.5", "\"_masterVolume\": 2"));
            Load("MainMenu", data);
            Assert.Equal(Service.GetDefaultSettings(), Service.Settings);
            Assert.Contains("\"_masterVolume\": 0.5", File.ReadAllText(file));
        }

        [Fact]
        public void ClosingWithChangesAsksToConfirmAndResetRestoresDefaults()
        {
            Load("MainMenu");
            Click("Settings");
            // With nothing changed, Close returns straight to the main panel without asking.
            Click("Close");
            Assert.True(Shown("MainPanel"));

            Click("Settings");
            Set("MasterVolume", 0.3f);
            Click("Close");
            Assert.True(Shown("Confirmation"));
            // ConfirmModify returns to the panel with the change kept. ConfirmIgnore then drops
            // it, putting the volume back to 0.5 (≈ -6.02 dB).
            Click("ConfirmModify");
            Assert.False(Shown("Confirmation"));
            Assert.True(Shown("SettingsPanel"));
            Click("Close");
            Click("ConfirmIgnore");
            Assert.True(Shown("MainPanel"));
            Assert.Equal(0.5f, Service.Settings.MasterVolume);
            Assert.Equal(20f * Mathf.Log10(0.5f), MixerMaster, 3);

            Click("Settings");
            Set("MasterVolume", 0.3f);
            Click("Close");
            Click("ConfirmApply");
            Assert.Equal(0.3f, Service.Settings.MasterVolume);
            Click("Settings");
            // Reset restores the defaults and closes to the main panel.
            Click("Reset");
            Assert.Equal(Service.GetDefaultSettings(), Service.Settings);
            Assert.True(Shown("MainPanel"));
        }

        [Fact]
        public void LegacySettingsServiceReadsBackWhatItApplied()
        {
            Load("MainMenu");
            var service = ServiceContainer.Instance.Get<global::Prototypes.GameSettingsIntegration.IGameSettingsService>();
            var settings = service.GetFriendlySettings();
            (settings.SelectedFramesLimiterOption, settings.SelectedVSyncOption, settings.SelectedGraphicsQualityOption) = (3, 0, 2);
            Assert.True(service.TryApply(settings));
            settings = service.GetFriendlySettings();
            Assert.Equal((3, 0, 2), (settings.SelectedFramesLimiterOption, settings.SelectedVSyncOption, settings.SelectedGraphicsQualityOption));

            // Vsync option 2 is expected to give vSyncCount 2 and a targetFrameRate of -1.
            settings.SelectedVSyncOption = 2;
            Assert.True(service.TryApply(settings));
            Assert.Equal((2, 2, -1), (QualitySettings.vSyncCount, service.GetFriendlySettings().SelectedVSyncOption, Application.targetFrameRate));
        }

        [Fact]
        public void LegacySettingsAreSavedAndLoadedBack()
        {
            // Resetting the engine and pointing persistentDataPath at a new temporary folder gives
            // this test an empty save location. Reusing that path after the second reset reads
            // back what was saved.
            EngineHost.Reset();
            Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
            Game.GameSettingsBlackboardSo saved = Start();
            (saved.audioMasterVolume, saved.audioMusicVolume, saved.targetFrameRate, saved.showFps) = (-12.5f, float.NegativeInfinity, 30, true);
            Game.GameSettingsUseCase.SaveGameSettings();

            string data = Application.persistentDataPath;
            EngineHost.Reset();
            Application.persistentDataPath = data;
            Game.GameSettingsBlackboardSo loaded = Start();
            Assert.Equal((-12.5f, float.NegativeInfinity, 0f, 30, true),
                (loaded.audioMasterVolume, loaded.audioMusicVolume, loaded.audioEffectVolume, loaded.targetFrameRate, loaded.showFps));

            // Builds a scene holding only a YuCoGameSettings component bound to a new blackboard.
            // It returns that blackboard so the caller can set or read what it holds.
            static Game.GameSettingsBlackboardSo Start()
            {
                var blackboard = ScriptableObject.CreateInstance<Game.GameSettingsBlackboardSo>();
                EngineHost.Build(() => new GameObject("GameSettings").AddComponent<YuCoGameSettings>().blackboardBaseSo = blackboard);
                return blackboard;
            }
        }
    }
}
