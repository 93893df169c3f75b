/*
 * Builds and drives an orbit camera on this GameObject. Install registers the camera, its
 * transform and this installer's reactive fields and events in the context, then hooks init,
 * update and late update. DoInit clamps the defaults and seeds the targets. Each late update fires
 * CameraLateUpdate first, then, while a follow point is set, turns mouse input into yaw and pitch
 * and scroll into a target distance. It then smooths the follow position and lets
 * cameraObstruction adjust the current distance before placing the camera.
 */
using System;
using Atomic.Contexts;
using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    [RequireComponent(typeof(Camera), typeof(AtCoCameraContext))]
    public class AtCoCameraContextInstaller : SceneContextInstaller<IAtCoCameraContext>
    {
        /// <summary>
        /// Distance actually used for placement: DoInit seeds it, and HandleObstructions receives
        /// it each frame.
        /// </summary>
        [SerializeField] private ReactiveVariable<float> cameraCurrentDistance = new();
        [SerializeField] private ReactiveVariable<float> cameraInputMouseScrollWheelAxis = new();
        [SerializeField] private ReactiveVariable<Vector2> cameraInputDirectionMouseAxisRaw = new();
        [SerializeField] private AtCoCameraFraming cameraFraming;
        [SerializeField] private AtCoCameraDistance cameraDistance;
        [SerializeField] private AtCoCameraRotation cameraRotation;
        [SerializeField] private AtCoCameraObstruction cameraObstruction;

        private readonly ReactiveVariable<Transform> _cameraInputFollowPoint = new ReactiveVariable<Transform>(null);
        private readonly ReactiveVariable<Vector3> _cameraFollowPosition = new ReactiveVariable<Vector3>();
        private readonly ReactiveVariable<Vector3> _cameraPlanarDirection = new ReactiveVariable<Vector3>();
        private readonly BaseEvent<float> _cameraLateUpdate = new BaseEvent<float>();
        private readonly BaseEvent<float> _cameraUpdate = new BaseEvent<float>();
        /// <summary>
        /// These targets persist across frames: input accumulates into them and is clamped each
        /// late update.
        /// </summary>
        private float _targetDistance;
        private float _targetVerticalAngle;

        protected override void Install(IAtCoCameraContext context)
        {
            context.AddCameraTransform(transform);
            context.AddCamera(GetComponent<Camera>());
            context.AddCameraFollowPointFraming(cameraFraming.followPointFraming);
            context.AddCameraFollowPosition(_cameraFollowPosition);
            context.AddCameraPlanarDirection(_cameraPlanarDirection);
            context.AddCameraInputFollowPoint(_cameraInputFollowPoint);
            context.AddCameraInputMouseScrollWheelAxis(cameraInputMouseScrollWheelAxis);
            context.AddCameraInputDirectionMouseAxisRaw(cameraInputDirectionMouseAxisRaw);
            context.AddCameraUpdate(_cameraUpdate);
            context.AddCameraLateUpdate(_cameraLateUpdate);

            // Snaps follow position and planar direction to a newly assigned target so the first
            // late update does not lerp from the origin. Assigning null changes nothing.
            _cameraInputFollowPoint.Subscribe(cameraFollowPoint =>
            {
                if (cameraFollowPoint)
                {
                    _cameraFollowPosition.Value = cameraFollowPoint.position;
                    _cameraPlanarDirection.Value = cameraFollowPoint.forward;
                }
            });

            context.WhenInit(DoInit);
            context.WhenUpdate(DoUpdate);
            context.WhenLateUpdate(DoLateUpdate);
        }

        private void DoInit()
        {
            // Clamping keeps the starting distance and angle inside the ranges used each frame.
            // For example, a defaultDistance of 12 with a max of 10 starts at 10.
            cameraDistance.defaultDistance =
                Mathf.Clamp(cameraDistance.defaultDistance, cameraDistance.minDistance, cameraDistance.maxDistance);

            cameraRotation.defaultVerticalAngle = Mathf.Clamp(cameraRotation.defaultVerticalAngle,
                cameraRotation.minVerticalAngle, cameraRotation.maxVerticalAngle);
            _targetVerticalAngle = cameraRotation.defaultVerticalAngle;

            cameraCurrentDistance.Value = cameraDistance.defaultDistance;
            _targetDistance = cameraCurrentDistance.Value;

            _cameraPlanarDirection.Value = Vector3.forward;
        }

        private void DoUpdate(float dt)
        {
            _cameraUpdate.Invoke(dt);
        }

        private void DoLateUpdate(float dt)
        {
            _cameraLateUpdate.Invoke(dt);
            DoLateUpdateIfCameraInputFollowPoint();
        }

        private void DoLateUpdateIfCameraInputFollowPoint()
        {
            if (!_cameraInputFollowPoint.Value)
            {
                return;
            }

            // Uses Time.deltaTime rather than the dt that DoLateUpdate received.
            var deltaTimeLateUpdate = Time.deltaTime;

            var calculatedInputDirectionMouseAxisRaw = (Vector3) cameraInputDirectionMouseAxisRaw.Value;
            calculatedInputDirectionMouseAxisRaw.z = 0f;

            if (cameraRotation.invertX)
            {
                calculatedInputDirectionMouseAxisRaw.x *= -1f;
            }

            if (cameraRotation.invertY)
            {
                calculatedInputDirectionMouseAxisRaw.y *= -1f;
            }

            // Yaw: Euler of the up axis scaled by x times rotationSpeed degrees. With up (0,1,0),
            // x of 2 and speed 1, this is a 2 degree turn about y.
            var rotationBasedOnPlane =
                Quaternion.Euler(_cameraInputFollowPoint.Value.up *
                                 (calculatedInputDirectionMouseAxisRaw.x * cameraRotation.rotationSpeed));
            _cameraPlanarDirection.Value = rotationBasedOnPlane * _cameraPlanarDirection.Value;

            // up × (d × up) removes d's component along a unit up. For example, d (0,0.5,1) with
            // up (0,1,0) gives (0,0,1), keeping the direction in the follow point's plane when its
            // up tilts.
            _cameraPlanarDirection.Value = Vector3.Cross(_cameraInputFollowPoint.Value.up,
                Vector3.Cross(_cameraPlanarDirection.Value, _cameraInputFollowPoint.Value.up));

            var rollTransformToPlane =
                Quaternion.LookRotation(_cameraPlanarDirection.Value, _cameraInputFollowPoint.Value.up);

            // Mouse y is subtracted, so positive y lowers the angle, and the result is clamped to
            // the vertical range.
            _targetVerticalAngle -= (calculatedInputDirectionMouseAxisRaw.y * cameraRotation.rotationSpeed);
            _targetVerticalAngle =
                Mathf.Clamp(_targetVerticalAngle, cameraRotation.minVerticalAngle, cameraRotation.maxVerticalAngle);

            var verticalRotation = Quaternion.Euler(_targetVerticalAngle, 0, 0);
            // 1 - exp(-sharpness * dt) gives frame-rate-independent smoothing: sharpness 10 at dt
            // 0.016 moves about 14.8% of the way this frame.
            var targetRotation = Quaternion.Slerp(transform.rotation, rollTransformToPlane * verticalRotation,
                1f - Mathf.Exp(-cameraRotation.rotationSharpness * deltaTimeLateUpdate));
            transform.rotation = targetRotation;

            // When DistanceIsObstructed reports true and there is scroll input, the target
            // restarts from the current distance, so scrolling acts on the distance actually
            // shown.
            if (cameraObstruction.DistanceIsObstructed() &&
                Mathf.Abs(cameraInputMouseScrollWheelAxis.Value) > 0.0f)
            {
                _targetDistance = cameraCurrentDistance.Value;
            }

            // For example, target 6, scroll 0.1 and distanceMovementSpeed 5 give 6.5 before the
            // min/max clamp.
            _targetDistance += cameraInputMouseScrollWheelAxis.Value * cameraDistance.distanceMovementSpeed;
            _targetDistance = Mathf.Clamp(_targetDistance, cameraDistance.minDistance, cameraDistance.maxDistance);

            // The default followingSharpness of 10000 makes this factor effectively 1, so the
            // follow position all but snaps to the target.
            _cameraFollowPosition.Value = Vector3.Lerp(_cameraFollowPosition.Value,
                _cameraInputFollowPoint.Value.position,
                1f - Mathf.Exp(-cameraFraming.followingSharpness * deltaTimeLateUpdate));

            // HandleObstructions gets the freshly smoothed follow position and
            // cameraCurrentDistance, which the next step reads to place the camera.
            cameraObstruction.HandleObstructions(transform, _targetDistance, _cameraFollowPosition.Value, cameraDistance,
                cameraCurrentDistance, deltaTimeLateUpdate);

            // Backs off along the new rotation's forward by the current distance, then adds the
            // framing offset along the camera's right and up axes, already rotated this frame.
            var resultPosition = _cameraFollowPosition.Value - (targetRotation * Vector3.forward * (cameraCurrentDistance.Value));
            resultPosition += transform.right * cameraFraming.followPointFraming.Value.x;
            resultPosition += transform.up * cameraFraming.followPointFraming.Value.y;

            transform.position = resultPosition;
        }

        /// <summary>
        /// These getters return the concrete fields, so other components can read or drive them
        /// without going through the context.
        /// </summary>
        public AtCoCameraObstruction GetCameraObstruction() => cameraObstruction;

        public ReactiveVariable<float> GetCameraInputMouseScrollWheelAxis() => cameraInputMouseScrollWheelAxis;

        public ReactiveVariable<Vector2> GetCameraInputDirectionMouseAxisRaw() => cameraInputDirectionMouseAxisRaw;
        
        public ReactiveVariable<Transform> GetCameraInputFollowPoint() => _cameraInputFollowPoint;

        public ReactiveVariable<Vector3> GetCameraFollowPosition() => _cameraFollowPosition;

        public ReactiveVariable<Vector3> GetCameraPlanarDirection() => _cameraPlanarDirection;
    }
}
