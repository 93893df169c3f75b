/*
 * Registers an audio tester service in a service container and implements it by driving the test
 * music and test effect audio sources from YuCoGameAudioUseCase. The play methods set a clip and a
 * looping flag, then start playback. Looped playback takes its clips from the settings blackboard,
 * and a one-shot takes the caller's clip. The volume setters turn a 0..1 slider value into
 * decibels before passing it to the exposed mixer setters. Looped SFX and one-shots share the test
 * effect source, so they replace each other.
 */
using Game;
using UnityEngine;
using Prototypes.GameServices;
using YusamCommon;

namespace Prototypes.AudioTesterIntegration
{
    internal sealed class AudioTesterServiceInstaller : CustomServiceInstaller
    {
        public override void Install(ServiceContainer container)
        {
            var integrationService = new AudioTesterIntegrationService();
            // Registered under the interface type, so consumers resolve it as IAudioTesterService.
            container.Add<IAudioTesterService>(integrationService);
        }
    }

    public class AudioTesterIntegrationService : IAudioTesterService
    {
        public void PlayLoopedMusic()
        {
            Debug.Log($"tester: PlayLoopedMusic()");
            AudioClip clip = GameSettingsUseCase.GetBlackboard().testMusicClip;
            // The clip and loop flag are set before Play so that playback starts with the new clip
            // and mode.
            YuCoGameAudioUseCase.GetTestMusic().clip = clip;
            YuCoGameAudioUseCase.GetTestMusic().loop = true;
            YuCoGameAudioUseCase.GetTestMusic().Play();
        }

        public void PlayLoopedSFX()
        {
            Debug.Log($"tester: PlayLoopedSFX()");
            AudioClip clip = GameSettingsUseCase.GetBlackboard().testEffectClip;
            YuCoGameAudioUseCase.GetTestEffect().clip = clip;
            YuCoGameAudioUseCase.GetTestEffect().loop = true;
            YuCoGameAudioUseCase.GetTestEffect().Play();
        }

        public void StopLoopedMusic()
        {
            Debug.Log($"tester: StopLoopedMusic()");
            YuCoGameAudioUseCase.GetTestMusic().Stop();
        }

        public void StopLoopedSFX()
        {
            Debug.Log($"tester: StopLoopedSFX()");
            // The test effect source also plays one-shots, so this cuts a one-shot that is
            // currently playing.
            YuCoGameAudioUseCase.GetTestEffect().Stop();
        }

        public void SetMasterVolume(float value)
        {
            // Example: 0.5 becomes -40 dB. Mathf.Lerp clamps its factor, so values below 0 give
            // -80 dB and values above 1 give 0 dB.
            YuCoGameAudioUseCase.SetExposedMaster(ConvertNormalizedToDecibels(value));
        }

        public void SetMusicVolume(float value)
        {
            YuCoGameAudioUseCase.SetExposedMusic(ConvertNormalizedToDecibels(value));
        }

        public void SetSfxVolume(float value)
        {
            YuCoGameAudioUseCase.SetExposedEffect(ConvertNormalizedToDecibels(value));
        }

        /// <summary>
        /// Maps the linear slider value (0..1) onto the range -80dB to 0dB.
        /// </summary>
        /// <param name="normalizedVolume">normalized slider value 0..1</param>
        private float ConvertNormalizedToDecibels(float normalizedVolume)
        {
            return Mathf.Lerp(-80f, 0f, normalizedVolume);
        }

        public void PlayOneShotSFX(AudioClip clip)
        {
            // This uses the same source as PlayLoopedSFX. Replacing the clip and clearing loop
            // ends any looping effect.
            YuCoGameAudioUseCase.GetTestEffect().clip = clip;
            YuCoGameAudioUseCase.GetTestEffect().loop = false;
            YuCoGameAudioUseCase.GetTestEffect().Play();
        }
    }
}
