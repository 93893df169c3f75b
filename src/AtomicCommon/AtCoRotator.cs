/*
 * Spins the object every frame about the normalized rotateDir, at rotationSpeed degrees per
 * second. A zero direction gives no rotation.
 */
using UnityEngine;

namespace AtomicCommon
{
    public class AtCoRotator : MonoBehaviour
    {
        public Vector3 rotateDir = new Vector3(0, 1, 0);
        public float rotationSpeed = 10f;

        private void Update()
        {
            transform.localEulerAngles += rotateDir.normalized * (rotationSpeed * Time.deltaTime);
        }
    }
}
