/*
 * Inspector-configured installer that adds an effect-area behaviour to the entity, pairing the
 * serialized trigger dispatcher with the serialized effect aspect asset.
 */
using System;
using Atomic.Entities;
using Atomic.Extensions;
using UnityEngine;
using SolbetorCommon;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoEffectAreaInstaller : IEntityInstaller
    {
        [SerializeField] private YuCoTriggerDispatcher _trigger;
        [SerializeField] private ScriptableEntityAspect _effect;

        public void Install(IEntity entity)
        {
            entity.AddBehaviour(new AtCoEffectAreaBehaviour(_effect, _trigger));
        }
    }
}
