/*
 * Keeps an entity's effect list and the calls to Apply and Discard in step, and raises the apply
 * or discard event with the effect's name.
 */
using Atomic.Elements;
using Atomic.Entities;

namespace AtomicCommon
{
    public static class AtCoEffectUseCase
    {
        public static bool Apply(in IEntity entity, in AtCoEffect effect)
        {
            var effects = entity.GetEffects();

            // The same instance is not applied twice; it returns false without calling Apply.
            if (effects.Contains(effect))
                return false;
            
            effects.Add(effect);
            
            effect.Apply(entity);
            entity.GetEffectApplyEvent().Invoke(effect.Name);
            return true;
        }

        public static bool Discard(in IEntity entity, in AtCoEffect effect)
        {
            // An effect that is not in the list is not discarded and raises no event.
            if (!entity.GetEffects().Remove(effect))
                return false;
            
            effect.Discard(entity);
            entity.GetEffectDiscardEvent().Invoke(effect.Name);
            return true;
        }

        public static bool DiscardAll(in IEntity entity)
        {
            var effects = entity.GetEffects();
            if (effects.Count == 0) return false;

            foreach (var effect in effects)
            {
                effect.Discard(entity);
                entity.GetEffectDiscardEvent().Invoke(effect.Name);
            }
            // The list is cleared once after the loop, so it is not changed while being looped
            // over.
            effects.Clear();
            return true;
        }
    }
}
