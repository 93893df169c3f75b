/*
 * Maps keyboard input to the required locomotion component and drives a follow camera. Each Update
 * writes the move direction, a walk or sprint multiplier and the resulting speed into the
 * locomotion's reactive values, which its FixedUpdate then applies. LateUpdate places the camera
 * at a fixed world-space offset from the body and aims it at a point above it.
 */
using UnityEngine;

namespace AtomicCommon
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(AtCoRigidBodyLocomotion))]
    public class AtCoRigidBodyController : MonoBehaviour
    {
        [SerializeField] private Camera _camera;
        [SerializeField] private AtCoInputContext _inputContext;
        [SerializeField] private Vector3 _cameraFollowOffset = new Vector3(0f, 7f, -4f);
        [SerializeField] private Vector3 _cameraLookOffset = new Vector3(0f, 2f, 0f);
        private AtCoRigidBodyLocomotion _locomotion;

        private void Awake()
        {
            _locomotion = GetComponent<AtCoRigidBodyLocomotion>();
            // Falls back to the camera tagged MainCamera when none is assigned in the Inspector.
            if (!_camera)
            {
                _camera = Camera.main;
            }

            // Falls back to the scene's singleton input context when none is assigned.
            if (!_inputContext)
            {
                _inputContext = Atomic.Contexts.SingletonSceneContext<AtCoInputContext>.Instance;
            }
        }

        private void Update()
        {
            var keyboardDirection = AtCoInputContextAPI.GetInputKeyboardLeftDirection(_inputContext).Value;
            // Maps the 2D input onto the ground plane: x stays x and y becomes z.
            _locomotion.rbMoveDirection.Value = new Vector3(keyboardDirection.x, 0f, keyboardDirection.y);

            // Reset to 1 every frame so the multipliers do not compound. Walk wins when both keys
            // are held. With baseMoveSpeed 3, walking gives 1.5 and sprinting gives 6.
            _locomotion.moveMultiplier.Value = 1f;
            if (AtCoInputContextAPI.GetInputKeyboardWalkPress(_inputContext).Value)
            {
                _locomotion.moveMultiplier.Value *= 0.5f;
            }
            else if (AtCoInputContextAPI.GetInputKeyboardSprintPress(_inputContext).Value)
            {
                _locomotion.moveMultiplier.Value *= 2f;
            }

            _locomotion.moveSpeed.Value = _locomotion.baseMoveSpeed * _locomotion.moveMultiplier.Value;
        }

        /// <summary>
        /// Runs after every Update. The offsets are in world space, so the camera keeps its heading
        /// instead of turning with the body.
        /// </summary>
        private void LateUpdate()
        {
            _camera.transform.position = _locomotion.transform.position + _cameraFollowOffset;
            _camera.transform.LookAt(_locomotion.transform.position + _cameraLookOffset);
        }
    }
}
