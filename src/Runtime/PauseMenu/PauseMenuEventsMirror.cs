/*
 * Relays UI button clicks to subscribers as plain C# events and implements IPauseMenuEventsMirror,
 * so PauseMenuBehaviour can subscribe without referencing the buttons. Each public
 * On…ButtonClicked method raises the event with the matching name, and with no subscriber the
 * null-conditional Invoke does nothing. PauseMenuBehaviour subscribes a handler to each of the
 * eleven events.
 */
using System;
using UnityEngine;

namespace Runtime.PauseMenu
{
	public class PauseMenuEventsMirror : MonoBehaviour, IPauseMenuEventsMirror
	{
		/// <summary>
		/// These methods are public and parameterless, a form that can be chosen as the target of a
		/// button's OnClick event in the Inspector.
		/// </summary>
		public void OnSettingsConfirmationApplyButtonClicked()
		{
			SettingsConfirmationApplyButtonClicked?.Invoke();
		}
		public void OnSettingsConfirmationModifyButtonClicked()
		{
			SettingsConfirmationModifyButtonClicked?.Invoke();
		}
		public void OnSettingsConfirmationIgnoreButtonClicked()
		{
			SettingsConfirmationIgnoreButtonClicked?.Invoke();
		}
		public void OnResetSettingsButtonClicked()
		{
			ResetSettingsButtonClicked?.Invoke();
		}
		public void OnApplySettingsButtonClicked()
		{
			ApplySettingsButtonClicked?.Invoke();
		}
		public void OnCloseSettingsButtonClicked()
		{
			CloseSettingsButtonClicked?.Invoke();
		}

		public void OnContinueButtonClicked()
		{
			ContinueButtonClicked?.Invoke();
		}

		public void OnExitDesktopButtonClicked()
		{
			ExitDesktopButtonClicked?.Invoke();
		}

		public void OnExitMainManuButtonClicked()
		{
			ExitMainManuButtonClicked?.Invoke();
		}

		public void OnRestartButtonClicked()
		{
			RestartButtonClicked?.Invoke();
		}

		public void OnSettingsButtonClicked()
		{
			SettingsButtonClicked?.Invoke();
		}

		/// <summary>
		/// Events for the main pause buttons; the next two groups serve the settings window and its
		/// confirmation dialog.
		/// </summary>
		public event Action ContinueButtonClicked;
		public event Action ExitDesktopButtonClicked;
		public event Action ExitMainManuButtonClicked;
		public event Action RestartButtonClicked;
		public event Action SettingsButtonClicked;

		public event Action CloseSettingsButtonClicked;
		public event Action ApplySettingsButtonClicked;
		public event Action ResetSettingsButtonClicked;

		public event Action SettingsConfirmationApplyButtonClicked;
		public event Action SettingsConfirmationModifyButtonClicked;
		public event Action SettingsConfirmationIgnoreButtonClicked;
	}
}
