/*
 * Drives the main menu canvas: it listens to button events raised by the sibling
 * MainMenuEventsMirror, moves between the main, settings, authors and chapters panels by firing
 * Animator triggers, and plays one-shot sounds on hover and click. Opening settings copies the
 * configuration service's current settings into _gameSettings and rebuilds every dropdown and
 * slider from it. Closing compares that snapshot with a new settings object built from the
 * controls and shows a confirmation window when they differ. Apply paths send the gathered
 * settings to the service, reset sends the service defaults, and volume sliders push their values
 * straight to the audio tester and audio services as a live preview. Dropdown entries are the
 * string form of the service's option lists, so a dropdown index is turned back into a value by
 * its position in the same list.
 */
#region

using System.Collections.Generic;
using System.Linq;
using NaughtyAttributes;
using Prototypes.AudioTesterIntegration;
using Prototypes.GameServices;
using Prototypes.StringHolder;
using Runtime.Services;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Runtime.MainMenu
{
    /// <summary>
    /// RequireComponent keeps a MainMenuEventsMirror on the same GameObject for Start to fetch with
    /// GetComponent, and OnValidate expects the Animator on it as well.
    /// </summary>
    [DisallowMultipleComponent]
    [RequireComponent(typeof(MainMenuEventsMirror))]
    internal sealed class MainMenuBehaviour : MonoBehaviour
    {
        //Properties
        private IGameConfigurationService GameSettingsService => ServiceContainer.Get<IGameConfigurationService>();
        /// <summary>
        /// Both properties call into the container on every access rather than caching, so the
        /// container must already hold IGameConfigurationService whenever a handler runs.
        /// </summary>
        private IServiceContainer ServiceContainer => Prototypes.GameServices.ServiceContainer.Instance;

        //Private
        [SerializeField]
        private AudioClip
            _buttonClickedClip;

        [SerializeField]
        private AudioClip
            _buttonHoveredClip;

        /// <summary>
        /// Filled by OnValidate from the Animator on this GameObject and hidden in the inspector;
        /// the AnimatorParam fields below pick their trigger names from this animator's parameters.
        /// </summary>
        [SerializeField, HideInInspector]
        private Animator
            _canvasAnimator;

        /// <summary>
        /// Assigned in Start just before BindUserActions subscribes to it.
        /// </summary>
        private IMainMenuEventsMirror _eventsMirror;
        /// <summary>
        /// Snapshot taken when settings open or are reset; it is the baseline for change detection
        /// on close and stays null until ResolveGameSettings first succeeds.
        /// </summary>
        private GameConfigurationSettings _gameSettings;

        /// <summary>
        /// Trigger names fired on _canvasAnimator; the three close handlers all share
        /// _goToMainMenuParam.
        /// </summary>
        [SerializeField, AnimatorParam("_canvasAnimator")]
        private string
            _goToAuthorsParam;

        [SerializeField, AnimatorParam("_canvasAnimator")]
        private string
            _goToChaptersParam;

        [SerializeField, AnimatorParam("_canvasAnimator")]
        private string
            _goToMainMenuParam;

        [SerializeField, AnimatorParam("_canvasAnimator")]
        private string
            _goToSettingsParam;

        /// <summary>
        /// Shown when settings are closed with changes and hidden again by each of its three
        /// buttons: apply, modify and ignore.
        /// </summary>
        [SerializeField]
        private GameObject
            _settingsConfirmationWindow;

        [SerializeField]
        private AudioSource
            _sfxPlayer;

        [SerializeField]
        private StringHolderAsset
            _versionStringHolder;


        [SerializeField]
        private MainMenuVisualsContainer
            _visuals;

        /// <summary>
        /// Sends the control values to the service; _gameSettings is not refreshed here, and the
        /// next GoToSettingsWindow re-reads it.
        /// </summary>
        private void ApplyNewSettings()
        {
            Debug.Log("Apply New Settings()");
            var newSettings = GatherSettingsChange();
            GameSettingsService.TryConfigureGame(newSettings);
        }

        /// <summary>
        /// Called once from Start; no handler added here is unsubscribed anywhere in this class.
        /// </summary>
        private void BindUserActions()
        {
            // Attach common events.
            _eventsMirror.AnyButtonHovered += PlayButtonHoveredSound;
            _eventsMirror.AnyButtonClicked += PlayButtonClickedSound;

            // Attach unique audio tester events
            _visuals.MasterVolumeSlider.onValueChanged.AddListener(SetAudioTesterMasterVolume);
            // Volume sliders preview live: every value change reaches both audio services before
            // anything is applied.
            _visuals.MusicVolumeSlider.onValueChanged.AddListener(SetAudioTesterMusicVolume);
            _visuals.SFXVolumeSlider.onValueChanged.AddListener(SetAudioTesterSFXVolume);

            // Attach settings events.
            _eventsMirror.SettingsButtonClicked += GoToSettingsWindow;
            // Closing settings does not leave at once; it first checks for changes and may open
            // the confirmation window.
            _eventsMirror.CloseSettingsButtonClicked += OnCloseSettingsButtonClicked;
            _eventsMirror.SettingsConfirmationApplyButtonClicked += OnSettingsConfirmationApplyButtonClicked;
            // Modify only hides the confirmation window, leaving the settings window open with its
            // edited values.
            _eventsMirror.SettingsConfirmationModifyButtonClicked += CloseSettingsConfirmationWindow;
            _eventsMirror.SettingsConfirmationIgnoreButtonClicked += OnSettingsConfirmationIgnoreButtonClicked;

            // Attach authors events.
            _eventsMirror.AuthorsButtonClicked += GoToAuthorsWindow;
            _eventsMirror.CloseAuthorsButtonClicked += CloseAuthorsWindow;

            // Attach settings buttons events.
            _eventsMirror.ApplySettingsButtonClicked += OnApplySettingsButtonClicked;
            _eventsMirror.ResetSettingsButtonClicked += OnResetSettingsButtonClicked;

            // Attach general buttons events.
            _eventsMirror.ExitGameButtonClicked += QuitApplication;

            // Attach chapter buttons events.
            _eventsMirror.PlayButtonClicked += GoToChapters;
            _eventsMirror.CloseChaptersButtonClicked += CloseChaptersWindow;

            // Misc
            _visuals.VSyncSelectionDropdown.onValueChanged
                .AddListener(_ => ConfigureFPSLimiterRelativeToVSync());
        }

        private void CloseAuthorsWindow()
        {
            _canvasAnimator.SetTrigger(_goToMainMenuParam);
        }

        private void CloseChaptersWindow()
        {
            _canvasAnimator.SetTrigger(_goToMainMenuParam);
        }

        private void CloseSettingsConfirmationWindow()
        {
            _settingsConfirmationWindow.SetActive(false);
        }

        private void CloseSettingsWindow()
        {
            _canvasAnimator.SetTrigger(_goToMainMenuParam);
        }

        /// <summary>
        /// Frame rate is editable only when the selected VSync mode is NoSync; with any other mode
        /// the dropdown is disabled but keeps its value, which GatherSettingsChange still reads.
        /// </summary>
        private void ConfigureFPSLimiterRelativeToVSync()
        {
            var selectedVSyncIndex = _visuals.VSyncSelectionDropdown.value;
            var selectedVSync = ResolveVSyncModeByIndex(selectedVSyncIndex);

            var noSync = selectedVSync == VSyncMode.NoSync;
            var allowChangesToFrameRate = noSync;
            _visuals.FrameRateSelectionDropdown.interactable = allowChangesToFrameRate;
        }

        /// <summary>
        /// Rebuilds every settings control from _gameSettings. Each dropdown is cleared and
        /// refilled before its value is set, so the index refers to the new option list.
        /// </summary>
        private void ConfigureVisuals()
        {
            if (_gameSettings == null)
            {
                Debug.LogWarning("Aborting visuals configuration, game settings was null.");
                return;
            }

            // Value labels show the raw slider value with one decimal, e.g. 0.73 becomes "0.7".
            _visuals.MasterVolumeSlider.onValueChanged.AddListener(value =>
            {
                _visuals.MasterVolumeValueLabel.SetText($"{value:0.0}");
            });
            _visuals.MusicVolumeSlider.onValueChanged.AddListener(value =>
            {
                _visuals.MusicVolumeValueLabel.SetText($"{value:0.0}");
            });
            _visuals.SFXVolumeSlider.onValueChanged.AddListener(value =>
            {
                _visuals.SFXVolumeValueLabel.SetText($"{value:0.0}");
            });

            _visuals.LanguageSelectionDropdown.ClearOptions();
            var selectedLanguageOption = ResolveSelectedLanguageOption();
            var availableLanguageOptions = ResolveAvailableLanguageOptions();
            _visuals.LanguageSelectionDropdown.AddOptions(availableLanguageOptions);
            _visuals.LanguageSelectionDropdown.value = selectedLanguageOption;

            _visuals.ScreenResolutionDropdown.ClearOptions();
            var selectedResolutionIndex = ResolveSelectedScreenResolutionOption();
            var availableResolutionOptions = ResolveAvailableScreenResolutions();
            _visuals.ScreenResolutionDropdown.AddOptions(availableResolutionOptions);
            _visuals.ScreenResolutionDropdown.value = selectedResolutionIndex;

            _visuals.VSyncSelectionDropdown.ClearOptions();
            var selectedVSyncIndex = ResolveSelectedVSyncOption();
            var availableVSyncOptions = ResolveAvailableVSyncOptions();
            _visuals.VSyncSelectionDropdown.AddOptions(availableVSyncOptions);
            _visuals.VSyncSelectionDropdown.value = selectedVSyncIndex;

            _visuals.FrameRateSelectionDropdown.ClearOptions();
            var selectedTargetFrameRateIndex = ResolveSelectedTargetFrameRateOption();
            var availableTargetFrameRates = ResolveAvailableTargetFrameRates();
            _visuals.FrameRateSelectionDropdown.AddOptions(availableTargetFrameRates);
            _visuals.FrameRateSelectionDropdown.value = selectedTargetFrameRateIndex;

            _visuals.FpsCounterSelectionDropdown.ClearOptions();
            var selectedFpsCounterOptions = ResolveSelectedFPSCounterOption();
            var availableFpsCounterOptions = ResolveAvailableFPSCounterOptions();
            _visuals.FpsCounterSelectionDropdown.AddOptions(availableFpsCounterOptions);
            _visuals.FpsCounterSelectionDropdown.value = selectedFpsCounterOptions;

            _visuals.GraphicsQualitySelectionDropdown.ClearOptions();
            // The stored quality level index is used directly as the dropdown index, so the
            // quality names must come back in level order.
            var selectedGqIndex = ResolveSelectedGraphicsQualityOption();
            var availableGraphicsQualityOptions = ResolveAvailableGraphicsQualityOptions();
            _visuals.GraphicsQualitySelectionDropdown.AddOptions(availableGraphicsQualityOptions);
            _visuals.GraphicsQualitySelectionDropdown.value = selectedGqIndex;

            // Sliders are set last; a changed value fires onValueChanged, which updates the value
            // labels and the audio preview bound in BindUserActions.
            _visuals.MasterVolumeSlider.value = _gameSettings.MasterVolume;
            _visuals.MusicVolumeSlider.value = _gameSettings.MusicVolume;
            _visuals.SFXVolumeSlider.value = _gameSettings.SFXVolume;

            // Called explicitly because assigning the VSync dropdown the index it already has
            // raises no onValueChanged, which would leave the frame rate dropdown's interactable
            // state stale.
            ConfigureFPSLimiterRelativeToVSync();
        }

        /// <summary>
        /// Volumes use normalizedValue, the slider's position within its min to max range, e.g. 5
        /// on a 0 to 10 slider gives 0.5. Each dropdown index is mapped back through the service's
        /// option lists.
        /// </summary>
        private GameConfigurationSettings GatherSettingsChange()
        {
            return GameConfigurationSettings.Create(setter =>
            {
                setter.MasterVolume = _visuals.MasterVolumeSlider.normalizedValue;
                setter.MusicVolume = _visuals.MusicVolumeSlider.normalizedValue;
                setter.SFXVolume = _visuals.SFXVolumeSlider.normalizedValue;
                // The quality dropdown index is stored as the level index, cast to ushort.
                setter.GraphicsQualityLevelIndex = (ushort)_visuals.GraphicsQualitySelectionDropdown.value;
                setter.FPSCounterMode = ResolveFPSCounterModeByIndex(_visuals.FpsCounterSelectionDropdown.value);
                setter.TargetFrameRate = ResolveFrameRateByIndex(_visuals.FrameRateSelectionDropdown.value);
                setter.VSyncMode = ResolveVSyncModeByIndex(_visuals.VSyncSelectionDropdown.value);
                setter.ScreenResolution = ResolveScreenResolutionByIndex(_visuals.ScreenResolutionDropdown.value);
                setter.Language = ResolveGameLanguageByIndex(_visuals.LanguageSelectionDropdown.value);
            });
        }

        private void GoToAuthorsWindow()
        {
            _canvasAnimator.SetTrigger(_goToAuthorsParam);
        }

        private void GoToChapters()
        {
            _canvasAnimator.SetTrigger(_goToChaptersParam);
        }

        /// <summary>
        /// Settings are re-read and the controls rebuilt on every opening, so edits discarded
        /// earlier do not carry into the next visit.
        /// </summary>
        private void GoToSettingsWindow()
        {
            Debug.Log("goto settings.");
            ResolveGameSettings();
            ConfigureVisuals();
            _canvasAnimator.SetTrigger(_goToSettingsParam);
        }

        private void OnApplySettingsButtonClicked()
        {
            ApplyNewSettings();
            CloseSettingsWindow();
        }

        private void OnCloseSettingsButtonClicked()
        {
            var newSettings = GatherSettingsChange();

            // Any difference from the snapshot taken on opening routes to the confirmation window
            // instead of closing.
            if (_gameSettings != newSettings)
            {
                Debug.Log("user tries to modify settings.");
                Debug.Log($"old settings:\n{_gameSettings}");
                Debug.Log($"new settings:\n{newSettings}");

                OpenSettingsConfirmationWindow();
            }
            else
            {
                Debug.Log("settings didn't change.");
                CloseSettingsWindow();
            }
        }

        /// <summary>
        /// Reset applies the service defaults immediately, without confirmation, and then closes.
        /// </summary>
        private void OnResetSettingsButtonClicked()
        {
            ResetGameSettings();
            CloseSettingsWindow();
        }

        private void OnSettingsConfirmationApplyButtonClicked()
        {
            ApplyNewSettings();
            CloseSettingsConfirmationWindow();
            CloseSettingsWindow();
        }

        /// <summary>
        /// Nothing reaches the configuration service here, but the sliders have already pushed
        /// their values to the audio services, so the preview has to be undone explicitly.
        /// </summary>
        private void OnSettingsConfirmationIgnoreButtonClicked()
        {
            // The previewed volumes go back to the current settings.
            SetAudioTesterMasterVolume(_gameSettings.MasterVolume);
            SetAudioTesterMusicVolume(_gameSettings.MusicVolume);
            SetAudioTesterSFXVolume(_gameSettings.SFXVolume);
            CloseSettingsConfirmationWindow();
            CloseSettingsWindow();
        }

        /// <summary>
        /// Editor callback that keeps _canvasAnimator pointing at this GameObject's Animator
        /// whenever the component is edited.
        /// </summary>
        private void OnValidate()
        {
            _canvasAnimator = GetComponent<Animator>();
        }

        private void OpenSettingsConfirmationWindow()
        {
            _settingsConfirmationWindow.SetActive(true);
        }

        private void PlayButtonClickedSound()
        {
            _sfxPlayer.PlayOneShot(_buttonClickedClip);
        }

        private void PlayButtonHoveredSound()
        {
            _sfxPlayer.PlayOneShot(_buttonHoveredClip);
        }

        private void QuitApplication()
        {
            // Application.Quit is ignored in the editor, so this only closes a built player.
            Application.Quit();
        }

        /// <summary>
        /// After the defaults are applied, the snapshot is re-read so that _gameSettings and the
        /// rebuilt controls match what the service now holds.
        /// </summary>
        private void ResetGameSettings()
        {
            Debug.Log("Reset Game Settings()");
            var defaultSettings = GameSettingsService.GetDefaultSettings();
            GameSettingsService.TryConfigureGame(defaultSettings);
            ResolveGameSettings();
            ConfigureVisuals();
        }

        /// <summary>
        /// Each ResolveAvailable method turns a service option list into dropdown text using each
        /// value's string form. The ResolveByIndex methods read the same lists by position, so both
        /// rely on the service returning them in the same order on every call.
        /// </summary>
        private List<string> ResolveAvailableFPSCounterOptions()
        {
            return GameSettingsService.GetAvailableFPSCounterOptions().Select(option => $"{option}").ToList();
        }

        private List<string> ResolveAvailableGraphicsQualityOptions()
        {
            return GameSettingsService.GetAvailableGraphicsQualityNames().ToList();
        }

        private List<string> ResolveAvailableLanguageOptions()
        {
            return GameSettingsService.GetAvailableLanguages().Select(language => $"{language}").ToList();
        }

        private List<string> ResolveAvailableScreenResolutions()
        {
            return GameSettingsService.GetAvailableScreenResolutions().Select(resolution => $"{resolution}").ToList();
        }

        private List<string> ResolveAvailableTargetFrameRates()
        {
            return GameSettingsService.GetAvailableFrameRates().Select(option => $"{option}").ToList();
        }

        private List<string> ResolveAvailableVSyncOptions()
        {
            return GameSettingsService.GetAvailableVSyncModes().Select(option => $"{option}").ToList();
        }

        private FPSCounterMode ResolveFPSCounterModeByIndex(int optionIndex)
        {
            // ElementAt throws ArgumentOutOfRangeException for an index outside the list, e.g.
            // index 0 on an empty option list.
            return GameSettingsService.GetAvailableFPSCounterOptions().ElementAt(optionIndex);
        }

        private FrameRate ResolveFrameRateByIndex(int optionIndex)
        {
            return GameSettingsService.GetAvailableFrameRates().ElementAt(optionIndex);
        }

        private GameLanguage ResolveGameLanguageByIndex(int optionIndex)
        {
            return GameSettingsService.GetAvailableLanguages().ElementAt(optionIndex);
        }

        /// <summary>
        /// Any exception while reading Settings is caught with a warning, leaving _gameSettings at
        /// its previous value, which is null before the first success; ConfigureVisuals then
        /// aborts.
        /// </summary>
        private void ResolveGameSettings()
        {
            try
            {
                _gameSettings = GameSettingsService.Settings;
            }
            catch
            {
                Debug.LogWarning("Failed to resolve game settings.");
            }
        }

        private ScreenResolution ResolveScreenResolutionByIndex(int optionIndex)
        {
            return GameSettingsService.GetAvailableScreenResolutions().ElementAt(optionIndex);
        }

        /// <summary>
        /// IndexOf returns -1 when the current value is not among the available options, and that
        /// -1 is handed on to the dropdown unchanged.
        /// </summary>
        private int ResolveSelectedFPSCounterOption()
        {
            var current = _gameSettings.FPSCounterMode;
            return GameSettingsService.GetAvailableFPSCounterOptions().ToList().IndexOf(current);
        }

        private int ResolveSelectedGraphicsQualityOption()
        {
            return _gameSettings.GraphicsQualityLevelIndex;
        }

        /// <summary>
        /// Language and resolution selections read the service's Settings directly rather than the
        /// _gameSettings snapshot.
        /// </summary>
        private int ResolveSelectedLanguageOption()
        {
            var current = GameSettingsService.Settings.Language;
            return GameSettingsService.GetAvailableLanguages().ToList().IndexOf(current);
        }

        private int ResolveSelectedScreenResolutionOption()
        {
            var current = GameSettingsService.Settings.ScreenResolution;
            return GameSettingsService.GetAvailableScreenResolutions().ToList().IndexOf(current);
        }

        private int ResolveSelectedTargetFrameRateOption()
        {
            var current = _gameSettings.TargetFrameRate;
            return GameSettingsService.GetAvailableFrameRates().ToList().IndexOf(current);
        }

        private int ResolveSelectedVSyncOption()
        {
            var current = _gameSettings.VSyncMode;
            return GameSettingsService.GetAvailableVSyncModes().ToList().IndexOf(current);
        }

        private VSyncMode ResolveVSyncModeByIndex(int optionIndex)
        {
            return GameSettingsService.GetAvailableVSyncModes().ElementAt(optionIndex);
        }

        /// <summary>
        /// Each volume change goes to both services, and both are fetched from the container on
        /// every call.
        /// </summary>
        private void SetAudioTesterMasterVolume(float value)
        {
            ServiceContainer.Get<IAudioTesterService>().SetMasterVolume(value);
            ServiceContainer.Get<IAudioService>().ForceSetMasterGroupVolume(value);
        }

        private void SetAudioTesterMusicVolume(float value)
        {
            ServiceContainer.Get<IAudioTesterService>().SetMusicVolume(value);
            ServiceContainer.Get<IAudioService>().ForceSetMusicGroupVolume(value);
        }

        private void SetAudioTesterSFXVolume(float value)
        {
            ServiceContainer.Get<IAudioTesterService>().SetSfxVolume(value);
            ServiceContainer.Get<IAudioService>().ForceSetSFXGroupVolume(value);
        }

        /// <summary>
        /// The mirror must be fetched before BindUserActions, which subscribes to its events.
        /// </summary>
        private void Start()
        {
            _visuals.VersionLabel.SetText(_versionStringHolder.Value);

            _eventsMirror = GetComponent<MainMenuEventsMirror>();

            BindUserActions();
        }
    }
}
