/*
 * Checks sound playback in the MainMenu scene: a damage sound fired through a GameSoundSo, the
 * audio tester service's looped music and one-shot effect, and the menu buttons that fade, switch
 * and stop music tracks. Playing is looked up by clip name, and the name it reports is the
 * source's.
 */
using Game;
using Prototypes.AudioTesterIntegration;
using Prototypes.GameServices;
using UnityEngine;
using Xunit;
using YusamCommon;
using static Game.Tests.SceneHost;

namespace Game.Tests.Menus
{
    public class AudioTests
    {
        [Fact]
        public void SoundsPlayOnPooledAndTestSourcesAndTheManipulatorFadesMusic()
        {
            Load("MainMenu");
            var sounds = ScriptableObject.CreateInstance<GameSoundSo>();
            sounds.witchDamage = new AudioClip { name = "Ouch" };
            GameSoundSo.CreateInit(sounds).OnDamageAction(GameSoundEnum.Witch);
            Assert.Equal("Effect", Playing("Ouch")?.name);

            var tester = ServiceContainer.Instance.Get<IAudioTesterService>();
            SolbetorCommon.YuCoGameAudioUseCase.GetTestMusic().clip = null;
            tester.PlayLoopedMusic();
            // The one-shot clip lasts 0.1 s, so it has finished after 10 steps (0.2 s).
            tester.PlayOneShotSFX(new AudioClip { name = "Beep", length = 0.1f });
            Assert.Equal((true, "TestMusic"), (Playing("TestMusic").loop, Playing("TestMusic").name));
            Assert.Equal((false, "TestEffect"), (Playing("Beep").loop, Playing("Beep").name));
            EngineHost.Run(10);
            Assert.Null(Playing("Beep"));
            tester.StopLoopedMusic();
            Assert.Null(Playing("TestMusic"));

            Click("TestMusic");
            // Right after the click, TrackA's volume is still fading in. 50 steps later it reaches
            // 1.
            Assert.True(Playing("TrackA").volume < 1f);
            EngineHost.Run(50);
            Assert.Equal(1f, Playing("TrackA").volume);
            // Switching lists fades TrackA out within 60 steps. 30 steps later TrackB plays on the
            // source named Player1.
            Click("TestMusicList");
            EngineHost.Run(60);
            Assert.Null(Playing("TrackA"));
            EngineHost.Run(30);
            Assert.Equal("Player1", Playing("TrackB")?.name);
            Click("TestMusicStop");
            EngineHost.Run(60);
            Assert.Null(Playing("TrackB"));
        }
    }
}
