/*
 * Settings blackboard holding audio volumes, a frame-rate cap, an FPS display flag and test clips.
 * Load and Save move the five persisted values through the data storage, using each field's name
 * as its key, and the test clips are not persisted. Saving raises HandlerSave so listeners can
 * reapply the settings.
 */
using System;
using UnityEngine;
using YusamCommon;

namespace Game
{
    [CreateAssetMenu(fileName = "GameSettingsBlackboardSo", menuName = "Game/Settings/New GameSettingsBlackboardSo")]
    public class GameSettingsBlackboardSo : YuCoGameSettingsBlackboardBaseSo
    {
        #region ==================== Variables ====================

        public AudioClip testMusicClip;
        public AudioClip testEffectClip;

        public float audioMasterVolume = -20f;
        public float audioMusicVolume = -20f;
        public float audioEffectVolume;
        public bool showFps;
        /// <summary>
        /// Applied to Application.targetFrameRate, where -1 means the platform default.
        /// </summary>
        public int targetFrameRate = -1;

        #endregion

        #region ==================== Methods ====================

        // ======= Public ======= //

        public override void LoadBlackboard(IYuCoDataStorage dataStorage)
        {
            // Each current field value is the fallback when the storage has no entry, so the
            // serialized defaults apply on first run.
            audioMasterVolume = dataStorage.GetParameter(nameof(audioMasterVolume), audioMasterVolume);
            audioMusicVolume = dataStorage.GetParameter(nameof(audioMusicVolume), audioMusicVolume);
            audioEffectVolume = dataStorage.GetParameter(nameof(audioEffectVolume), audioEffectVolume);
            targetFrameRate = dataStorage.GetParameter(nameof(targetFrameRate), targetFrameRate);
            showFps = dataStorage.GetParameter(nameof(showFps), showFps);
        }

        public override void SaveBlackboard(IYuCoDataStorage dataStorage)
        {
            dataStorage.SetParameter(nameof(audioMasterVolume), audioMasterVolume);
            dataStorage.SetParameter(nameof(audioMusicVolume), audioMusicVolume);
            dataStorage.SetParameter(nameof(audioEffectVolume), audioEffectVolume);
            dataStorage.SetParameter(nameof(targetFrameRate), targetFrameRate);
            dataStorage.SetParameter(nameof(showFps), showFps);
            // Raised after all values are written, so listeners see the saved settings.
            HandlerSave?.Invoke(this);
        }

        public event Action<GameSettingsBlackboardSo> HandlerSave;

        #endregion
    }
}
