using UnityEngine;

namespace YusamCommon
{
    /// <summary>
    /// Base MonoBehaviour with a debug-log switch.
    /// </summary>
    public class YuCoMonoBehaviour : MonoBehaviour
    {
        public bool isDebugging;
    }
}
