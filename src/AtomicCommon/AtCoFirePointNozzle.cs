/*
 * Scene component exposing its inspector-assigned fire point transforms; the fire installer shoots
 * from each one.
 */
using UnityEngine;

namespace AtomicCommon
{
    public class AtCoFirePointNozzle : MonoBehaviour
    {
        [SerializeField] private Transform[] _firePointNozzleArray;

        public Transform[] GetFirePointNozzleArray()
        {
            return _firePointNozzleArray;
        }
    }
}
