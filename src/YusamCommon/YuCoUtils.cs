using UnityEngine;

namespace YusamCommon
{
    public static class YuCoUtils
    {
        /// <summary>
        /// The application version (Application.version).
        /// </summary>
        public static string GetVersion()
        {
            return Application.version;
        }
    }
}
