/*
 * Character movement driven by requests each frame and applied through a supplied move action each
 * physics step. OnUpdate reads grounding, consumes move and jump requests and works out the
 * horizontal direction and vertical speed. OnFixedUpdate turns those into a displacement and
 * passes it to the move action. Init must run first, since it caches the grounded, gravity and
 * jump height values from the entity.
 */
using Atomic.Entities;
using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    public class AtCoCharacterControllerBehaviour : IEntityInit, IEntityUpdate, IEntityFixedUpdate
    {
        private readonly IValue<bool>          _externalIsGrounded;
        private readonly IAction<Vector3> _velocityAction;
        
        private Vector3 _airVelocity;
        private Vector3 _airDirection;
        Vector3 _horizontalDirection;

        IReactiveVariable<bool> _isGrounded;
        IValue<float>           _jumpHeight;
        IReactiveVariable<float> _gravity;
        
        public AtCoCharacterControllerBehaviour(IValue<bool> externalIsGrounded, IAction<Vector3> velocityAction)
        {
            _externalIsGrounded  = externalIsGrounded;
            _velocityAction = velocityAction;
        }

        public void Init(in IEntity entity)
        {
            _isGrounded = entity.GetIsGrounded();
            _gravity = entity.GetGravity();
            _jumpHeight = entity.GetJumpHeightComputed();
        }

        public void OnUpdate(in IEntity entity, in float deltaTime)
        {
            _isGrounded.Value = _externalIsGrounded.Value;
            
            // With no move request, or a failing move condition, the input direction this frame is
            // zero.
            if (entity.GetMoveRequest().Consume(out Vector3 direction))
            {
                direction = direction.normalized;
                
                if (!entity.GetMoveCondition().Invoke())
                {
                    direction = Vector3.zero;
                }
            }
            else
            {
                direction = Vector3.zero;
            }

            if (_isGrounded.Value)
            {
                if (entity.GetJumpRequest().Consume())
                {
                    // Jump speed from v = √(2·h·|g|), which needs negative gravity; e.g. h 2, g
                    // −9.81 gives √39.24 ≈ 6.26.
                    _airVelocity.y = Mathf.Sqrt(_jumpHeight.Value * -2f * _gravity.Value);
                    _airDirection  = direction;
                }
                else if (_airVelocity.y < 0)
                {
                    // A small downward speed while grounded keeps the controller pressed to the
                    // ground instead of letting gravity build up.
                    _airVelocity.y = -2f;
                }
            }
            
            _horizontalDirection = direction;
            
            if (!_isGrounded.Value)
            {
                // Gravity builds up using the frame delta, while the displacement is applied per
                // fixed step.
                _airVelocity.y += _gravity.Value * deltaTime;
                
                // In the air, no input keeps the last direction, so the character carries on; new
                // input replaces it.
                if (direction == Vector3.zero)
                {
                    _horizontalDirection = _airDirection;
                }
                else
                {
                    _airDirection = direction;
                }
            }
            
            bool isMoving = _horizontalDirection != Vector3.zero;
            entity.GetIsMoving().Value = isMoving;
            entity.GetRotateRequest().Invoke(_horizontalDirection);
        }

        public void OnFixedUpdate(in IEntity entity, in float deltaTime)
        {
            // Displacement for this step, e.g. direction (1,0,0), speed 5, air y −2 and dt 0.02
            // give (0.1, −0.04, 0).
            _velocityAction.Invoke(((_horizontalDirection * entity.GetMoveSpeedComputed().Value) + _airVelocity) * deltaTime);
        }
    }
}
