/*
 * Switches a character between animation and physics. Rigidbodies in the hierarchy are gathered
 * once, and the ragdoll starts disabled with the Animator on and every body kinematic.
 * EnableRagdoll reverses that state. Hit enables the ragdoll and pushes the body nearest the hit
 * point.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AtomicCommon
{
    [RequireComponent(typeof(Animator))]
    public class AtCoRagdollDispatcher : MonoBehaviour
    {
        private Animator _animator;
        private List<Rigidbody> _rigidbodies;

        private void Awake()
        {
            _animator = GetComponent<Animator>();
            // Collected once in Awake from this object and its active children. Bodies added later
            // are not affected by the toggles.
            _rigidbodies = new List<Rigidbody>(GetComponentsInChildren<Rigidbody>());
            
            
            // Starts with the Animator in control and all bodies kinematic.
            DisableRagdoll();
        }

        public void EnableRagdoll()
        {
            _animator.enabled = false;
            foreach (var rb in _rigidbodies)
            {
                rb.isKinematic = false;
            }
        }

        public void DisableRagdoll()
        {
            _animator.enabled = true;
            foreach (var rb in _rigidbodies)
            {
                rb.isKinematic = true;
            }
        }

        /// <summary>
        /// The Animator is turned off before the impulse, so it cannot override the push. Bodies
        /// are ranked by distance from the hit point, and the impulse goes to the closest one. At
        /// least one Rigidbody must exist.
        /// </summary>
        public void Hit(Vector3 hitPoint, Vector3 force)
        {
            EnableRagdoll();
            _rigidbodies
                .OrderBy(rb => Vector3.Distance(rb.position, hitPoint))
                .First()
                .AddForceAtPosition(force, hitPoint, ForceMode.Impulse);
        }
    }
}
