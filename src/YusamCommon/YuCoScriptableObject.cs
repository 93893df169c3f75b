using UnityEngine;

namespace YusamCommon
{
    /// <summary>
    /// Base ScriptableObject with a debug switch.
    /// </summary>
    public class YuCoScriptableObject : ScriptableObject
    {
        public bool isDebugging;
    }
}
