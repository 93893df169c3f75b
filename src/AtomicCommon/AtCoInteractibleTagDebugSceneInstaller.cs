/*
 * Makes an entity interactible for debugging. It tags the entity and adds an interactible event,
 * plus an action that logs both names and raises that event. When interactOnTrigger is set, an
 * entity staying in the trigger is made to interact with its own current interact target at most
 * once per entry. Dispose removes the trigger handlers.
 */
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;
using YusamCommon;

namespace AtomicCommon
{
    using static AtCoInteractUseCase;
    using static AtCoEntityAPI;

    public class AtCoInteractibleTagDebugSceneInstaller : SceneEntityInstaller, IEntityDispose
    {
        [SerializeField] YuCoTriggerDispatcher triggerDispatcher     = null!;
        [SerializeField] bool                  interactOnTrigger;
        /// <summary>
        /// Latch that allows one successful interaction per trigger entry; every enter clears it.
        /// </summary>
        bool                                   _interactExecuted;

        public override void Install(IEntity entity)
        {
            triggerDispatcher.OnEnter += TriggerDispatcherOnOnEnter;
            triggerDispatcher.OnStay  += TriggerDispatcherOnOnStay;

            entity.AddInteractibleTag();
            entity.AddInteractibleEvent(new BaseEvent<IEntity>());
            entity.AddInteractibleAction(new BaseAction<IEntity>((other) =>
            {
                Debug.Log(other.Name + " interact " + entity.Name);
                entity.GetInteractibleEvent().Invoke(other);
            }));
        }

        void TriggerDispatcherOnOnEnter(Collider obj)
        {
            _interactExecuted = false;
        }

        void TriggerDispatcherOnOnStay(Collider obj)
        {
            if (!interactOnTrigger) return;
            if (_interactExecuted) return;

            // Interact(in entity) uses the other entity's stored target, which need not be this
            // entity; failures leave the latch open, so each stay retries.
            if (obj.TryGetEntity(out var entity) && entity.HasInteractTarget() && Interact(in entity))
            {
                _interactExecuted = true;
            }
        }

        public void Dispose(in IEntity entity)
        {
            triggerDispatcher.OnStay  -= TriggerDispatcherOnOnStay;
            triggerDispatcher.OnEnter -= TriggerDispatcherOnOnEnter;
        }
    }
}
