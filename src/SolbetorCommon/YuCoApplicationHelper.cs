using UnityEngine;

namespace SolbetorCommon
{
    /// <summary>
    /// Cursor and URL helpers.
    /// </summary>
    public static class YuCoApplicationHelper
    {
        public static void ShowCursor()
        {
            CursorVisible(true);
        }

        public static void HideCursor()
        {
            CursorVisible(false);
        }

        /// <summary>
        /// A hidden cursor is also locked to the window centre.
        /// </summary>
        public static void CursorVisible(bool isVisible)
        {
            Cursor.visible = isVisible;
            Cursor.lockState = isVisible ? CursorLockMode.None : CursorLockMode.Locked;
        }

        public static void OpenURL(string url)
        {
            Application.OpenURL(url);
        }
    }
}
