/*
 * Turns Unity's trigger messages on this object into C# events that carry the other collider. A
 * message with no subscribers is dropped.
 */
using System;
using UnityEngine;

namespace SolbetorCommon
{
    /// <summary>
    /// Forwards this object's trigger messages as events.
    /// </summary>
    public class YuCoTriggerDispatcher : MonoBehaviour
    {
        public event Action<Collider> OnEnter;
        public event Action<Collider> OnStay;
        public event Action<Collider> OnExit;

        private void OnTriggerEnter(Collider other)
        {
            OnEnter?.Invoke(other);
        }

        /// <summary>
        /// Unity sends this message on every physics step while the colliders overlap, so its
        /// handlers run often.
        /// </summary>
        private void OnTriggerStay(Collider other)
        {
            OnStay?.Invoke(other);
        }

        private void OnTriggerExit(Collider other)
        {
            OnExit?.Invoke(other);
        }
    }
}
