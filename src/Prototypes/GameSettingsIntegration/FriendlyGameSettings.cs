/*
 * Plain settings model whose Obsolete mark raises only a warning. It holds selected indices for
 * language, resolution, vsync, frame limiter, FPS counter and graphics quality, three volume
 * levels, and a list of option strings for each of the six.
 */
using System.Collections.Generic;

namespace Prototypes.GameSettingsIntegration
{
	[System.Obsolete("Now using GameConfigurationSettings", false)]
	public class FriendlyGameSettings
	{
		public int SelectedLanguage { get; set; }
		public int SelectedScreenResolution { get; set; }
		public int SelectedVSyncOption { get; set; }
		public int SelectedFramesLimiterOption { get; set; }
		public int SelectedFPSCounterOption { get; set; }
		public int SelectedGraphicsQualityOption { get; set; }
		public float MasterVolumeValue { get; set; }
		public float MusicVolumeValue { get; set; }
		public float SFXVolumeValue { get; set; }
		/// <summary>
		/// Each list starts empty rather than null, so callers can add options without creating it
		/// first.
		/// </summary>
		public List<string> AvailableLanguages { get; set; } = new List<string>();
		public List<string> AvailableScreenResolutions { get; set; } = new List<string>();
		public List<string> AvailableVSyncOptions { get; set; } = new List<string>();
		public List<string> AvailableFramesLimiterOptions { get; set; } = new List<string>();
		public List<string> AvailableFPSCounterOptions { get; set; } = new List<string>();
		public List<string> AvailableGraphicsQualityOptions { get; set; } = new List<string>();
	}
}
