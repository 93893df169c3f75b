/*
 * Drives the pause menu in the Level scene. Escape opens it and stops time. Continue, a second
 * Escape and the pause view's Resume all close it, restoring the earlier time scale and the
 * playing state. A volume set through its Settings reaches the configuration service. Restart
 * reloads Level and Exit loads MainMenu, both leaving time scale at 0.5.
 */
using Atomic.Contexts;
using AtomicCommon;
using Prototypes.GameServices;
using Runtime.PauseMenu;
using Runtime.Services;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using YusamCommon;
using static Game.Tests.SceneHost;

namespace Game.Tests.Menus
{
    public class PauseMenuTests
    {
        /// <summary>
        /// True only while an active PauseMenuBehaviour is found, so closing the menu must remove
        /// or deactivate it.
        /// </summary>
        static bool Open => Object.FindFirstObjectByType<PauseMenuBehaviour>() != null;

        [Fact]
        public void EscPausesContinueResumesRestartReloadsAndExitLoadsTheMainMenu()
        {
            Load("Level");
            Assert.False(Open);
            Time.timeScale = 0.5f;
            Key(KeyCode.Escape);
            Assert.True(Open);
            Assert.Equal(0f, Time.timeScale);
            Click("Continue");
            Assert.False(Open);
            Assert.Equal(0.5f, Time.timeScale);
            Assert.Equal(AtCoGameState.GamePlaying, SingletonSceneContext<AtCoGameContext>.Instance.GetGameState().Value);
            Key(KeyCode.Escape);
            Key(KeyCode.Escape);
            Assert.False(Open);
            // The pause view's Resume resumes both too.
            Key(KeyCode.Escape);
            Click("Resume");
            Assert.False(Open);
            Assert.Equal((0.5f, AtCoGameState.GamePlaying), (Time.timeScale, SingletonSceneContext<AtCoGameContext>.Instance.GetGameState().Value));

            Key(KeyCode.Escape);
            Click("Settings");
            Set("MasterVolume", 0.3f);
            Click("Close");
            // Closing with an unapplied change asks for confirmation, and ConfirmApply commits the
            // 0.3 volume.
            Click("ConfirmApply");
            Assert.Equal(0.3f, ServiceContainer.Instance.Get<IGameConfigurationService>().Settings.MasterVolume);

            // Kept so the test can check that Restart destroys the old menu: a destroyed
            // UnityEngine.Object converts to false.
            Object menu = Object.FindFirstObjectByType<PauseMenuBehaviour>();
            Click("Restart");
            Assert.Equal("Level", SceneManager.GetActiveScene().name);
            Assert.False(menu);
            Assert.Equal(0.5f, Time.timeScale);

            Key(KeyCode.Escape);
            Click("Exit");
            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
            Assert.Equal(0.5f, Time.timeScale);
            // Both scenes use the project's one mixer: the main menu's settings show the level the pause menu applied.
            Click("Settings");
            // The mixer holds 20·log10(0.3) ≈ -10.46 dB, the value the pause menu applied.
            Assert.Equal(20f * Mathf.Log10(0.3f), Object.FindFirstObjectByType<YuCoGameAudioSource>().GetExposed(YuCoGameAudioSource.MasterVolume), 3);
        }
    }
}
