/*
 * Two input device kinds; the move installer chooses its direction source by this value.
 */
namespace AtomicCommon
{
    public enum AtCoInputContextDeviceEnum
    {
        KeyboardMouse,
        GamePad
    }
}
