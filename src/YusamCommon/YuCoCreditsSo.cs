using System;
using UnityEngine;

namespace YusamCommon
{
    /// <summary>
    /// Credits list: who, their role, and a link.
    /// </summary>
    [CreateAssetMenu(fileName = "YuCoCreditsSo", menuName = "YusamCommon/YuCoCreditsSo")]
    public class YuCoCreditsSo : ScriptableObject
    {
        public CreditInfo[] creditInfos;

        [Serializable]
        public class CreditInfo
        {
            public string name;
            public string role;
            public string url;
        }
    }
}
