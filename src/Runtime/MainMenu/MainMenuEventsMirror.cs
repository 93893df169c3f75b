/*
 * Relays UI callbacks into C# events: each public On method raises the event of the matching name,
 * or does nothing when that event has no subscribers. Each method takes no argument or a single
 * int, a shape that UnityEvent callbacks assigned in the inspector can target, and the int events
 * pass that argument through unchanged. MainMenuBehaviour holds this component as
 * IMainMenuEventsMirror and subscribes only to the events it needs.
 */
using System;
using UnityEngine;

namespace Runtime.MainMenu
{
    /// <summary>
    /// Holds no state of its own beyond the subscriber lists of its events; it is public so scene
    /// objects can reach its methods.
    /// </summary>
    public class MainMenuEventsMirror :  MonoBehaviour, IMainMenuEventsMirror
    {
        public event Action ApplySettingsButtonClicked;
        public event Action AuthorsButtonClicked;
        public event Action CloseAuthorsButtonClicked;
        public event Action CloseSettingsButtonClicked;
        public event Action SettingsConfirmationApplyButtonClicked;
        public event Action SettingsConfirmationModifyButtonClicked;
        public event Action SettingsConfirmationIgnoreButtonClicked;
        public event Action CloseChaptersButtonClicked;
        public event Action ExitGameButtonClicked;
        /// <summary>
        /// These int events forward the valueIndex given to the matching On method without checking
        /// or converting it.
        /// </summary>
        public event Action<int> FPSCounterValueChanged;
        public event Action<int> FramesLimiterValueChanged;
        public event Action<int> GraphicsQualityValueChanged;
        public event Action<int> LanguageValueChanged;
        public event Action PlayButtonClicked;
        public event Action ResetSettingsButtonClicked;
        public event Action<int> ResolutionValueChanged;
        public event Action SettingsButtonClicked;
        public event Action<int> VSyncValueChanged;
        /// <summary>
        /// Enter and exit events for each volume slider are raised separately, so a listener has to
        /// pair them itself.
        /// </summary>
        public event Action PointerEnteredMasterVolume;
        public event Action PointerExitedMasterVolume;
        public event Action PointerEnteredMusicVolume;
        public event Action PointerExitedMusicVolume;
        public event Action PointerEnteredSFXVolume;
        public event Action PointerExitedSFXVolume;
        /// <summary>
        /// The shared hooks that MainMenuBehaviour uses for the hover and click sounds of every
        /// button.
        /// </summary>
        public event Action AnyButtonHovered;
        public event Action AnyButtonClicked;

        /// <summary>
        /// The null-conditional Invoke turns a call with no subscribers into a no-op instead of a
        /// NullReferenceException.
        /// </summary>
        public void OnAnyButtonClicked() => AnyButtonClicked?.Invoke();
        public void OnAnyButtonHovered() => AnyButtonHovered?.Invoke();
        public void OnApplySettingsButtonClicked() => ApplySettingsButtonClicked?.Invoke();
        public void OnAuthorsButtonClicked() => AuthorsButtonClicked?.Invoke();
        public void OnCloseAuthorsButtonClicked() => CloseAuthorsButtonClicked?.Invoke();
        public void OnCloseSettingsButtonClicked() => CloseSettingsButtonClicked?.Invoke();
        public void OnSettingsConfirmationApplyButtonClicked() => SettingsConfirmationApplyButtonClicked?.Invoke();
        public void OnSettingsConfirmationModifyButtonClicked() => SettingsConfirmationModifyButtonClicked?.Invoke();
        public void OnSettingsConfirmationIgnoreButtonClicked() => SettingsConfirmationIgnoreButtonClicked?.Invoke();
        public void OnCloseChaptersButtonClicked() => CloseChaptersButtonClicked?.Invoke();
        /// <summary>
        /// The method name says exit button, but it raises ExitGameButtonClicked, which
        /// MainMenuBehaviour handles by quitting.
        /// </summary>
        public void OnExitButtonClicked() => ExitGameButtonClicked?.Invoke();
        public void OnFPSCounterValueChanged(int valueIndex) => FPSCounterValueChanged?.Invoke(valueIndex);
        public void OnFramesLimiterValueChanged(int valueIndex) => FramesLimiterValueChanged?.Invoke(valueIndex);
        public void OnGraphicsQualityValueChanged(int valueIndex) => GraphicsQualityValueChanged?.Invoke(valueIndex);
        public void OnLanguageValueChanged(int valueIndex) => LanguageValueChanged?.Invoke(valueIndex);
        public void OnPlayButtonClicked() => PlayButtonClicked?.Invoke();
        public void OnResetSettingsButtonClicked() => ResetSettingsButtonClicked?.Invoke();
        public void OnResolutionValueChanged(int valueIndex) => ResolutionValueChanged?.Invoke(valueIndex);
        public void OnSettingsButtonClicked() => SettingsButtonClicked?.Invoke();
        public void OnVSyncValueChanged(int valueIndex) => VSyncValueChanged?.Invoke(valueIndex);
        public void OnPointerEnteredMasterVolume() => PointerEnteredMasterVolume?.Invoke();
        public void OnPointerExitedMasterVolume() => PointerExitedMasterVolume?.Invoke();
        public void OnPointerEnteredMusicVolume() => PointerEnteredMusicVolume?.Invoke();
        public void OnPointerExitedMusicVolume() => PointerExitedMusicVolume?.Invoke();
        public void OnPointerEnteredSFXVolume() => PointerEnteredSFXVolume?.Invoke();
        public void OnPointerExitedSFXVolume() => PointerExitedSFXVolume?.Invoke();
    }
}
