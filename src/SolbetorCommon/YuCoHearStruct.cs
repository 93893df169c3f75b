using UnityEngine;

namespace SolbetorCommon
{
    /// <summary>
    /// One sound heard: its source and its volume weight.
    /// </summary>
    public struct YuCoHearStruct
    {
        public Transform hearSource;
        public float hearVolume;
    }
}
