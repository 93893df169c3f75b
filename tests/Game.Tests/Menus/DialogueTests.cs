/*
 * Runs a three-line dialogue from the MainMenu's Talk button. It checks that the dialogue freezes
 * time, shows one line per Proceed, then closes, restores the earlier time scale, hides the cursor
 * and raises its end event exactly once.
 */
using System;
using Runtime.Dialogues;
using Runtime.MainMenu;
using UnityEngine;
using Xunit;
using static Game.Tests.SceneHost;

namespace Game.Tests.Menus
{
    public class DialogueTests
    {
        [Fact]
        public void DialogueStopsTimeShowsEachLineThenClosesRestoresTimeAndRaisesItsEnd()
        {
            Load("MainMenu");
            var window = UnityEngine.Object.FindFirstObjectByType<MainMenuBehaviour>().GetComponentInChildren<DialogueWindowBehaviour>(true);
            int ended = 0;
            window._dialogueEnded.AddListener(() => ended++);
            // Using a scale other than 1 shows the window restores the saved value instead of
            // resetting it.
            Time.timeScale = 0.5f;

            Click("Talk");
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal("Witch", Text("Speaker"));
            Assert.Equal("Welcome, traveller.", Text("Line"));
            // While the dialogue is open, clicking Talk again is expected to throw
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => Click("Talk"));
            Click("Proceed");
            Assert.Equal("The pumpkins are restless tonight.", Text("Line"));
            Click("Proceed");
            Assert.Equal("Good luck!", Text("Line"));
            Assert.Equal(0, ended);

            Click("Proceed");
            Assert.False(Shown("DialogueWindow"));
            Assert.Equal(0.5f, Time.timeScale);
            Assert.Equal(1, ended);
            Assert.False(Cursor.visible);
        }
    }
}
