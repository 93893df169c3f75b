/*
 * Forwards inspector-set test data to a MusicManipulator: a single clip, a clip list and a player
 * index. Each public method passes these values to the matching play or stop call. PlayMusic and
 * one immediate variant target the indexed player, while the other immediate variant passes no
 * index.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Runtime.Manipulators
{
    public class MusicManipulatorTester : MonoBehaviour
    {
        [SerializeField] private MusicManipulator _manipulator;

        [SerializeField] private AudioClip _singleClip;

        [SerializeField] private List<AudioClip> _clipList;
        
        [SerializeField] private int _playerIndex;
        
        public void PlayMusicOnPlayer()
        {
            _manipulator.PlayMusic(_playerIndex, _singleClip);
        }

        public void PlayMusicListOnPlayer()
        {
            _manipulator.PlayMusic(_playerIndex, _clipList);
        }

        public void StopMusic()
        {
            _manipulator.StopMusic();
        }
        
        public void PlayMusicImmediately()
        {
            _manipulator.PlayMusicImmediately(_singleClip);
        }
        
        public void PlayMusicImmediatelyOnPlayer()
        {
            _manipulator.PlayMusicImmediately(_playerIndex, _singleClip);
        }

        public void StopMusicImmediately()
        {
            _manipulator.StopMusicImmediately();
        }
    }
}
