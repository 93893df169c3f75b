/*
 * Declares an audio test service that plays and stops looped music and effects, sets the three
 * volumes and plays one effect clip once.
 */
using UnityEngine;

namespace Prototypes.AudioTesterIntegration
{
    public interface IAudioTesterService
    {
        void PlayLoopedMusic();
        void PlayLoopedSFX();
        void StopLoopedMusic();
        void StopLoopedSFX();
        void SetMasterVolume(float value);
        void SetMusicVolume(float value);
        void SetSfxVolume(float value);
        void PlayOneShotSFX(AudioClip clip);
    }
}
