/*
 * Sound asset that maps game events to audio clips and plays them through the shared audio pool.
 * CreateInit copies the asset and calls Init, which attaches the private handlers to the damage,
 * death and pickup delegates, so callers play sounds by invoking those delegates with a sound
 * source. PlayMusicLevel rents the music clip for level numbers 0 to 3 from the pool, and
 * PlaySfxByAnimEvent cycles witch footstep clips on foot animation events while debugging is on.
 */
using Atomic.Entities;
using YusamCommon;
using UnityEngine;

namespace Game
{
    [CreateAssetMenu(fileName = "GameSoundSo", menuName = "Game/New GameSoundSo")]
    public class GameSoundSo : YuCoScriptableObject
    {
        #region ==================== Variables ====================

        [Header("System")]
        public GameSoundManagerEnum soundManager;
        public AudioClip mainMenu;

        [Header("Damage")]
        public AudioClip witchDamage;
        public AudioClip goblinDamage;
        public AudioClip pumpkinDamage;

        [Header("Death")]
        public AudioClip witchDeath;
        public AudioClip goblinDeath;
        public AudioClip pumpkinDeath;

        [Header("World")]
        public AudioClip pickupWorld;

        [Header("Levels")]
        public AudioClip level0;
        public AudioClip level1;
        public AudioClip level2;
        public AudioClip level3;

        [Header("Steps")]
        public AudioClip[] witchSteps;
        /// <summary>
        /// Next footstep clip to play; wraps to 0 after the last one.
        /// </summary>
        private int _witchStepIndex;

        /// <summary>
        /// Public delegates that callers invoke with a source; Init attaches the handlers that pick
        /// and play the matching clip.
        /// </summary>
        public System.Action<GameSoundEnum> OnDamageAction;
        public System.Action<GameSoundEnum> OnDeathAction;
        public System.Action<GameSoundEnum> OnPickupAction;

        #endregion

        #region ==================== Methods ====================

        public AudioSource PlayMusicLevel(int number)
        {
            // Numbers outside 0 to 3, or a level without a clip, return null and no music plays,
            // so callers must handle a null source.
            switch (number)
            {
                case 0:
                    if (level0)
                    {
                        return YuCoGameAudioUseCase.PoolMusicRent(level0, true);
                    }

                    break;

                case 1:
                    if (level1)
                    {
                        return YuCoGameAudioUseCase.PoolMusicRent(level1, true);
                    }

                    break;

                case 2:
                    if (level2)
                    {
                        return YuCoGameAudioUseCase.PoolMusicRent(level2, true);
                    }

                    break;

                case 3:
                    if (level3)
                    {
                        return YuCoGameAudioUseCase.PoolMusicRent(level3, true);
                    }

                    break;
            }

            return null;
        }

        public static GameSoundSo CreateInit(GameSoundSo gameSoundSo)
        {
            // Instantiating gives each caller its own copy, so handlers and the step index are not
            // added to the shared asset.
            var so = Instantiate(gameSoundSo);
            so.Init();
            return so;
        }

        public void Init()
        {
            // Uses += so any delegates already assigned stay attached alongside these handlers.
            OnDamageAction += OnDamageActionMethod;
            OnDeathAction += OnDeathActionMethod;
            OnPickupAction += OnPickupActionMethod;
        }

        public void PlaySfxByAnimEvent(GameSoundEnum source, string animEvent)
        {
            // isDebugging comes from the base class; with it off, no footstep sound plays at all.
            if (isDebugging)
            {
                if (source == GameSoundEnum.Witch)
                {
                    // Only the exact LeftFoot or RightFoot event names play a step; other witch
                    // events are ignored.
                    if (animEvent.Equals("LeftFoot") || animEvent.Equals("RightFoot"))
                    {
                        // Steps rotate in order: with three clips the index goes 0, 1, 2 and back
                        // to 0.
                        YuCoGameAudioUseCase.PoolEffectPlay(witchSteps[_witchStepIndex]);
                        _witchStepIndex++;
                        if (_witchStepIndex > witchSteps.Length - 1)
                        {
                            _witchStepIndex = 0;
                        }
                    }
                }
            }
        }

        // ======= Private ======= //

        private void OnDamageActionMethod(GameSoundEnum source)
        {
            // Each handler plays only the clip matching the source and skips a missing clip;
            // sources with no branch play nothing.
            if (source == GameSoundEnum.Witch)
            {
                if (witchDamage)
                {
                    YuCoGameAudioUseCase.PoolEffectPlay(witchDamage);
                }
            }
            else if (source == GameSoundEnum.Goblin)
            {
                if (goblinDamage)
                {
                    YuCoGameAudioUseCase.PoolEffectPlay(goblinDamage);
                }
            }
            else if (source == GameSoundEnum.Pumpkin)
            {
                if (pumpkinDamage)
                {
                    YuCoGameAudioUseCase.PoolEffectPlay(pumpkinDamage);
                }
            }
        }

        private void OnDeathActionMethod(GameSoundEnum source)
        {
            if (source == GameSoundEnum.Witch)
            {
                if (witchDeath)
                {
                    YuCoGameAudioUseCase.PoolEffectPlay(witchDeath);
                }
            }
            else if (source == GameSoundEnum.Goblin)
            {
                if (goblinDeath)
                {
                    YuCoGameAudioUseCase.PoolEffectPlay(goblinDeath);
                }
            }
            else if (source == GameSoundEnum.Pumpkin)
            {
                if (pumpkinDeath)
                {
                    YuCoGameAudioUseCase.PoolEffectPlay(pumpkinDeath);
                }
            }
        }

        private void OnPickupActionMethod(GameSoundEnum source)
        {
            // Only the Pickup source plays a sound here.
            if (source == GameSoundEnum.Pickup)
            {
                if (pickupWorld)
                {
                    YuCoGameAudioUseCase.PoolEffectPlay(pickupWorld);
                }
            }
        }

        #endregion
    }
}
