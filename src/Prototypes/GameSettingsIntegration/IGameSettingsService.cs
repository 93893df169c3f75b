/*
 * Declares a settings service that returns FriendlyGameSettings and tries to apply new ones,
 * reporting success.
 */
using Runtime.Services;

namespace Prototypes.GameSettingsIntegration
{
    public interface IGameSettingsService
    {
        FriendlyGameSettings GetFriendlySettings();

        bool TryApply(FriendlyGameSettings newSettings);
    }
}
