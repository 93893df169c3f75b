/*
 * Moves a Rigidbody from reactive input values. Other components write rbMoveDirection, moveSpeed
 * and moveMultiplier. Each FixedUpdate reads the direction and speed, publishes isMoving, and
 * hands movement and rotation to AtCoRigidBodyHelper with the fixed time step.
 */
using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Rigidbody))]
    public class AtCoRigidBodyLocomotion : MonoBehaviour
    {
        public ReactiveVariable<Vector3> rbMoveDirection = new ReactiveVariable<Vector3>(Vector3.zero);
        public ReactiveVariable<float> moveSpeed = new ReactiveVariable<float>(0f); // change this with move multiplier
        public ReactiveVariable<float> moveMultiplier = new ReactiveVariable<float>(1f);
        /// <summary>
        /// True while the move direction is non-zero, updated each fixed step.
        /// </summary>
        public ReactiveVariable<bool> isMoving = new ReactiveVariable<bool>(false);
        public float baseMoveSpeed = 3f;
        [SerializeField] private float _rotateSpeed = 15;
        private Rigidbody _rigidBody;
        private Vector3 _velocity;

        public Rigidbody GetRigidBody()
        {
            return _rigidBody;
        }

        private void Awake()
        {
            _rigidBody = GetComponent<Rigidbody>();
            // Gravity is turned off and the body is kept non-kinematic, so the helper's physics
            // calls move it.
            _rigidBody.useGravity = false;
            _rigidBody.isKinematic = false;
        }

        private void FixedUpdate()
        {
            // Any non-zero direction counts as moving, even while moveSpeed is 0.
            isMoving.Value = rbMoveDirection.Value != Vector3.zero;

            var deltaTime = Time.fixedDeltaTime;
            AtCoRigidBodyHelper.MoveInFixedUpdate(_rigidBody, rbMoveDirection.Value, moveSpeed.Value, deltaTime);
            AtCoRigidBodyHelper.RotateInFixedUpdate(_rigidBody, rbMoveDirection.Value, _rotateSpeed, deltaTime);
        }
    }
}
