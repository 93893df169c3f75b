using System.Collections.Generic;
using UnityEngine;

namespace YusamCommon
{
    /// <summary>
    /// View cone sensor: each time findTargetCountDown expires it collects the colliders on
    /// targetMask within viewRadiusFar and viewAngle (measured flat, around this forward), in
    /// clear sight past obstacleMask. Colliders of the objects it sits on are skipped.
    /// </summary>
    public class YuCoFieldOfView : MonoBehaviour
    {
        /// <summary>
        /// Full cone angle in degrees.
        /// </summary>
        public float viewAngle = 90f;
        public float viewRadiusFar = 10f;
        public int findTargetBufferSize = 16;
        public YuCoCountDown findTargetCountDown = new YuCoCountDown(0.2f);
        public LayerMask targetMask = ~0;
        public LayerMask obstacleMask;
        public bool isGizmosEnabled = true;
        [SerializeField] private Renderer _farRenderer;

        private readonly List<Collider> _farTargets = new List<Collider>();
        private Collider[] _buffer;

        public float GetViewAngle()
        {
            return viewAngle;
        }

        public void SetViewAngle(float angle)
        {
            viewAngle = angle;
        }

        public float GetViewRadiusFar()
        {
            return viewRadiusFar;
        }

        public void SetViewRadiusFar(float radius)
        {
            viewRadiusFar = radius;
        }

        /// <summary>
        /// Material of the far cone's renderer, if one is assigned.
        /// </summary>
        public void SetMaterialFar(Material material)
        {
            if (_farRenderer)
            {
                _farRenderer.sharedMaterial = material;
            }
        }

        /// <summary>
        /// Targets of the last search; the list is reused.
        /// </summary>
        public List<Collider> GetFarTargets()
        {
            return _farTargets;
        }

        private void Update()
        {
            findTargetCountDown.Tick(Time.deltaTime);
            if (!findTargetCountDown.IsExpired())
            {
                return;
            }

            findTargetCountDown.Reset();
            FindTargets();
        }

        private void FindTargets()
        {
            if (_buffer == null || _buffer.Length != findTargetBufferSize)
            {
                _buffer = new Collider[findTargetBufferSize];
            }

            _farTargets.Clear();
            var origin = transform.position;
            int count = Physics.OverlapSphereNonAlloc(origin, viewRadiusFar, _buffer, targetMask);
            for (int i = 0; i < count; i++)
            {
                var target = _buffer[i];
                if (transform.IsChildOf(target.transform))
                {
                    continue;
                }

                var direction = target.transform.position - origin;
                direction.y = 0f;
                if (Vector3.Angle(transform.forward, direction) <= viewAngle * 0.5f &&
                    !Physics.Raycast(origin, direction.normalized, direction.magnitude, obstacleMask))
                {
                    _farTargets.Add(target);
                }
            }
        }

        private void OnDrawGizmos()
        {
            if (!isGizmosEnabled)
            {
                return;
            }

            var origin = transform.position;
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireSphere(origin, viewRadiusFar);
            Gizmos.DrawLine(origin, origin + Quaternion.Euler(0f, -viewAngle * 0.5f, 0f) * transform.forward * viewRadiusFar);
            Gizmos.DrawLine(origin, origin + Quaternion.Euler(0f, viewAngle * 0.5f, 0f) * transform.forward * viewRadiusFar);
        }
    }
}
