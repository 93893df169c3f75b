/*
 * Runs an in-game pause menu that freezes time while open and hosts a settings window with a
 * confirmation step. OpenCloseMenu toggles between opening and closing: opening saves
 * Time.timeScale, sets it to 0 and activates this object, and closing restores the saved scale and
 * deactivates it. Activation triggers OnEnable, which subscribes the handlers to the button events
 * of the sibling PauseMenuEventsMirror. Opening settings fills the dropdowns and sliders from the
 * configuration service's current settings, and closing or applying reads them back into a new
 * GameConfigurationSettings that is handed to the service. Dropdown positions map to values by
 * index in the service's lists of available options, so those lists must enumerate in the same
 * order every time they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NaughtyAttributes;
using Prototypes.GameServices;
using Runtime.Services;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Runtime.PauseMenu
{
	/// <summary>
	/// RequireComponent makes Unity add the mirror whenever this component is added, so the
	/// GetComponent call in OnEnable has one to find.
	/// </summary>
	[RequireComponent(typeof(PauseMenuEventsMirror))]
	public class PauseMenuBehaviour : MonoBehaviour
	{
		[SerializeField] private GameObject _settingsWindow;
		/// <summary>
		/// Name of the scene loaded by ExitToMainMenu; the Scene attribute shows it as a scene
		/// picker in the Inspector.
		/// </summary>
		[SerializeField, Scene] private string _mainMenuSceneName;

		/// <summary>
		/// Time scale saved on opening; it stays null until OpenPauseMenu has run once, and in that
		/// case ResetTimeScale falls back to 1.
		/// </summary>
		private float? _cachedTimeScale;
		/// <summary>
		/// Overwritten in OnEnable with the required sibling component, so any value assigned here
		/// is replaced.
		/// </summary>
		[SerializeField] private IPauseMenuEventsMirror _eventsMirror;
		[SerializeField] private GameObject _settingsConfirmationWindow;
		[SerializeField] private PauseMenuVisualsContainer _visuals;

		/// <summary>
		/// Treats this GameObject's own active flag as the open/closed state; it is called from a
		/// component elsewhere, as in PauseMenuUsageExample.
		/// </summary>
		public void OpenCloseMenu()
		{
			if (gameObject.activeSelf)
			{
				ClosePauseMenu();
			}
			else
			{
				OpenPauseMenu();
			}
		}

		/// <summary>
		/// Runs each time the menu becomes active, including through OpenPauseMenu, so the handlers
		/// are in place before the first click.
		/// </summary>
		private void OnEnable()
		{
			_eventsMirror = GetComponent<PauseMenuEventsMirror>();

			RebindUserActions();
		}

		/// <summary>
		/// Each handler is removed before it is added, and removing one that is not subscribed does
		/// nothing, so repeated OnEnable calls leave one subscription per event instead of stacking
		/// duplicates that would fire more than once.
		/// </summary>
		private void RebindUserActions()
		{
			_eventsMirror.ContinueButtonClicked -= ClosePauseMenu;
			_eventsMirror.ContinueButtonClicked += ClosePauseMenu;
			_eventsMirror.RestartButtonClicked -= RestartLevel;
			_eventsMirror.RestartButtonClicked += RestartLevel;
			_eventsMirror.SettingsButtonClicked -= OpenSettingsMenu;
			_eventsMirror.SettingsButtonClicked += OpenSettingsMenu;
			_eventsMirror.ExitMainManuButtonClicked -= ExitToMainMenu;
			_eventsMirror.ExitMainManuButtonClicked += ExitToMainMenu;
			_eventsMirror.ExitDesktopButtonClicked -= ExitToDesktop;
			_eventsMirror.ExitDesktopButtonClicked += ExitToDesktop;
			_eventsMirror.CloseSettingsButtonClicked -= OnCloseSettingsButtonClicked;
			_eventsMirror.CloseSettingsButtonClicked += OnCloseSettingsButtonClicked;
			_eventsMirror.ApplySettingsButtonClicked -= OnApplySettingsButtonClicked;
			_eventsMirror.ApplySettingsButtonClicked += OnApplySettingsButtonClicked;
			_eventsMirror.ResetSettingsButtonClicked -= OnResetSettingsButtonClicked;
			_eventsMirror.ResetSettingsButtonClicked += OnResetSettingsButtonClicked;
			_eventsMirror.SettingsConfirmationApplyButtonClicked -= OnSettingsConfirmationApplyButtonClicked;
			_eventsMirror.SettingsConfirmationApplyButtonClicked += OnSettingsConfirmationApplyButtonClicked;
			// Modify only hides the confirmation and leaves the settings window open with the
			// user's pending edits.
			_eventsMirror.SettingsConfirmationModifyButtonClicked -= CloseSettingsConfirmationWindow;
			_eventsMirror.SettingsConfirmationModifyButtonClicked += CloseSettingsConfirmationWindow;
			_eventsMirror.SettingsConfirmationIgnoreButtonClicked -= OnSettingsConfirmationIgnoreButtonClicked;
			_eventsMirror.SettingsConfirmationIgnoreButtonClicked += OnSettingsConfirmationIgnoreButtonClicked;
		}

		/// <summary>
		/// Settings are applied while the controls still hold the edited values, and only then do
		/// both windows close.
		/// </summary>
		private void OnSettingsConfirmationApplyButtonClicked()
		{
			ApplyNewSettings();
			CloseSettingsConfirmationWindow();
			CloseSettingsWindow();
		}

		/// <summary>
		/// Discards the edits by closing without applying; OpenSettingsMenu refills the controls
		/// from the current settings the next time it runs.
		/// </summary>
		private void OnSettingsConfirmationIgnoreButtonClicked()
		{
			CloseSettingsConfirmationWindow();
			CloseSettingsWindow();
		}

		private void OnResetSettingsButtonClicked()
		{
			ResetGameSettings();
			CloseSettingsWindow();
		}

		/// <summary>
		/// Applies the defaults through the service, then refreshes the controls so they match what
		/// was applied.
		/// </summary>
		private void ResetGameSettings()
		{
			Debug.Log("Reset Game Settings()");

			var newSettings = GameSettingsService.GetDefaultSettings();
			GameSettingsService.TryConfigureGame(newSettings);

			ConfigureVisuals();
		}

		private void OnApplySettingsButtonClicked()
		{
			ApplyNewSettings();

			CloseSettingsWindow();
		}

		/// <summary>
		/// Reads the current control values into a new settings object and passes it to the
		/// service.
		/// </summary>
		private void ApplyNewSettings()
		{
			Debug.Log("Apply New Settings()");

			var newSettings = GatherSettingsChange();

			GameSettingsService.TryConfigureGame(newSettings);
		}

		/// <summary>
		/// The controls are filled before the window is shown, so it opens with the current
		/// settings.
		/// </summary>
		private void OpenSettingsMenu()
		{
			ConfigureVisuals();

			_settingsWindow.SetActive(true);
		}

		/// <summary>
		/// Finds the current resolution's position in the available list, so with available [A, B,
		/// C] and current B the result is 1; IndexOf gives -1 when the current value is not in the
		/// list.
		/// </summary>
		private int ResolveSelectedScreenResolutionOption() =>
			GameSettingsService.GetAvailableScreenResolutions().ToList()
				.IndexOf(GameSettingsService.Settings.ScreenResolution);

		/// <summary>
		/// Labels come from each resolution's ToString, in the same order as the list used by
		/// ResolveSelectedScreenResolutionOption and ResolveScreenResolutionByIndex.
		/// </summary>
		private List<string> ResolveAvailableScreenResolutions() =>
			GameSettingsService.GetAvailableScreenResolutions().Select(
					resolution => $"{resolution}")
				.ToList();

		private int ResolveSelectedVSyncOption() =>
			GameSettingsService.GetAvailableVSyncModes().ToList()
				.IndexOf(GameSettingsService.Settings.VSyncMode);

		private List<string> ResolveAvailableVSyncOptions() => GameSettingsService.GetAvailableVSyncModes()
			.Select(option => $"{option}").ToList();

		private int ResolveSelectedTargetFrameRateOption() =>
			GameSettingsService.GetAvailableFrameRates().ToList()
				.IndexOf(GameSettingsService.Settings.TargetFrameRate);

		private List<string> ResolveAvailableTargetFrameRates() =>
			GameSettingsService.GetAvailableFrameRates().Select(option => $"{option}")
				.ToList();

		private int ResolveSelectedFPSCounterOption() =>
			GameSettingsService.GetAvailableFPSCounterOptions().ToList()
				.IndexOf(GameSettingsService.Settings.FPSCounterMode);

		private List<string> ResolveAvailableFPSCounterOptions() =>
			GameSettingsService.GetAvailableFPSCounterOptions().Select(option => $"{option}")
				.ToList();

		/// <summary>
		/// Uses the stored index directly instead of searching a list, so it relies on that index
		/// lining up with the order of GetAvailableGraphicsQualityNames.
		/// </summary>
		private int ResolveSelectedGraphicsQualityOption() => GameSettingsService.Settings.GraphicsQualityLevelIndex;

		private List<string> ResolveAvailableGraphicsQualityOptions() =>
			GameSettingsService.GetAvailableGraphicsQualityNames().ToList();

		/// <summary>
		/// Called from OpenSettingsMenu and ResetGameSettings; on each call it adds slider
		/// listeners and rebuilds the option list of every dropdown.
		/// </summary>
		private void ConfigureVisuals()
		{
			// The value labels show one decimal place, so a slider value of 1 displays as 1.0.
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

			// Setup ScreenResolution dropdown

			_visuals.ScreenResolutionDropdown.ClearOptions();

			// Options are cleared before they are added so repeated opens do not append
			// duplicates, and the selected index is set only after AddOptions, once that index
			// exists in the list.
			int selectedScreenResolutionOption = ResolveSelectedScreenResolutionOption();
			List<string> availableScreenResolutions =
				ResolveAvailableScreenResolutions();

			_visuals.ScreenResolutionDropdown.AddOptions(availableScreenResolutions);
			_visuals.ScreenResolutionDropdown.value = selectedScreenResolutionOption;

			// Setup VSync dropdown

			_visuals.VSyncSelectionDropdown.ClearOptions();

			int selectedVSyncOption = ResolveSelectedVSyncOption();
			List<string> availableVSyncOptions = ResolveAvailableVSyncOptions();

			_visuals.VSyncSelectionDropdown.AddOptions(availableVSyncOptions);
			_visuals.VSyncSelectionDropdown.value = selectedVSyncOption;

			// Setup Limiter dropdown

			_visuals.FrameRateSelectionDropdown.ClearOptions();

			int selectedTargetFrameRateOption = ResolveSelectedTargetFrameRateOption();
			List<string> availableTargetFrameRates =
				ResolveAvailableTargetFrameRates();

			_visuals.FrameRateSelectionDropdown.AddOptions(availableTargetFrameRates);
			_visuals.FrameRateSelectionDropdown.value = selectedTargetFrameRateOption;

			// Setup FPS Counter dropdown

			_visuals.FpsCounterSelectionDropdown.ClearOptions();

			int selectedFPSCounterOption = ResolveSelectedFPSCounterOption();
			List<string> availableFPSCounterOptions =
				ResolveAvailableFPSCounterOptions();

			_visuals.FpsCounterSelectionDropdown.AddOptions(availableFPSCounterOptions);
			_visuals.FpsCounterSelectionDropdown.value = selectedFPSCounterOption;

			// Setup Graphics Quality dropdown

			_visuals.GraphicsQualitySelectionDropdown.ClearOptions();

			int selectedGraphicsQualityOption = ResolveSelectedGraphicsQualityOption();
			List<string> availableGraphicsQualityOptions =
				ResolveAvailableGraphicsQualityOptions();

			_visuals.GraphicsQualitySelectionDropdown.AddOptions(availableGraphicsQualityOptions);
			_visuals.GraphicsQualitySelectionDropdown.value = selectedGraphicsQualityOption;

			// Setup sound sliders
			_visuals.MasterVolumeSlider.value = GameSettingsService.Settings.MasterVolume;
			_visuals.MusicVolumeSlider.value = GameSettingsService.Settings.MusicVolume;
			_visuals.SFXVolumeSlider.value = GameSettingsService.Settings.SFXVolume;

			// Must run after the VSync dropdown value is set, because it reads that selection.
			ConfigureFPSLimiterRelativeToVSync();
		}

		/// <summary>
		/// Leaves the frame-rate dropdown usable only when the selected VSync mode is NoSync; any
		/// other mode makes it non-interactable, though its value is still gathered on apply.
		/// </summary>
		private void ConfigureFPSLimiterRelativeToVSync()
		{
			int selectedVSyncIndex = _visuals.VSyncSelectionDropdown.value;
			VSyncMode vSyncMode =
				ResolveVSyncModeByIndex(selectedVSyncIndex);

			bool enableFpsLimiter = vSyncMode == VSyncMode.NoSync;

			_visuals.FrameRateSelectionDropdown.interactable = enableFpsLimiter;
		}

		private void CloseSettingsWindow()
		{
			_settingsWindow.SetActive(false);
		}

		/// <summary>
		/// Both properties resolve through the container singleton on every access rather than
		/// caching the service.
		/// </summary>
		private IServiceContainer ServiceContainer => Prototypes.GameServices.ServiceContainer.Instance;

		private IGameConfigurationService GameSettingsService =>
			ServiceContainer.Get<IGameConfigurationService>();

		private void OpenSettingsConfirmationWindow()
		{
			_settingsConfirmationWindow.SetActive(true);
		}

		private void CloseSettingsConfirmationWindow()
		{
			_settingsConfirmationWindow.SetActive(false);
		}

		private void OnCloseSettingsButtonClicked()
		{
			var newSettings = GatherSettingsChange();
			// Compares with GameConfigurationSettings' != operator: a difference opens the
			// confirmation, and equal settings close the window directly.
			if (GameSettingsService.Settings != newSettings)
			{
				Debug.Log("user tries to modify settings.");
				Debug.Log($"old settings:\n{GameSettingsService.Settings}");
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
		/// These map a dropdown index back to a value by its position in the service's list;
		/// ElementAt throws ArgumentOutOfRangeException for an index outside that list, such as -1.
		/// </summary>
		private FPSCounterMode ResolveFPSCounterModeByIndex(int optionIndex) =>
			GameSettingsService.GetAvailableFPSCounterOptions().ElementAt(optionIndex);

		private FrameRate ResolveFrameRateByIndex(int optionIndex) =>
			GameSettingsService.GetAvailableFrameRates().ElementAt(optionIndex);

		private VSyncMode ResolveVSyncModeByIndex(int optionIndex) =>
			GameSettingsService.GetAvailableVSyncModes().ElementAt(optionIndex);

		private ScreenResolution ResolveScreenResolutionByIndex(int optionIndex) =>
			GameSettingsService.GetAvailableScreenResolutions().ElementAt(optionIndex);

		/// <summary>
		/// Builds a snapshot of the controls through the Create callback; each slider contributes
		/// normalizedValue, its position between the slider's min and max, so a slider with range 0
		/// to 10 set at 5 yields 0.5.
		/// </summary>
		private GameConfigurationSettings GatherSettingsChange() => GameConfigurationSettings.Create(setter =>
		{
			setter.MasterVolume = _visuals.MasterVolumeSlider.normalizedValue;

			setter.MusicVolume = _visuals.MusicVolumeSlider.normalizedValue;

			setter.SFXVolume = _visuals.SFXVolumeSlider.normalizedValue;

			// The dropdown index is stored as the quality level index, matching how
			// ResolveSelectedGraphicsQualityOption reads it back.
			setter.GraphicsQualityLevelIndex = (ushort)_visuals.GraphicsQualitySelectionDropdown.value;

			setter.FPSCounterMode = ResolveFPSCounterModeByIndex(_visuals.FpsCounterSelectionDropdown.value);

			setter.TargetFrameRate = ResolveFrameRateByIndex(_visuals.FrameRateSelectionDropdown.value);

			setter.VSyncMode = ResolveVSyncModeByIndex(_visuals.VSyncSelectionDropdown.value);

			setter.ScreenResolution = ResolveScreenResolutionByIndex(_visuals.ScreenResolutionDropdown.value);

			// The pause menu has no language control, so the current language is carried over
			// unchanged.
			setter.Language = GameSettingsService.Settings.Language;
		});

		/// <summary>
		/// The time scale is restored before reloading because Time.timeScale is global and
		/// survives scene loads; without this the reloaded scene would start frozen at 0.
		/// </summary>
		private void RestartLevel()
		{
			ResetTimeScale();

			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}

		private void ExitToMainMenu()
		{
			ResetTimeScale();
			SceneManager.LoadScene(_mainMenuSceneName);
		}

		/// <summary>
		/// Application.Quit has no effect when running in the editor.
		/// </summary>
		private void ExitToDesktop()
		{
			Application.Quit();
		}

		/// <summary>
		/// The scale is cached before StopTime runs; swapping the two would save 0, and closing
		/// would then leave time frozen. Activating the object last triggers OnEnable.
		/// </summary>
		private void OpenPauseMenu()
		{
			CacheCurrentTimeScale();

			StopTime();

			gameObject.SetActive(true);
		}

		private void CacheCurrentTimeScale()
		{
			// Preserves a non-default scale such as 0.5, so closing returns to 0.5 rather than 1.
			_cachedTimeScale = Time.timeScale;
		}

		private void StopTime()
		{
			Time.timeScale = 0;
		}

		private void ClosePauseMenu()
		{
			ResetTimeScale();

			gameObject.SetActive(false);
		}

		/// <summary>
		/// Falls back to 1 when nothing was cached, for example when the menu object starts active
		/// and was never opened through OpenPauseMenu.
		/// </summary>
		private void ResetTimeScale()
		{
			Time.timeScale = _cachedTimeScale ?? 1;
		}
	}
}
