using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

namespace YusamCommon
{
    /// <summary>
    /// The game's audio: a ring of pooled effect sources, rentable music sources, the test
    /// sources, and the mixer's exposed levels in dB. Missing sources are created on this object.
    /// </summary>
    public class YuCoGameAudioSource : YuCoSingletonDontDestroyOnLoad<YuCoGameAudioSource>
    {
        public const string MasterVolume = "MasterVolume";
        public const string MusicVolume = "MusicVolume";
        public const string EffectVolume = "EffectVolume";

        [SerializeField] private AudioMixer _audioMixer;
        [SerializeField] private AudioMixerGroup _musicGroup;
        [SerializeField] private AudioMixerGroup _effectGroup;
        // Read by name through reflection (Runtime.Manipulators.AudioManipulator): keep the names.
        [SerializeField] private AudioSource testMusic;
        [SerializeField] private AudioSource testEffect;
        [SerializeField] private int _effectPoolSize = 16;

        private readonly Dictionary<string, float> _levels = new Dictionary<string, float>();
        private readonly List<AudioSource> _effects = new List<AudioSource>();
        private readonly Stack<AudioSource> _freeMusic = new Stack<AudioSource>();
        private int _nextEffect;

        protected override void AwakeOnce()
        {
            base.AwakeOnce();
            if (!testMusic)
            {
                testMusic = CreateSource("TestMusic", _musicGroup);
            }

            if (!testEffect)
            {
                testEffect = CreateSource("TestEffect", _effectGroup);
            }

            for (int i = 0; i < _effectPoolSize; i++)
            {
                _effects.Add(CreateSource("Effect", _effectGroup));
            }
        }

        public AudioSource GetTestMusic()
        {
            return testMusic;
        }

        public AudioSource GetTestEffect()
        {
            return testEffect;
        }

        /// <summary>
        /// Plays the clip once at the position on the next effect source, which may cut the
        /// oldest effect short.
        /// </summary>
        public void PoolEffectPlay(AudioClip clip, Vector3 position)
        {
            var source = _effects[_nextEffect];
            _nextEffect = (_nextEffect + 1) % _effects.Count;
            source.transform.position = position;
            source.clip = clip;
            source.Play();
        }

        public AudioSource PoolMusicRent(AudioClip clip, bool loop)
        {
            var source = _freeMusic.Count > 0 ? _freeMusic.Pop() : CreateSource("Music", _musicGroup);
            source.clip = clip;
            source.loop = loop;
            source.Play();
            return source;
        }

        public void PoolMusicReturn(AudioSource source, bool stop)
        {
            if (stop)
            {
                source.Stop();
            }

            _freeMusic.Push(source);
        }

        /// <summary>
        /// Sets an exposed mixer level in dB (-80 is silent, 0 is full).
        /// </summary>
        public void SetExposed(string parameter, float decibels)
        {
            _levels[parameter] = decibels;
            if (_audioMixer)
            {
                _audioMixer.SetFloat(parameter, decibels);
            }
        }

        /// <summary>
        /// The mixer's level in dB; without a mixer the last level set, 0 at first.
        /// </summary>
        public float GetExposed(string parameter)
        {
            if (_audioMixer && _audioMixer.GetFloat(parameter, out var decibels))
            {
                return decibels;
            }

            return _levels.TryGetValue(parameter, out decibels) ? decibels : 0f;
        }

        private AudioSource CreateSource(string sourceName, AudioMixerGroup group)
        {
            var child = new GameObject(sourceName);
            child.transform.SetParent(transform);
            var source = child.AddComponent<AudioSource>();
            source.playOnAwake = false;
            source.outputAudioMixerGroup = group;
            return source;
        }
    }
}
