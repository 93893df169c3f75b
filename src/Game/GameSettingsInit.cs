/*
 * Applies the settings blackboard to the audio mixer, the frame rate and the FPS display, and
 * writes current mixer volumes back into it. Start caches the blackboard from the game settings
 * singleton, subscribes to its save event, assigns the test clips and applies everything once;
 * each later save reapplies through Reset. GameSettingsUseCase gets the blackboard by casting the
 * singleton's base blackboard and forwards saving to that singleton.
 */
using UnityEngine;
using UnityEngine.Events;
using YusamCommon;

namespace Game
{
    public class GameSettingsInit : YuCoGameSettingsInit
    {
        #region ==================== Variables ====================

        public UnityEvent<bool> onFpsShow;

        private GameSettingsBlackboardSo _blackboard;

        #endregion

        #region ==================== Methods ====================

        // ======= Protected ======= //

        protected override void Start()
        {
            // Subscribes before the first Reset so later saves reapply settings, until destroyed.
            _blackboard = GameSettingsUseCase.GetBlackboard();
            _blackboard.HandlerSave += OnHandlerSave;

            YuCoGameAudioUseCase.GetTestMusic().clip = GameSettingsUseCase.GetBlackboard().testMusicClip;
            YuCoGameAudioUseCase.GetTestEffect().clip = GameSettingsUseCase.GetBlackboard().testEffectClip;

            Reset();
        }

        private void OnHandlerSave(GameSettingsBlackboardSo obj)
        {
            Reset();
        }

        private void OnDestroy()
        {
            // Removes this component's handler so later saves no longer call its Reset.
            if (_blackboard != null) _blackboard.HandlerSave -= OnHandlerSave;
        }

        protected override void Reset()
        {
            // Reads the blackboard through the singleton for each value rather than the cached
            // _blackboard field.
            YuCoGameAudioUseCase.SetExposedMaster(GameSettingsUseCase.GetBlackboard().audioMasterVolume);
            YuCoGameAudioUseCase.SetExposedMusic(GameSettingsUseCase.GetBlackboard().audioMusicVolume);
            YuCoGameAudioUseCase.SetExposedEffect(GameSettingsUseCase.GetBlackboard().audioEffectVolume);

            Application.targetFrameRate = GameSettingsUseCase.GetBlackboard().targetFrameRate;

            onFpsShow?.Invoke(GameSettingsUseCase.GetBlackboard().showFps);
        }

        public void SaveGameFps(bool value)
        {
            // Only sets the blackboard field; it takes effect at the next Reset.
            GameSettingsUseCase.GetBlackboard().showFps = value;
        }

        public override void SaveGameSettings()
        {
            // Copies the volumes from the mixer first, so the stored values match what is
            // currently heard, then saves through the singleton.
            GameSettingsUseCase.GetBlackboard().audioMasterVolume = YuCoGameAudioUseCase.GetExposedMaster();
            GameSettingsUseCase.GetBlackboard().audioMusicVolume = YuCoGameAudioUseCase.GetExposedMusic();
            GameSettingsUseCase.GetBlackboard().audioEffectVolume = YuCoGameAudioUseCase.GetExposedEffect();
            GameSettingsUseCase.SaveGameSettings();
        }

        #endregion
    }

    public static class GameSettingsUseCase
    {
        #region ==================== Variables ====================

        #endregion

        #region ==================== Methods ====================

        public static void SaveGameSettings()
        {
            YuCoGameSettings.Instance.SaveGameSettings();
        }

        public static GameSettingsBlackboardSo GetBlackboard()
        {
            // The cast throws if the singleton's blackboard is not a GameSettingsBlackboardSo.
            return (GameSettingsBlackboardSo)YuCoGameSettings.Instance.blackboardBaseSo;
        }

        #endregion
    }
}
