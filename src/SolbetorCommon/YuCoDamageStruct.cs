using UnityEngine;

namespace SolbetorCommon
{
    /// <summary>
    /// One hit: who dealt it, how much, and the push at the hit point.
    /// </summary>
    public struct YuCoDamageStruct
    {
        public Transform damageSource;
        public int damageVolume;
        public Vector3 damageForce;
        public Vector3 damagePoint;
    }
}
