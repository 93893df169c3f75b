/*
 * Drives a fixed-speed turn by a signed angle, one step at a time. A Reset overload sets the
 * target angle, either given directly or measured between two directions around the world up axis.
 * Each Tick turns the elapsed time into that frame's step and counts the accumulated turn until it
 * reaches the target. TransformStep then applies just that frame's step to a Transform.
 */
using UnityEngine;

namespace AtomicCommon
{
    public class AtCoRotateStepAngle
    {
        private bool _isRotating = false;
        private bool _isFinish = false;

        private int _clockwise = 1;
        private float _maxAngle = 0;
        private float _currentAngle = 0;
        private float _angle = 0;

        private float _rotateSpeed = 0;

        public void Reset()
        {
            _rotateSpeed = 0;
            _isFinish = true;
            _isRotating = false;
            _maxAngle = 0f;
            // _maxAngle was just set to zero, so this always yields 1.
            _clockwise = _maxAngle < 0 ? -1 : 1;
            _currentAngle = 0f;
        }

        public void Reset(Vector3 dirA, Vector3 dirB, float rotateSpeed)
        {
            // SignedAngle around Vector3.up gives -180..180 degrees, and its sign picks the
            // turning direction.
            _maxAngle = Vector3.SignedAngle(dirA, dirB, Vector3.up);
            Reset(_maxAngle, rotateSpeed);
        }

        public void Reset(float rotateSignedAngle, float rotateSpeed)
        {
            _rotateSpeed = rotateSpeed;
            _isFinish = false;
            _isRotating = true;
            _maxAngle = rotateSignedAngle;
            _clockwise = _maxAngle < 0 ? -1 : 1;
            _currentAngle = 0f;
        }

        public void Tick(float deltaTime)
        {
            // Cleared first so that an idle tick reports zero and the next TransformStep does
            // nothing.
            _angle = 0f;
            if (!_isRotating) return;
            
            // For example, speed 100 and dt 0.02 give a 2 degree step, negated when the target
            // angle is negative.
            _angle = deltaTime * _rotateSpeed * _clockwise;
            _currentAngle += Mathf.Abs(_angle);
            // The progress is not clamped: for a 45 degree target, the 23rd tick reaches 46 and
            // finishes, so the total turn exceeds the target by up to one step.
            if (_currentAngle >= Mathf.Abs(_maxAngle))
            {
                _isRotating = false;
                _isFinish = true;
            }
        }

        public bool IsRotating() => _isRotating;

        public bool IsFinish() => _isFinish;
        
        public float GetAngle() => _angle;

        /// <summary>
        /// Applies only the angle from the latest tick, so call it once after each Tick; the tick
        /// that reaches the target still turns, and a tick that did not turn leaves the angle zero.
        /// </summary>
        public void TransformStep(Transform transform, Vector3 axis)
        {
            if (GetAngle() == 0f) return;
            transform.Rotate(axis, GetAngle());
        }

        public void TransformStep(Transform transform)
        {
            TransformStep(transform, Vector3.up);
        }
    }
}
