/*
 * Registers gravity and a grounded flag on the entity. The serialized gravity variable is the one
 * registered, while the grounded flag is a new variable separate from the isGrounded field.
 */
using System;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoGroundInstaller : IEntityInstaller
    {
        [SerializeField]
        public ReactiveVariable<float> gravity = new ReactiveVariable<float>(-9.81f);
        [SerializeField]
        public ReactiveVariable<bool> isGrounded = new ReactiveVariable<bool>();

        public void Install(IEntity entity)
        {
            AtCoEntityAPI.AddIsGrounded(entity, new ReactiveVariable<bool>());
            AtCoEntityAPI.AddGravity(entity, gravity);   
        }

        /// <summary>
        /// Raycasts straight down from the transform's position, limited to the given distance.
        /// </summary>
        public bool CheckIfGrounded(Transform transform, float groundCheckDistance)
        {
            return Physics.Raycast(transform.position, Vector3.down, groundCheckDistance);
        }
    }
}
