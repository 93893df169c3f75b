/*
 * Gives game code static calls that forward their arguments unchanged to the YuCoGameAudioSource
 * held by YuCoSingleton, so callers need no reference to it. A rented music source is handed back
 * through PoolMusicReturn. The volume calls pass a key constant of YuCoGameAudioSource together
 * with a level in decibels.
 */
using UnityEngine;
using YusamCommon;

namespace SolbetorCommon
{
    /// <summary>
    /// Static access to the game's YuCoGameAudioSource: pooled effects and music, test sources and
    /// the mixer levels in dB.
    /// </summary>
    public static class YuCoGameAudioUseCase
    {
        /// <summary>
        /// Looked up on every call rather than cached, so each call uses whatever instance the
        /// singleton holds at that moment.
        /// </summary>
        private static YuCoGameAudioSource Source => YuCoSingleton<YuCoGameAudioSource>.Instance;

        public static void PoolEffectPlay(AudioClip clip, Vector3 position = default)
        {
            Source.PoolEffectPlay(clip, position);
        }

        public static AudioSource PoolMusicRent(AudioClip clip, bool loop)
        {
            return Source.PoolMusicRent(clip, loop);
        }

        public static void PoolMusicReturn(AudioSource source, bool stop)
        {
            Source.PoolMusicReturn(source, stop);
        }

        public static AudioSource GetTestMusic()
        {
            return Source.GetTestMusic();
        }

        public static AudioSource GetTestEffect()
        {
            return Source.GetTestEffect();
        }

        /// <summary>
        /// The level is passed through with no clamping. The matching Get call reads back from the
        /// source, not from any value kept here.
        /// </summary>
        public static void SetExposedMaster(float decibels)
        {
            Source.SetExposed(YuCoGameAudioSource.MasterVolume, decibels);
        }

        public static void SetExposedMusic(float decibels)
        {
            Source.SetExposed(YuCoGameAudioSource.MusicVolume, decibels);
        }

        public static void SetExposedEffect(float decibels)
        {
            Source.SetExposed(YuCoGameAudioSource.EffectVolume, decibels);
        }

        public static float GetExposedMaster()
        {
            return Source.GetExposed(YuCoGameAudioSource.MasterVolume);
        }

        public static float GetExposedMusic()
        {
            return Source.GetExposed(YuCoGameAudioSource.MusicVolume);
        }

        public static float GetExposedEffect()
        {
            return Source.GetExposed(YuCoGameAudioSource.EffectVolume);
        }
    }
}
