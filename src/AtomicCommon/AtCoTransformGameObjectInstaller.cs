/*
 * Registers the assigned transform and its GameObject on the entity; the transform must be set in
 * the inspector before Install.
 */
using System;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoTransformGameObjectInstaller : Atomic.Entities.IEntityInstaller
    {
        [SerializeField] private Transform transform;

        public void Install(Atomic.Entities.IEntity entity)
        {
            AtCoEntityAPI.AddGameObject(entity, transform.gameObject);
            AtCoEntityAPI.AddTransform(entity, transform);
        }
    }
}
