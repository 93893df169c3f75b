/*
 * Wraps a Vector3 in a class so it can be shared by reference. Every holder of the same
 * AtCoVector3 sees values set through SetVector3, unlike copies of the struct itself.
 */
using UnityEngine;

namespace AtomicCommon
{
    public class AtCoVector3
    {
        private Vector3 _vector3;

        public AtCoVector3()
        {
            _vector3 = default;
        }

        public AtCoVector3(Vector3 vector3)
        {
            _vector3 = vector3;
        }

        /// <summary>
        /// Returns a copy, so changing the result does not change the stored vector.
        /// </summary>
        public Vector3 GetVector3()
        {
            return _vector3;
        }

        public void SetVector3(Vector3 value)
        {
            _vector3 = value;
        }
    }
}
