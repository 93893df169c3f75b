/*
 * Rotates a vector by Euler angles, for example to turn input into a camera-relative direction.
 */
using UnityEngine;

namespace AtomicCommon
{
    public static class AtCoInputHelper
    {
        public static Vector3 InputRotate(Vector3 input, Vector3 euler)
        {
            // A rotation-only matrix has no translation, so MultiplyPoint3x4 just rotates the
            // vector: input (0,0,1) with euler (0,90,0) gives (1,0,0).
            return Matrix4x4.Rotate(Quaternion.Euler(euler)).MultiplyPoint3x4(input);
        }
    }
}
