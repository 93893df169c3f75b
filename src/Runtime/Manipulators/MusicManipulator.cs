using System.Collections.Generic;
using Runtime.Services;
using UnityEngine;

namespace Runtime.Manipulators
{
    /// <summary>
    /// Plays music on one of its players. A change fades the music out, stays silent for the halt
    /// time, then fades the new music in; the Immediately forms skip the fades. A list plays clip
    /// after clip and starts over after the last. Fades run on unscaled time, so pausing does not
    /// stop them.
    /// </summary>
    public class MusicManipulator : MonoBehaviour
    {
        [SerializeField] private MusicSettings _settings;

        [SerializeField] private List<AudioSource> _players;

        private MusicPlayerState _state;
        private int _player;
        private int _nextPlayer;
        private List<AudioClip> _clips;
        private int _clipIndex;
        private float _haltTime;

        private AudioSource Player => _players[_player];

        public void PlayMusic(int player, AudioClip clip)
        {
            PlayMusic(player, new List<AudioClip> { clip });
        }

        /// <summary>
        /// Keeps the list, not a copy: each clip is read when it starts.
        /// </summary>
        public void PlayMusic(int player, List<AudioClip> clips)
        {
            _nextPlayer = player;
            _clips = clips;
            _clipIndex = 0;

            if (_state == MusicPlayerState.Idle)
            {
                Begin(MusicPlayerState.FadeIn);
            }
            else if (_state != MusicPlayerState.Halt)
            {
                _state = MusicPlayerState.FadeOut;
            }
        }

        public void StopMusic()
        {
            _clips = null;

            if (_state != MusicPlayerState.Idle)
            {
                _state = MusicPlayerState.FadeOut;
            }
        }

        /// <summary>
        /// Uses the player that played last (the first one before any music).
        /// </summary>
        public void PlayMusicImmediately(AudioClip clip)
        {
            PlayMusicImmediately(_player, clip);
        }

        public void PlayMusicImmediately(int player, AudioClip clip)
        {
            StopMusicImmediately();
            _nextPlayer = player;
            _clips = new List<AudioClip> { clip };
            _clipIndex = 0;
            Begin(MusicPlayerState.Playing);
        }

        public void StopMusicImmediately()
        {
            _clips = null;
            Player.Stop();
            _state = MusicPlayerState.Idle;
        }

        private void Update()
        {
            switch (_state)
            {
                case MusicPlayerState.FadeOut:
                    Player.volume = Mathf.MoveTowards(Player.volume, 0f, Step(_settings.FadeOutDuration));

                    if (Player.volume <= 0f)
                    {
                        Player.Stop();
                        _haltTime = 0f;
                        _state = _clips == null ? MusicPlayerState.Idle : MusicPlayerState.Halt;
                    }

                    break;
                case MusicPlayerState.Halt:
                    _haltTime += Time.unscaledDeltaTime;

                    if (_haltTime >= _settings.HaltDuration)
                    {
                        Begin(MusicPlayerState.FadeIn);
                    }

                    break;
                case MusicPlayerState.FadeIn:
                    Player.volume = Mathf.MoveTowards(Player.volume, 1f, Step(_settings.FadeInDuration));

                    if (Player.volume >= 1f)
                    {
                        _state = MusicPlayerState.Playing;
                    }

                    break;
                case MusicPlayerState.Playing:
                    // The clip has ended: the next one of the list follows on the same player.
                    if (!Player.isPlaying)
                    {
                        _clipIndex = (_clipIndex + 1) % _clips.Count;
                        Begin(MusicPlayerState.Playing);
                    }

                    break;
            }
        }

        /// <summary>
        /// Starts the current clip on the next player, silent for a fade in, else at full volume.
        /// </summary>
        private void Begin(MusicPlayerState state)
        {
            _player = _nextPlayer;
            Player.clip = _clips[_clipIndex];
            Player.volume = state == MusicPlayerState.FadeIn ? 0f : 1f;
            Player.Play();
            _state = state;
        }

        /// <summary>
        /// Volume change for this frame; a duration of 0 makes the fade instant.
        /// </summary>
        private static float Step(float duration)
        {
            return duration > 0f ? Time.unscaledDeltaTime / duration : 1f;
        }
    }
}
