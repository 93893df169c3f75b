/*
 * Wraps the static YuCoApplicationHelper cursor show and hide calls in instance methods that a
 * scene component can expose.
 */
using YusamCommon;
using UnityEngine;

namespace Runtime.Manipulators
{
    public class CursorManipulator : MonoBehaviour
    {
        public void ShowCursor()
        {
            YuCoApplicationHelper.ShowCursor();
        }

        public void HideCursor()
        {
            YuCoApplicationHelper.HideCursor();
        }
    }
}
