/*
 * Converts between FriendlyGameSettings (option lists plus selected indices) and the stored
 * settings blackboard together with Unity's QualitySettings. The obsolete installer registers it.
 * GetFriendlySettings builds fixed option lists and derives each selected index from stored or
 * live values. TryApply writes volumes, the FPS counter flag and the frame rate back to the
 * blackboard, saves them, then applies quality and vSync. Volumes are stored in decibels and
 * exposed as 0..1 values. The index mappings in both methods depend on the option order built in
 * GetFriendlySettings.
 */
using System;
using System.Linq;
using Game;
using Prototypes.GameServices;
using UnityEngine;

namespace Prototypes.GameSettingsIntegration
{
    [Obsolete("Migrating to 'GameConfigurationService'")]
    public class GameSettingsServiceInstaller : CustomServiceInstaller
    {
        public override void Install(ServiceContainer container)
        {
            GameSettingsIntegrationService integrationService = new GameSettingsIntegrationService();

            container.Add<IGameSettingsService>(integrationService);
        }
    }
    
    public class GameSettingsIntegrationService : IGameSettingsService
    {
        public FriendlyGameSettings GetFriendlySettings()
        {
            GameSettingsBlackboardSo settings = GameSettingsUseCase.GetBlackboard();
            
            FriendlyGameSettings result = new FriendlyGameSettings();

            // Only one language is offered. TryApply reads neither the language nor the resolution
            // selection.
            result.AvailableLanguages.Add("English");

            result.AvailableScreenResolutions.Add("WXGA 1366 x 768");
            result.AvailableScreenResolutions.Add("FHD 1920 x 1080");
            result.AvailableScreenResolutions.Add("QHD 2560 x 1440");
            result.AvailableScreenResolutions.Add("UHD 3840 x 2160");

            // Index 0 is "On" and 1 is "Off". Both the selection below and the switch in TryApply
            // rely on this order.
            result.AvailableFPSCounterOptions.Add("On");
            result.AvailableFPSCounterOptions.Add("Off");

            result.AvailableVSyncOptions.Add("Off");
            result.AvailableVSyncOptions.Add("Every V Blank");
            result.AvailableVSyncOptions.Add("Every Second V Blank");

            result.AvailableFramesLimiterOptions.Add("20");
            result.AvailableFramesLimiterOptions.Add("30");
            result.AvailableFramesLimiterOptions.Add("40");
            result.AvailableFramesLimiterOptions.Add("60");
            result.AvailableFramesLimiterOptions.Add("Unlimited FPS");

            result.AvailableGraphicsQualityOptions = QualitySettings.names.ToList();

            result.SelectedLanguage = 0;

            result.SelectedScreenResolution = 1; //FHD 1920 x 1080

            result.SelectedFPSCounterOption = settings.showFps ? 0 : 1;

            // vSyncCount 0, 1 and 2 map directly onto the three vSync options in the order they
            // were added.
            result.SelectedVSyncOption = QualitySettings.vSyncCount;

            // A stored limit selects its option; -1 or a rate not listed selects Unlimited FPS.
            int framesLimiterOption = result.AvailableFramesLimiterOptions.IndexOf(settings.targetFrameRate.ToString());
            // Example: a stored 60 matches "60" at index 3. A stored 45 or -1 finds no match, so
            // the selection becomes 4.
            result.SelectedFramesLimiterOption = framesLimiterOption < 0 ? 4 : framesLimiterOption;

            result.SelectedGraphicsQualityOption = QualitySettings.GetQualityLevel();

            // Example: -20 dB gives 0.75. InverseLerp clamps, so anything at or below -80 dB gives
            // 0.
            result.MasterVolumeValue = ConvertDecibelToNormalized(settings.audioMasterVolume);
            result.MusicVolumeValue = ConvertDecibelToNormalized(settings.audioMusicVolume);
            result.SFXVolumeValue = ConvertDecibelToNormalized(settings.audioEffectVolume);
            
            Debug.Log($"settings.audioMasterVolume:{settings.audioMasterVolume}");
            Debug.Log($"settings.audioMusicVolume:{settings.audioMusicVolume}");
            Debug.Log($"settings.audioEffectVolume:{settings.audioEffectVolume}");

            return result;
        }

        public bool TryApply(FriendlyGameSettings newSettings)
        {
            GameSettingsBlackboardSo settings = GameSettingsUseCase.GetBlackboard();

            settings.audioMasterVolume = ConvertNormalizedToDecibel(newSettings.MasterVolumeValue);
            settings.audioMusicVolume = ConvertNormalizedToDecibel(newSettings.MusicVolumeValue);
            settings.audioEffectVolume = ConvertNormalizedToDecibel(newSettings.SFXVolumeValue);

            // An index other than 0 or 1 throws. By that point the volumes above are written to
            // the blackboard, but SaveGameSettings has not run.
            settings.showFps = newSettings.SelectedFPSCounterOption switch
            {
                0 => true,
                1 => false,
                _ => throw new ArgumentOutOfRangeException(nameof(newSettings)),
            };

            // A frame limit is stored only when vSync is Off. Example: vSync 0 with limiter index
            // 2 stores 40. Any vSync option stores -1.
            settings.targetFrameRate  = newSettings.SelectedVSyncOption == 0 ? GetTargetFrameRate(newSettings) : -1;
            
            // Saving happens before quality and vSync are applied, and those two are not written
            // to the blackboard.
            GameSettingsUseCase.SaveGameSettings();

            // The second argument also applies the quality level's expensive changes. A quality
            // level carries its own vSync count, so the chosen one is set after it.
            QualitySettings.SetQualityLevel(newSettings.SelectedGraphicsQualityOption, true);
            QualitySettings.vSyncCount = newSettings.SelectedVSyncOption;

            // Always returns true; invalid input surfaces as an exception instead.
            return true;
        }
        
        /// <summary>
        /// Maps the linear slider value (0..1) onto the range -80dB to 0dB.
        /// </summary>
        /// <param name="normalizedValue">slider value 0..1</param>
        private float ConvertNormalizedToDecibel(float normalizedValue)
        {
            return Mathf.Lerp(-80f, 0f, normalizedValue);
        }

        /// <summary>
        /// Maps a decibel value from the range -80dB to 0dB onto a linear value (0..1).
        /// </summary>
        /// <param name="decibelValue">decibel value from the range -80dB to 0dB</param>
        private float ConvertDecibelToNormalized(float decibelValue)
        {
            // The result always lies in 0..1 because InverseLerp clamps.
            return Mathf.InverseLerp(-80f, 0f, decibelValue);
        }
        
        private int GetTargetFrameRate(FriendlyGameSettings settings)
        {
            // Looks up the label in the new settings' own list. "Unlimited FPS" does not parse, so
            // it yields -1.
            if (int.TryParse(settings.AvailableFramesLimiterOptions[settings.SelectedFramesLimiterOption], out int result))
            {
                return result;
            }

            return -1;
        }
    }
}
