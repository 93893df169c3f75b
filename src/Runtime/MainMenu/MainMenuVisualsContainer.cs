/*
 * Groups the main menu's text labels, dropdowns and volume sliders into one serializable object
 * that its owner embeds as a field, so the references are assigned in the inspector of that owning
 * component. Each control is a private serialized field exposed only through a read-only property,
 * so code can read and drive the controls but cannot replace them at runtime.
 */
#region

using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Runtime.MainMenu
{
    /// <summary>
    /// A plain serializable class rather than a component, so Unity stores its fields inline inside
    /// the MainMenuBehaviour that holds it as _visuals.
    /// </summary>
    [Serializable]
    internal class MainMenuVisualsContainer
    {
        //Properties
        public TextMeshProUGUI VersionLabel => _versionLabel;
        public TextMeshProUGUI LanguageSelectionLabel => _languageSelectionLabel;
        public TMP_Dropdown LanguageSelectionDropdown => _languageSelectionDropdown;
        public TextMeshProUGUI ResolutionSelectionLabel => _resolutionSelectionLabel;
        /// <summary>
        /// Property and field names differ in two places: ScreenResolutionDropdown reads
        /// _resolutionSelectionDropdown, and FrameRateSelectionDropdown reads
        /// _framesLimiterSelectionDropdown.
        /// </summary>
        public TMP_Dropdown ScreenResolutionDropdown => _resolutionSelectionDropdown;
        public TextMeshProUGUI VSyncSelectionLabel => _vSyncSelectionLabel;
        public TMP_Dropdown VSyncSelectionDropdown => _vSyncSelectionDropdown;
        public TextMeshProUGUI FramesLimiterSelectionLabel => _framesLimiterSelectionLabel;
        public TMP_Dropdown FrameRateSelectionDropdown => _framesLimiterSelectionDropdown;
        public TextMeshProUGUI FpsCounterSelectionLabel => _fpsCounterSelectionLabel;
        public TMP_Dropdown FpsCounterSelectionDropdown => _fpsCounterSelectionDropdown;
        public TextMeshProUGUI GraphicsQualitySelectionLabel => _graphicsQualitySelectionLabel;
        public TMP_Dropdown GraphicsQualitySelectionDropdown => _graphicsQualitySelectionDropdown;
        /// <summary>
        /// Each volume has a caption label, a value label that MainMenuBehaviour rewrites on every
        /// slider change, and the slider itself.
        /// </summary>
        public TextMeshProUGUI MasterVolumeLabel => _masterVolumeLabel;
        public TextMeshProUGUI MasterVolumeValueLabel => _masterVolumeValueLabel;
        public Slider MasterVolumeSlider => _masterVolumeSlider;
        public TextMeshProUGUI MusicVolumeLabel => _musicVolumeLabel;
        public TextMeshProUGUI MusicVolumeValueLabel => _musicVolumeValueLabel;
        public Slider MusicVolumeSlider => _musicVolumeSlider;
        public TextMeshProUGUI SFXVolumeLabel => _sfxVolumeLabel;
        public TextMeshProUGUI SFXVolumeValueLabel => _sfxVolumeValueLabel;
        public Slider SFXVolumeSlider => _sfxVolumeSlider;

        //Private
        [SerializeField]
        private TextMeshProUGUI
            _versionLabel;

        [SerializeField]
        private TextMeshProUGUI
            _languageSelectionLabel;

        /// <summary>
        /// MainMenuBehaviour clears and refills the option lists of these dropdowns each time
        /// settings open, so any options entered in the inspector are replaced.
        /// </summary>
        [SerializeField]
        private TMP_Dropdown
            _languageSelectionDropdown;

        [SerializeField]
        private TextMeshProUGUI
            _resolutionSelectionLabel;

        [SerializeField]
        private TMP_Dropdown
            _resolutionSelectionDropdown;

        [SerializeField]
        private TextMeshProUGUI
            _vSyncSelectionLabel;

        [SerializeField]
        private TMP_Dropdown
            _vSyncSelectionDropdown;

        [SerializeField]
        private TextMeshProUGUI
            _framesLimiterSelectionLabel;

        [SerializeField]
        private TMP_Dropdown
            _framesLimiterSelectionDropdown;

        [SerializeField]
        private TextMeshProUGUI
            _fpsCounterSelectionLabel;

        [SerializeField]
        private TMP_Dropdown
            _fpsCounterSelectionDropdown;

        [SerializeField]
        private TextMeshProUGUI
            _graphicsQualitySelectionLabel;

        [SerializeField]
        private TMP_Dropdown
            _graphicsQualitySelectionDropdown;

        [SerializeField]
        private TextMeshProUGUI
            _masterVolumeLabel;

        [SerializeField]
        private TextMeshProUGUI
            _masterVolumeValueLabel;

        /// <summary>
        /// The slider's min and max come from the inspector, and the normalizedValue that the
        /// settings code reads depends on them.
        /// </summary>
        [SerializeField]
        private Slider
            _masterVolumeSlider;

        [SerializeField]
        private TextMeshProUGUI
            _musicVolumeLabel;

        [SerializeField]
        private TextMeshProUGUI
            _musicVolumeValueLabel;

        [SerializeField]
        private Slider
            _musicVolumeSlider;

        [SerializeField]
        private TextMeshProUGUI
            _sfxVolumeLabel;

        [SerializeField]
        private TextMeshProUGUI
            _sfxVolumeValueLabel;

        [SerializeField]
        private Slider
            _sfxVolumeSlider;
    }
}
