/*
 * Declares game configuration: current and default settings, an attempt to apply new settings that
 * reports success, a call that configures the game, and lists of available values for each option.
 */
using System.Collections.Generic;

namespace Runtime.Services
{
    public interface IGameConfigurationService
    {
        bool TryConfigureGame(GameConfigurationSettings newSettings);

        void ConfigureGame();

        GameConfigurationSettings GetDefaultSettings();

        GameConfigurationSettings Settings { get; }

        IEnumerable<GameLanguage> GetAvailableLanguages();

        IEnumerable<ScreenResolution> GetAvailableScreenResolutions();

        IEnumerable<VSyncMode> GetAvailableVSyncModes();

        IEnumerable<FPSCounterMode> GetAvailableFPSCounterOptions();

        IEnumerable<string> GetAvailableGraphicsQualityNames();

        IEnumerable<FrameRate> GetAvailableFrameRates();
    }
}
