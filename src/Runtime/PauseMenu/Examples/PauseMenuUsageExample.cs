/*
 * Toggles the pause menu when Escape is pressed, or logs a warning instead when no
 * PauseMenuBehaviour reference has been assigned.
 */
using UnityEngine;

namespace Runtime.PauseMenu.Examples
{
	public class PauseMenuUsageExample : MonoBehaviour
	{
		[SerializeField] private PauseMenuBehaviour _pauseMenu;

		private void Update()
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				if (_pauseMenu == null)
				{
					Debug.LogWarning("PauseMenuBehaviour was not assigned!");
					
					return;
				}

				_pauseMenu.OpenCloseMenu();
			}
		}
	}
}
