using UnityEngine;

namespace YusamCommon
{
    /// <summary>
    /// Turns its head toward the target position at rotateSpeed degrees per second: in its own
    /// Update, or only through ExternalUpdate while IsExternalUpdate is set. An idle turret holds
    /// still.
    /// </summary>
    public class YuCoTurret : MonoBehaviour
    {
        [SerializeField] private Transform _head;
        [SerializeField] private float _rotateSpeed = 180f;
        private Vector3 _targetPosition;

        public bool IsExternalUpdate { get; set; }
        public bool IsIdle { get; set; }

        private Transform Head => _head ? _head : transform;

        public void UpdateTargetPosition(Vector3 targetPosition)
        {
            _targetPosition = targetPosition;
        }

        public void ExternalUpdate(float deltaTime)
        {
            Turn(deltaTime);
        }

        private void Awake()
        {
            // Aims straight ahead until a target is given.
            _targetPosition = Head.position + Head.forward;
        }

        private void Update()
        {
            if (!IsExternalUpdate)
            {
                Turn(Time.deltaTime);
            }
        }

        private void Turn(float deltaTime)
        {
            if (IsIdle)
            {
                return;
            }

            var look = Quaternion.LookRotation(_targetPosition - Head.position);
            Head.rotation = Quaternion.RotateTowards(Head.rotation, look, _rotateSpeed * deltaTime);
        }
    }
}
