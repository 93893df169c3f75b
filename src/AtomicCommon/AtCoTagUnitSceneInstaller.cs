/*
 * Marks the entity with the unit tag during scene installation.
 */
using System;
using Atomic.Entities;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoTagUnitSceneInstaller : SceneEntityInstaller
    {
        public override void Install(IEntity entity)
        {
            AtCoEntityAPI.AddUnitTag(entity);
        }
    }
}
