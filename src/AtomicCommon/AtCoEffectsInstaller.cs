/*
 * Adds the effect list and its events when installed, and applies the configured effects when the
 * entity inits.
 */
using System;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoEffectsInstaller : IEntityInstaller
    {
        [SerializeField] private AtCoEffectSo[] effects;
        
        public void Install(IEntity entity)
        {
            entity.AddEffects(new ReactiveList<AtCoEffect>());
            entity.AddEffectApplyEvent(new BaseEvent<string>());
            entity.AddEffectDiscardEvent(new BaseEvent<string>());
            
            entity.WhenInit(() =>
            {
                foreach (var effect in effects)
                {
                    // Create makes a new instance on each call, so the same asset listed twice
                    // applies twice.
                    AtCoEffectUseCase.Apply(entity, effect.Create());
                }
            });
        }
    }
}
