/*
 * Marks the entity with the player tag during scene installation.
 */
using System;
using Atomic.Entities;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoTagPlayerSceneInstaller : SceneEntityInstaller
    {
        public override void Install(IEntity entity)
        {
            AtCoEntityAPI.AddPlayerTag(entity);
        }
    }
}
