/*
 * Creates the configuration, storage, audio-tester and settings-integration services and registers
 * them with the inspector-assigned audio behaviour. Only after all of them are added does it apply
 * the stored game configuration.
 */
using Prototypes.AudioTesterIntegration;
using Prototypes.GameServices;
using Prototypes.GameSettingsIntegration;
using UnityEngine;

namespace Runtime.Services
{
	internal sealed class AllInOneInstaller : CustomServiceInstaller
	{
		[SerializeField]
		private AudioServiceBehaviour _audioService;

		public override void Install(ServiceContainer container)
		{
			var gameConfigurationService = new GameConfigurationService();
			var gameDataStorageService = new UniversalGameDataStorageService();
			var audioTesterIntegrationService = new AudioTesterIntegrationService();
			var gameSettingsIntegrationService = new GameSettingsIntegrationService();

			container.Add<IGameConfigurationService>(gameConfigurationService);
			container.Add<IGameDataStorageService>(gameDataStorageService);
			container.Add<IAudioService>(_audioService);
			container.Add<IAudioTesterService>(audioTesterIntegrationService);
			container.Add<IGameSettingsService>(gameSettingsIntegrationService);

			// Runs last because ConfigureGame looks up IAudioService and IGameDataStorageService
			// through ServiceContainer.Instance on demand instead of taking them as arguments.
			gameConfigurationService.ConfigureGame();
		}
	}
}
