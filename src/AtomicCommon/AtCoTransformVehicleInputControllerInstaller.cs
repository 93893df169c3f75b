/*
 * Drives an entity like a vehicle from player input on each fixed update. The sideways input axis
 * turns it around its own up axis, and the forward axis moves it along its own forward, using the
 * entity's computed move and rotate speeds. The contexts and transform are fetched once at
 * Install, so the entity's transform must already be registered; the two speeds are read on every
 * update.
 */
using System;
using Atomic.Contexts;
using Atomic.Elements;
using UnityEngine;
using Atomic.Entities;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoTransformVehicleInputControllerInstaller : IEntityInstaller
    {
        private IAtCoGameContext _gameContext;
        private IAtCoInputContext _inputContext;
        private Transform _transform;

        /// <summary>
        /// Checked on every fixed update; false skips all movement and turning.
        /// </summary>
        public ReactiveVariable<bool> _isEnabled = new ReactiveVariable<bool>(true);
        
        public void Install(IEntity entity)
        {
            _gameContext = SingletonSceneContext<AtCoGameContext>.Instance;
            _inputContext = AtCoGameContextAPI.GetInputContext(_gameContext);
            _transform = AtCoEntityAPI.GetTransform(entity);

            entity.WhenFixedUpdate(dt =>
            {
                if (!_isEnabled.Value)
                {
                    return;
                }

                var direction = AtCoInputContextAPI.GetInputActiveDevice(_inputContext).Value == AtCoInputContextDeviceEnum.KeyboardMouse
                    ? AtCoInputContextAPI.GetInputKeyboardLeftDirection(_inputContext).Value
                    : AtCoInputContextAPI.GetInputGamePadLeftStickDirection(_inputContext).Value;
                var inputDirection = new Vector3(direction.x, 0, direction.y);
                
                var rotationDirection = inputDirection.x;
                inputDirection.x = 0; // Here we cant move from left to right
                var currentMoveSpeed = AtCoEntityAPI.GetMoveSpeedComputed(entity).Value;
                var currentRotateSpeed = AtCoEntityAPI.GetRotateSpeedComputed(entity).Value;

                // Backing up inverts the turn and halves the speed: input (1, -1) at move speed 4
                // turns the other way and reverses at 2 units per second.
                if (inputDirection.z < 0)
                {
                    rotationDirection *= -1;
                    currentMoveSpeed = currentMoveSpeed * 0.5f;
                }
                
                _transform.Translate(inputDirection * (currentMoveSpeed * dt));
                _transform.Rotate(Vector3.up, rotationDirection * (currentRotateSpeed * dt));
            });
        }
    }
}
