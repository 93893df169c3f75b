/*
 * Keeps game settings in memory, starting from a hardcoded sample, and applies a new selection
 * directly to Unity's Screen, QualitySettings and Application.targetFrameRate. TryApply runs one
 * step per setting in a fixed order joined by short-circuiting &&. The first step that returns
 * false skips the rest, and changes made by earlier steps stay in effect. The new settings are
 * kept as active only when every step succeeds. Option strings are looked up in the lists of the
 * currently active settings, so incoming indices must refer to those lists. Volume values are
 * never applied.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Prototypes.GameSettingsIntegration
{
    public class IndependentGameSettingsService : IGameSettingsService
    {
        private FriendlyGameSettings _activeSettings;

        public IndependentGameSettingsService()
        {
            // The sample lists supply the option strings that the first TryApply looks up. Nothing
            // is applied to Unity at construction.
            _activeSettings = CreateSampleSettings();
        }
        
        public FriendlyGameSettings GetFriendlySettings()
        {
            return _activeSettings;
        }

        public bool TryApply(FriendlyGameSettings newSettings)
        {
            // The leading true only lets each step sit on its own && line. Order matters because a
            // false result stops all later steps.
            bool result = true
                          && TryApplyLanguageSetting(newSettings.SelectedLanguage)
                          && TryApplyResolutionSetting(newSettings.SelectedScreenResolution)
                          && TryApplyVSyncSetting(newSettings.SelectedVSyncOption)
                          && TryApplyFrameLimiterSetting(newSettings.SelectedFramesLimiterOption)
                          && TryApplyFPSCounter(newSettings.SelectedFPSCounterOption)
                          && TryApplyGraphicsQualitySetting(newSettings.SelectedGraphicsQualityOption);

            if (result)
            {
                // This stores the caller's object itself, so its lists become the lookup source
                // for the next TryApply and are what GetFriendlySettings returns.
                _activeSettings = newSettings;
            }

            return result;
        }

        private static FriendlyGameSettings CreateSampleSettings()
        {
            FriendlyGameSettings result = new FriendlyGameSettings();
            result.AvailableLanguages.Add("English");
            result.AvailableLanguages.Add("Русский");
            result.AvailableScreenResolutions.Add("WXGA 1366 x 768");
            result.AvailableScreenResolutions.Add("FHD 1920 x 1080");
            result.AvailableScreenResolutions.Add("QHD 2560 x 1440");
            result.AvailableScreenResolutions.Add("UHD 3840 x 2160");
            result.AvailableVSyncOptions.Add("Off");
            result.AvailableVSyncOptions.Add("Every V Blank");
            result.AvailableVSyncOptions.Add("Every Second V Blank");
            // Each label ends in "FPS" so the regex in TryApplyFrameLimiterSetting can take the
            // number from it.
            result.AvailableFramesLimiterOptions.Add("20 FPS");
            result.AvailableFramesLimiterOptions.Add("30 FPS");
            result.AvailableFramesLimiterOptions.Add("40 FPS");
            result.AvailableFramesLimiterOptions.Add("60 FPS");
            result.AvailableFramesLimiterOptions.Add("Unlimited FPS");
            // Five counter options are listed, but TryApplyFPSCounter applies none of them.
            result.AvailableFPSCounterOptions.Add("Off");
            result.AvailableFPSCounterOptions.Add("Top-Left Corner");
            result.AvailableFPSCounterOptions.Add("Top-Right Corner");
            result.AvailableFPSCounterOptions.Add("Lower-Left Corner");
            result.AvailableFPSCounterOptions.Add("Lower-Right Corner");
            result.AvailableGraphicsQualityOptions = QualitySettings.names.ToList();

            result.SelectedLanguage = 0;
            result.SelectedScreenResolution = 1;
            // Index 2 is "Every Second V Blank" and limiter index 3 is "60 FPS". These are
            // selections only until TryApply runs.
            result.SelectedVSyncOption = 2;
            result.SelectedFramesLimiterOption = 3;
            result.SelectedFPSCounterOption = 0;
            result.SelectedGraphicsQualityOption = 1;

            result.MasterVolumeValue = 0.8f;
            result.MusicVolumeValue = 0.8f;
            result.SFXVolumeValue = 0.8f;

            return result;
        }

        private bool TryApplyFPSCounter(int selectedFpsCounterIndex)
        {
            Debug.LogWarning($"TryApplyFPSCounter({selectedFpsCounterIndex}): Not implemented.");
            // Returning true keeps the chain going, so the later steps still run.
            return true;
        }

        private bool TryApplyFrameLimiterSetting(int selectedLimiterIndex)
        {
            Debug.Log($"TryApplyFrameLimiterSetting({selectedLimiterIndex})");

            // List indexing throws if the index is outside the active list rather than returning
            // false.
            string newValue = _activeSettings.AvailableFramesLimiterOptions[selectedLimiterIndex];
            
            // Example: "30 FPS" captures "30" and sets 30. "Unlimited FPS" has no digits, so it
            // falls through to the check below.
            Match match = Regex.Match(newValue, @"(\d+)\s*FPS", RegexOptions.IgnoreCase);
            if (match.Success)
            {
                int fpsValue = int.Parse(match.Groups[1].Value);
                Application.targetFrameRate = fpsValue;
                Debug.Log($"new fps: {fpsValue}");
                return true;
            }

            // Any label that contains neither a number before FPS nor "Unlimited" returns false
            // and stops the remaining steps.
            if (newValue.Contains("Unlimited", System.StringComparison.OrdinalIgnoreCase))
            {
                Application.targetFrameRate = -1;
                Debug.Log("new fps: unlimited");
                return true;
            }
            
            Debug.LogWarning($"Failed to parse '{newValue}'");
            return false;
        }

        private bool TryApplyGraphicsQualitySetting(int selectedQualityIndex)
        {
            Debug.Log($"TryApplyGraphicsQualitySetting({selectedQualityIndex})");
            // The second argument also applies the level's expensive changes. The index is passed
            // through unchecked, and this step always reports success.
            QualitySettings.SetQualityLevel(selectedQualityIndex, true);
            return true;
        }

        private bool TryApplyLanguageSetting(int selectedLanguageIndex)
        {
            Debug.LogWarning($"TryApplyLanguage({selectedLanguageIndex}): Not implemented.");
            return true;
        }

        private bool TryApplyResolutionSetting(int selectedResolutionIndex)
        {
            Debug.Log($"TryApplyResolutionSetting({selectedResolutionIndex})");
            string newValue = _activeSettings.AvailableScreenResolutions[selectedResolutionIndex];

            // Example: "FHD 1920 x 1080" captures 1920 and 1080. Any text before the first "digits
            // x digits" pair is ignored.
            Match match = Regex.Match(newValue, @"(\d+)\s*x\s*(\d+)");
            Debug.Log($"text: {newValue}");
            if (match.Success)
            {
                int width = int.Parse(match.Groups[1].Value);
                int height = int.Parse(match.Groups[2].Value);
                Debug.Log($"{width}x{height}");
                // Every resolution is applied in full-screen window mode.
                Screen.SetResolution(width, height, FullScreenMode.FullScreenWindow);
            }
            else
            {
                Debug.Log($"Failed to resolve screen resolution values.");
            }
            
            // A false result here skips the vSync, limiter, FPS counter and quality steps.
            return match.Success;
        }

        private bool TryApplyVSyncSetting(int selectedVSyncIndex)
        {
            Debug.Log($"TryApplyVSyncSetting({selectedVSyncIndex})");
            
            // Indexes 0 to 2 pass straight through. Any other index turns vSync off, so this step
            // never fails.
            QualitySettings.vSyncCount = selectedVSyncIndex switch
            {
                0 => 0,
                1 => 1,
                2 => 2,
                _ => 0,
            };
            
            return true;
        }
    }
}
