/*
 * Walks the main menu from start to loading the Level scene: the version labels and menu theme,
 * switching panels with Close returning to the main panel, credit entries built for each author,
 * and the link and quit buttons, which are checked through the Application.OpenURL and
 * Application.Quit log lines they leave.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game.Tests.SceneHost;

namespace Game.Tests.Menus
{
    public class MainMenuTests
    {
        [Fact]
        public void MenuShowsVersionPlaysMusicSwitchesPanelsOpensLinksQuitsAndLoadsTheChapter()
        {
            Load("MainMenu");
            Assert.Equal("Version 1.0 (jam build)", Text("Version"));
            Assert.Equal(Application.version, Text("AppVersion"));
            Assert.NotNull(Playing("MenuTheme"));

            Click("Play");
            Assert.True(Shown("ChaptersPanel"));
            Assert.False(Shown("MainPanel"));
            Click("Close");
            Click("Authors");
            Assert.True(Shown("AuthorsPanel"));
            Assert.Equal(new[] { "Ann\nCode", "Bob\nArt" }, Object.FindObjectsByType<TMPro.TMP_Text>(FindObjectsSortMode.None)
                .Where(t => t.name == "Label").Select(t => t.text));
            // The credit buttons are instantiated from a template, hence the "(Clone)" suffix.
            // Clicking one logs an OpenURL line.
            Click("CreditButton(Clone)");
            Assert.Contains("Application.OpenURL https://example.com/ann", Logs);
            Click("Close");
            Click("Settings");
            Assert.True(Shown("SettingsPanel"));
            Click("Close");
            Assert.True(Shown("MainPanel"));

            Click("Website");
            Click("Exit");
            Assert.Contains("Application.OpenURL https://example.com/game", Logs);
            Assert.Contains("Application.Quit", Logs);

            // Play and then Chapter1 make Level the active scene.
            Click("Play");
            Click("Chapter1");
            Assert.Equal("Level", SceneManager.GetActiveScene().name);
        }
    }
}
