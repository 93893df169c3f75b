using UnityEngine;

namespace YusamCommon
{
    /// <summary>
    /// Base of AI blackboard config assets.
    /// </summary>
    public abstract class YuCoAiBaseBlackboardConfigSo : ScriptableObject
    {
    }
}
