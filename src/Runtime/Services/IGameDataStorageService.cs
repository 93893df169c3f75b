/*
 * Stores game configuration settings, reading them through a success-reporting Try method.
 */
namespace Runtime.Services
{
    internal interface IGameDataStorageService
    {
        bool TryGetGameSettings(out GameConfigurationSettings settings);

        void WriteGameSettings(GameConfigurationSettings settings);
    }
}
