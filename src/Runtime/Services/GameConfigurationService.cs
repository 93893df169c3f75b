/*
 * Holds the current game settings and pushes them into the engine. On first use, ConfigureGame
 * loads the stored settings, or writes defaults when they are missing or fail validation. It then
 * mirrors them into the legacy blackboard, sets the audio group volumes, and applies frame rate,
 * quality level, vSync and resolution. TryConfigureGame validates new settings, persists them and
 * reapplies everything. The audio and storage services are looked up from
 * ServiceContainer.Instance on each access, so both must be registered before ConfigureGame runs.
 */
using System;
using System.Collections.Generic;
using Prototypes.GameServices;
using UnityEngine;

namespace Runtime.Services
{
	/// <summary>
	/// Plain mutable holder for the same nine values the configuration service applies, with a
	/// public setter on every property.
	/// </summary>
	public sealed class EditableGameConfigurationSettings
	{
		public FPSCounterMode FPSCounterMode { get; set; }

		public VSyncMode VSyncMode { get; set; }

		public GameLanguage Language { get; set; }

		public float MasterVolume { get; set; }

		public float MusicVolume { get; set; }

		public ScreenResolution ScreenResolution { get; set; }

		public float SFXVolume { get; set; }

		public ushort GraphicsQualityLevelIndex { get; set; }

		public FrameRate TargetFrameRate { get; set; }
	}

	/// <summary>
	/// Serializable ushort wrapper in which 0 means no frame cap. A ushort converts to it
	/// implicitly, and getting the number back needs an explicit cast.
	/// </summary>
	[Serializable] public struct FrameRate
	{
		[SerializeField] private ushort _value;

		public FrameRate(ushort value)
		{
			_value = value;
		}

		/// <summary>
		/// Zero is the unlimited marker, and ConfigureGame passes it to Application.targetFrameRate
		/// unchanged.
		/// </summary>
		public static FrameRate Unlimited => new(0);

		public static explicit operator ushort(FrameRate rate)
		{
			return rate._value;
		}

		public static implicit operator FrameRate(ushort rate)
		{
			return new FrameRate(rate);
		}

		public override string ToString()
		{
			// For example, 60 prints "60" and 0 prints "Unlimited".
			return _value > 0
				? string.Format("{0}", _value)
				: "Unlimited";
		}
	}

	public class GameConfigurationService : IGameConfigurationService
	{
		/// <summary>
		/// Null until ConfigureGame first loads settings or TryConfigureGame assigns validated
		/// ones.
		/// </summary>
		public GameConfigurationSettings Settings { get; private set; }
		/// <summary>
		/// Resolved from the global container on every access, never cached in a field.
		/// </summary>
		private IAudioService AudioService => ServiceLocator.Get<IAudioService>();
		private IGameDataStorageService DataStorageService => ServiceLocator.Get<IGameDataStorageService>();
		private IServiceContainer ServiceLocator => ServiceContainer.Instance;

		public IEnumerable<GameLanguage> GetAvailableLanguages()
		{
			var languages = new List<GameLanguage>();

			languages.Add(GameLanguage.English);

			return languages;
		}

		public IEnumerable<ScreenResolution> GetAvailableScreenResolutions()
		{
			var screenResolutions = new List<ScreenResolution>();

			screenResolutions.Add(new ScreenResolution(640, 480));
			screenResolutions.Add(new ScreenResolution(800, 600));
			screenResolutions.Add(new ScreenResolution(1366, 768));
			screenResolutions.Add(new ScreenResolution(1920, 1080));
			screenResolutions.Add(new ScreenResolution(2560, 1440));
			screenResolutions.Add(new ScreenResolution(3840, 2160));

			return screenResolutions;
		}

		public IEnumerable<VSyncMode> GetAvailableVSyncModes()
		{
			var vsyncModes = new List<VSyncMode>();

			vsyncModes.Add(VSyncMode.NoSync);
			vsyncModes.Add(VSyncMode.EveryVBlank);
			vsyncModes.Add(VSyncMode.EverySecondVBlank);

			return vsyncModes;
		}

		public IEnumerable<FPSCounterMode> GetAvailableFPSCounterOptions()
		{
			var fpsCounterOptions = new List<FPSCounterMode>();

			fpsCounterOptions.Add(FPSCounterMode.Disabled);
			fpsCounterOptions.Add(FPSCounterMode.Enabled);

			return fpsCounterOptions;
		}

		/// <summary>
		/// Unlike the fixed lists, these names come from the project's quality settings, and
		/// GraphicsQualityLevelIndex indexes into this same order.
		/// </summary>
		public IEnumerable<string> GetAvailableGraphicsQualityNames()
		{
			return QualitySettings.names;
		}

		public IEnumerable<FrameRate> GetAvailableFrameRates()
		{
			var frameRates = new List<FrameRate>();

			frameRates.Add(FrameRate.Unlimited);
			// These bare numbers become FrameRate values through the implicit ushort conversion.
			frameRates.Add(30);
			frameRates.Add(40);
			frameRates.Add(50);
			frameRates.Add(60);
			frameRates.Add(144);

			return frameRates;
		}

		public void ConfigureGame()
		{
			// Settings already assigned by TryConfigureGame are reused, so storage is read only
			// when nothing is set yet.
			if (Settings == null)
			{
				Settings = LoadOrWriteDefaultSettings();
			}

			LogSettings();

			// The legacy blackboard is updated and saved before any engine setting is changed.
			ConfigureLegacySystem();

			var audioService = AudioService;

			// The audio service takes the linear 0–1 volumes directly, while the legacy blackboard
			// receives them in decibels.
			audioService.ForceSetMasterGroupVolume(Settings.MasterVolume);
			audioService.ForceSetMusicGroupVolume(Settings.MusicVolume);
			audioService.ForceSetSFXGroupVolume(Settings.SFXVolume);

			// The explicit cast unwraps the FrameRate, so Unlimited passes 0.
			Application.targetFrameRate = (ushort)Settings.TargetFrameRate;

			// Before vSync: a quality level carries its own vSync count, which the stored mode then overrides.
			QualitySettings.SetQualityLevel(Settings.GraphicsQualityLevelIndex, true);

			var vsync = Settings.VSyncMode;

			// Maps the mode to vSyncCount: NoSync is 0, EveryVBlank is 1 and EverySecondVBlank is
			// 2. Any other value throws before vSyncCount is touched.
			var vsyncIndex = vsync switch
			{
				VSyncMode.NoSync => 0,
				VSyncMode.EveryVBlank => 1,
				VSyncMode.EverySecondVBlank => 2,
				_ => throw new NotSupportedException($"vsync mode [{vsync}].")
			};

			QualitySettings.vSyncCount = vsyncIndex;

			// Always uses fullscreen-window mode; only the width and height come from settings.
			Screen.SetResolution(Settings.ScreenResolution.Width, Settings.ScreenResolution.Height,
				FullScreenMode.FullScreenWindow);

			Debug.LogError("not fully implemented reminder!");
		}

		private void ConfigureLegacySystem()
		{
			var blackboard = Game.GameSettingsUseCase.GetBlackboard();

			// Linear to decibels as 20·log10(v): 0.5 gives about -6.02 dB and 1 gives 0 dB. A
			// volume of 0 yields negative infinity.
			blackboard.audioMasterVolume = Mathf.Log10(Settings.MasterVolume) * 20;
			blackboard.audioMusicVolume = Mathf.Log10(Settings.MusicVolume) * 20;
			blackboard.audioEffectVolume = Mathf.Log10(Settings.SFXVolume) * 20;
			// Maps the counter mode to a bool, and any value other than Disabled or Enabled throws
			// NotSupportedException.
			blackboard.showFps = Settings.FPSCounterMode switch
			{
				FPSCounterMode.Disabled => false,
				FPSCounterMode.Enabled => true,
				_ => throw new NotSupportedException($"fps counter mode [{Settings.FPSCounterMode}]."),
			};
			blackboard.targetFrameRate = (ushort)Settings.TargetFrameRate;

			// Persists the blackboard through the legacy use case on every ConfigureGame call.
			Game.GameSettingsUseCase.SaveGameSettings();
		}

		/// <summary>
		/// Invalid settings leave the current state and stored data untouched; valid ones are
		/// stored, written and then applied.
		/// </summary>
		public bool TryConfigureGame(GameConfigurationSettings newSettings)
		{
			if (!ValidateSettings(newSettings))
			{
				Debug.LogWarning("Game configuration validation failed. Settings were not applied.");

				return false;
			}

			// Assigned before ConfigureGame runs, so its null check skips the load from storage.
			Settings = newSettings;

			DataStorageService.WriteGameSettings(newSettings);

			ConfigureGame();
			return true;
		}

		/// <summary>
		/// Returns a new instance on each call, and these are also the values written back when
		/// stored data is missing or invalid.
		/// </summary>
		public GameConfigurationSettings GetDefaultSettings()
		{
			return GameConfigurationSettings.Create(setter =>
			{
				setter.ScreenResolution = new ScreenResolution(1920, 1080);
				setter.Language = GameLanguage.English;
				setter.MasterVolume = 0.5f;
				setter.MusicVolume = 0.5f;
				setter.SFXVolume = 0.5f;
				setter.FPSCounterMode = FPSCounterMode.Disabled;
				setter.VSyncMode = VSyncMode.EveryVBlank;
				setter.TargetFrameRate = FrameRate.Unlimited;
				// Index into the project's QualitySettings.names order.
				setter.GraphicsQualityLevelIndex = 1;
			});
		}

		public void LogSettings()
		{
			Debug.Log($"{Settings}");
		}

		private GameConfigurationSettings LoadOrWriteDefaultSettings()
		{
			Debug.Log("Loading game settings.");

			// Validation runs only when a file was read, and either failure replaces the stored
			// data with defaults.
			if (!DataStorageService.TryGetGameSettings(out var settings) || !ValidateSettings(settings))
			{
				Debug.Log("Failed. Generating, writing, applying defaults.");

				settings = GetDefaultSettings();

				DataStorageService.WriteGameSettings(settings);
			}

			return settings;
		}

		/// <summary>
		/// Checks that volumes lie in [0, 1], width and height are positive, and VSyncMode and
		/// Language are defined values. Every other field passes unchecked.
		/// </summary>
		private bool ValidateSettings(GameConfigurationSettings settings)
		{
			return settings.MasterVolume is >= 0 and <= 1
			       && settings.MusicVolume is >= 0 and <= 1
			       && settings.SFXVolume is >= 0 and <= 1

			       && settings.ScreenResolution.Width > 0
			       && settings.ScreenResolution.Height > 0

			       && Enum.IsDefined(typeof(VSyncMode), settings.VSyncMode)
			       && Enum.IsDefined(typeof(GameLanguage), settings.Language);
		}
	}
}
