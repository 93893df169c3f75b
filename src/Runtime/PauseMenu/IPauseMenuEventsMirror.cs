/*
 * Declares the pause menu events a view raises: continue, restart, exit to desktop or main menu,
 * opening and closing settings, applying or resetting them, and the three settings confirmation
 * choices.
 */
using System;

namespace Runtime.PauseMenu
{
    public interface IPauseMenuEventsMirror
    {
        event Action ContinueButtonClicked;
        event Action ExitDesktopButtonClicked;
        event Action ExitMainManuButtonClicked;
        event Action RestartButtonClicked;
        event Action SettingsButtonClicked;
        event Action CloseSettingsButtonClicked;
        event Action ApplySettingsButtonClicked;
        event Action ResetSettingsButtonClicked;
        event Action SettingsConfirmationApplyButtonClicked;
        event Action SettingsConfirmationModifyButtonClicked;
        event Action SettingsConfirmationIgnoreButtonClicked;
    }
}
