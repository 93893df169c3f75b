using System;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    /// <summary>
    /// Scene wrapper that adds the TakeDamageEvent the health installer raises, then forwards
    /// installation to the serialized health installer.
    /// </summary>
    [Serializable]
    public class AtCoHealthSceneInstaller : SceneEntityInstaller
    {
        [SerializeField] private AtCoHealthInstaller _healthInstaller;

        public override void Install(IEntity entity)
        {
            entity.AddTakeDamageEvent(new Atomic.Elements.BaseEvent<YuCoDamageStruct>());
            _healthInstaller.Install(entity);
        }
    }
}
