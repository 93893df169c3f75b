/*
 * Declares the main menu events a view raises for listeners. They cover clicks on play, settings,
 * authors, chapters and exit, the settings apply, reset and confirmation choices, and value
 * changes for each settings option. They also cover pointer enter and exit over the three volume
 * controls and hover or click on any button.
 */
using System;

namespace Runtime.MainMenu
{
    public interface IMainMenuEventsMirror
    {
        event Action ApplySettingsButtonClicked;
        event Action AuthorsButtonClicked;
        event Action CloseAuthorsButtonClicked;
        event Action CloseSettingsButtonClicked;
        event Action SettingsConfirmationApplyButtonClicked;
        event Action SettingsConfirmationModifyButtonClicked;
        event Action SettingsConfirmationIgnoreButtonClicked;
        event Action CloseChaptersButtonClicked;
        event Action ExitGameButtonClicked;
        /// <summary>
        /// Settings option events pass the new integer value of their control.
        /// </summary>
        event Action<int> FPSCounterValueChanged;
        event Action<int> FramesLimiterValueChanged;
        event Action<int> GraphicsQualityValueChanged;
        event Action<int> LanguageValueChanged;
        event Action PlayButtonClicked;
        event Action ResetSettingsButtonClicked;
        event Action<int> ResolutionValueChanged;
        event Action SettingsButtonClicked;
        event Action<int> VSyncValueChanged;
        event Action PointerEnteredMasterVolume;
        event Action PointerExitedMasterVolume;
        event Action PointerEnteredMusicVolume;
        event Action PointerExitedMusicVolume;
        event Action PointerEnteredSFXVolume;
        event Action PointerExitedSFXVolume;
        event Action AnyButtonHovered;
        event Action AnyButtonClicked;
    }
}
