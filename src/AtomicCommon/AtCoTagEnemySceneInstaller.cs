/*
 * Marks the entity with the enemy tag when it is installed from the scene.
 */
using System;
using Atomic.Elements;
using UnityEngine;
using Atomic.Entities;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoTagEnemySceneInstaller : SceneEntityInstaller
    {
        public override void Install(IEntity entity)
        {
            AtCoEntityAPI.AddEnemyTag(entity);
        }
    }
}
