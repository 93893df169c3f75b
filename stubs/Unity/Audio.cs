// Stand-in of Unity's audio (not the engine): sources keep their settings and play state; nothing is heard.
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    /// <summary>Placeholder clip: a name and a length in seconds.</summary>
    public sealed class AudioClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public class AudioBehaviour : Behaviour
    {
    }

    /// <summary>isPlaying holds from Play until Stop or, unless looping, the clip's end (unscaled time).</summary>
    public sealed class AudioSource : AudioBehaviour
    {
        private bool _playing;
        private float _start;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;
        public AudioMixerGroup outputAudioMixerGroup { get; set; }

        public bool isPlaying => _playing && clip && (loop || Time.unscaledTime - _start < clip.length / Mathf.Max(Mathf.Abs(pitch), 1E-06f))
                                 && isActiveAndEnabled;

        private void OnEnable()
        {
            if (playOnAwake && clip)
                Play();
        }

        public void Play()
        {
            _playing = true;
            _start = Time.unscaledTime;
        }

        public void Stop() => _playing = false;

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }

    /// <summary>Keeps the exposed parameters that are set.</summary>
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> _values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            _values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => _values.TryGetValue(name, out value);
    }
}
