using UnityEngine;

namespace AtomicCommon
{
    /// <summary>
    /// Reports frames per second from the last unscaled frame time.
    /// </summary>
    public static class AtCoSystemHelper
    {
        public static int GetFps()
        {
            // Unscaled time ignores Time.timeScale, and the cast truncates: 0.016 s gives 62.5,
            // reported as 62.
            return (int)(1.0f / Time.unscaledDeltaTime);
        }
    }
}
