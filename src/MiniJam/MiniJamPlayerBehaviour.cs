/*
 * First-person controller: mouse X yaws the whole body, mouse Y pitches only the camera within a
 * clamped range, and the movement axes drive a CharacterController along the camera's flattened
 * forward and right.
 */
using UnityEngine;

namespace MiniJam
{
    public class MiniJamPlayerBehaviour : MonoBehaviour
    {
        [SerializeField] private float _mouseSensitivity = 3.0f;
        [SerializeField] private float _maxCameraAngle    = 45.0f;
        [SerializeField] private float _minCameraAngle    = 45.0f;
        [SerializeField] private float _moveSpeed      = 5.0f;

        [SerializeField] private Transform      _camera;
        [SerializeField] private CharacterController _controller;

        private float _cameraPitch;

        void LateUpdate()
        {
            var mouseXDelta = Input.GetAxis("Mouse X") * _mouseSensitivity;
            var mouseYDelta = Input.GetAxis("Mouse Y") * _mouseSensitivity;

            transform.Rotate(Vector3.up, mouseXDelta, Space.World);

            // Subtracting means moving the mouse up lowers the pitch and tilts the view upward;
            // with the defaults the clamp range is -45 to 45 degrees.
            _cameraPitch -= mouseYDelta;
            _cameraPitch =  Mathf.Clamp(_cameraPitch, -_maxCameraAngle, _minCameraAngle);

            _camera.localEulerAngles = new Vector3(_cameraPitch, 0, 0);
        }

        void FixedUpdate()
        {
            var inputX = Input.GetAxis("Horizontal");
            var inputY = Input.GetAxis("Vertical");

            var camForward = _camera.forward;
            // Zeroing y keeps movement on the ground plane even while the camera looks up or down,
            // and normalising restores unit length.
            camForward.y = 0;
            camForward.Normalize();

            var camRight = _camera.right;
            camRight.y = 0;
            camRight.Normalize();

            var moveDir = camForward * inputY + camRight * inputX;

            _controller.Move(moveDir * (_moveSpeed * Time.fixedDeltaTime));
        }
    }
}
