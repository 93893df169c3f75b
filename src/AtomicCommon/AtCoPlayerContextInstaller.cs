/*
 * Registers the player's current character with the player context: a reactive value, a request
 * action that stores an entity and then raises the request event, and that event.
 */
using Atomic.Contexts;
using Atomic.Elements;
using Atomic.Entities;

namespace AtomicCommon
{
    public class AtCoPlayerContextInstaller : SceneContextInstaller<IAtCoPlayerContext>
    {
        private readonly ReactiveVariable<IEntity> _character = new ReactiveVariable<IEntity>();
        
        protected override void Install(IAtCoPlayerContext context)
        {
            context.AddCharacter(_character);
            // The event is fetched when the action runs, so registering it after the action works
            // unless the action is invoked during Install.
            context.AddCharacterRequestAction(new BaseAction<IEntity>(entity =>
            {
                _character.Value = entity;
                context.GetCharacterRequestEvent().Invoke(entity);
            }));
            context.AddCharacterRequestEvent(new BaseEvent<IEntity>());
        }
    }
}
