/*
 * Makes an entity an interactable effect pickup: its interact action creates a fresh effect from
 * the asset, applies it to the interacting entity through the effect use case, then raises the
 * pickup's interact event with that entity.
 */
using System;
using Atomic.Elements;
using Atomic.Entities;
using Atomic.Extensions;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public sealed class AtCoEffectPickUpInstaller : IEntityInstaller
    {
        [SerializeField] private AtCoEffectSo _effect;


        public void Install(IEntity entity)
        {
            AtCoEntityAPI.AddInteractibleTag(entity);
            AtCoEntityAPI.AddInteractibleEvent(entity, new BaseEvent<IEntity>());
            AtCoEntityAPI.AddInteractibleAction(entity,
                new BaseAction<IEntity>((IEntity other) =>
                {
                    AtCoEffect effect = _effect.Create();

                    AtCoEffectUseCase.Apply(in other, in effect);

                    AtCoEntityAPI.GetInteractibleEvent(entity).Invoke(other);
                }));
        }
    }
}
