/*
 * Plays and stops music and effect clips on the shared YuCoGameAudioSource singleton by reading
 * its non-public AudioSource fields through reflection. Music methods use the field named
 * testMusic and effect methods use the field named testEffect. Play methods call PlayOneShot, so
 * clips layer on top of each other rather than replacing one another, and stop methods halt
 * everything on that source. The class is marked obsolete in favour of MusicManipulator.
 */
using System;
using YusamCommon;
using UnityEngine;

namespace Runtime.Manipulators
{
    [Obsolete("Use MusicManipulator instead.")]
    public class AudioManipulator : MonoBehaviour
    {
        public void PlayMusic(AudioClip musicClip)
        {
            string testMusic = "testMusic";
            YuCoGameAudioSource source = YuCoSingleton<YuCoGameAudioSource>.Instance;
            // Non-public instance flags are needed to reach the field; if no field matches the
            // name, GetField returns null and the following GetValue call throws.
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
           ((AudioSource)typeof(YuCoGameAudioSource).GetField(testMusic, flags).GetValue(source)).PlayOneShot(musicClip);

        }

        public void StopMusic()
        {
            string testMusic = "testMusic";
            YuCoGameAudioSource source = YuCoSingleton<YuCoGameAudioSource>.Instance;
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
           ((AudioSource)typeof(YuCoGameAudioSource).GetField(testMusic, flags).GetValue(source)).Stop();

        }


        public void PlaySFX(AudioClip sfxClip)
        {
            string testEffect = "testEffect";
            YuCoGameAudioSource source = YuCoSingleton<YuCoGameAudioSource>.Instance;
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
           ((AudioSource)typeof(YuCoGameAudioSource).GetField(testEffect, flags).GetValue(source)).PlayOneShot(sfxClip);

        }

        public void StopSFX()
        {
            string testEffect = "testEffect";
            YuCoGameAudioSource source = YuCoSingleton<YuCoGameAudioSource>.Instance;
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            ((AudioSource)typeof(YuCoGameAudioSource).GetField(testEffect, flags).GetValue(source)).Stop();

        }
    }
}
