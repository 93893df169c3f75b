/*
 * Groups the Inspector references to the settings window's labels, dropdowns and sliders into one
 * serializable object, so PauseMenuBehaviour holds them all in a single field. The Serializable
 * attribute lets Unity show and store these private fields nested inside the owning component.
 * Each field is exposed through a read-only property. PauseMenuBehaviour reads the dropdowns and
 * sliders through these properties to fill and gather settings, and writes slider readouts to the
 * value labels.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Runtime.PauseMenu
{
	[System.Serializable]
	class PauseMenuVisualsContainer
	{
		[SerializeField] private TextMeshProUGUI _resolutionSelectionLabel;
		[SerializeField] private TMP_Dropdown _resolutionSelectionDropdown;
		[SerializeField] private TextMeshProUGUI _vSyncSelectionLabel;
		[SerializeField] private TMP_Dropdown _vSyncSelectionDropdown;
		[SerializeField] private TextMeshProUGUI _framesLimiterSelectionLabel;
		[SerializeField] private TMP_Dropdown _framesLimiterSelectionDropdown;
		[SerializeField] private TextMeshProUGUI _fpsCounterSelectionLabel;
		[SerializeField] private TMP_Dropdown _fpsCounterSelectionDropdown;
		[SerializeField] private TextMeshProUGUI _graphicsQualitySelectionLabel;
		[SerializeField] private TMP_Dropdown _graphicsQualitySelectionDropdown;
		[SerializeField] private TextMeshProUGUI _masterVolumeLabel;
		[SerializeField] private TextMeshProUGUI _masterVolumeValueLabel;
		[SerializeField] private Slider _masterVolumeSlider;
		[SerializeField] private TextMeshProUGUI _musicVolumeLabel;
		[SerializeField] private TextMeshProUGUI _musicVolumeValueLabel;
		[SerializeField] private Slider _musicVolumeSlider;
		[SerializeField] private TextMeshProUGUI _sfxVolumeLabel;
		[SerializeField] private TextMeshProUGUI _sfxVolumeValueLabel;
		[SerializeField] private Slider _sfxVolumeSlider;

		public TextMeshProUGUI ResolutionSelectionLabel => _resolutionSelectionLabel;

		/// <summary>
		/// The property and field names differ here: ScreenResolutionDropdown returns the
		/// _resolutionSelectionDropdown field.
		/// </summary>
		public TMP_Dropdown ScreenResolutionDropdown => _resolutionSelectionDropdown;

		public TextMeshProUGUI VSyncSelectionLabel => _vSyncSelectionLabel;

		public TMP_Dropdown VSyncSelectionDropdown => _vSyncSelectionDropdown;

		public TextMeshProUGUI FramesLimiterSelectionLabel => _framesLimiterSelectionLabel;

		/// <summary>
		/// FrameRateSelectionDropdown returns _framesLimiterSelectionDropdown, the dropdown that
		/// PauseMenuBehaviour makes non-interactable unless the VSync mode is NoSync.
		/// </summary>
		public TMP_Dropdown FrameRateSelectionDropdown => _framesLimiterSelectionDropdown;

		public TextMeshProUGUI FpsCounterSelectionLabel => _fpsCounterSelectionLabel;

		public TMP_Dropdown FpsCounterSelectionDropdown => _fpsCounterSelectionDropdown;

		public TextMeshProUGUI GraphicsQualitySelectionLabel => _graphicsQualitySelectionLabel;

		public TMP_Dropdown GraphicsQualitySelectionDropdown => _graphicsQualitySelectionDropdown;

		public TextMeshProUGUI MasterVolumeLabel => _masterVolumeLabel;

		/// <summary>
		/// The value labels show the matching slider's value; their text is set by listeners added
		/// in PauseMenuBehaviour.ConfigureVisuals.
		/// </summary>
		public TextMeshProUGUI MasterVolumeValueLabel => _masterVolumeValueLabel;

		public Slider MasterVolumeSlider => _masterVolumeSlider;

		public TextMeshProUGUI MusicVolumeLabel => _musicVolumeLabel;

		public TextMeshProUGUI MusicVolumeValueLabel => _musicVolumeValueLabel;

		public Slider MusicVolumeSlider => _musicVolumeSlider;

		public TextMeshProUGUI SFXVolumeLabel => _sfxVolumeLabel;

		public TextMeshProUGUI SFXVolumeValueLabel => _sfxVolumeValueLabel;

		public Slider SFXVolumeSlider => _sfxVolumeSlider;
	}
}
