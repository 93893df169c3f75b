using System;
using UnityEngine;

namespace AtomicCommon
{
    /// <summary>
    /// Inspector switch and style for debug drawing.
    /// </summary>
    [Serializable]
    public class AtCoDebugData
    {
        public bool isDebugging;
        public Color debugColor = Color.yellow;
        public float debugDuration;
    }
}
