/*
 * Links a serialized "character requested" flag to the scene's player context. Setting the flag
 * true, or having it true when the entity inits, asks the context to make this entity the player's
 * character and clears the flag on the entity it replaces.
 */
using Atomic.Elements;
using Atomic.Entities;
using Atomic.Contexts;
using UnityEngine;

namespace AtomicCommon
{
    public class AtCoCharacterRequestSceneInstaller : SceneEntityInstaller
    {
        private IAtCoGameContext _gameContext;
        
        [SerializeField] private ReactiveVariable<bool> playerContextCharacterRequested = new (false);
        
        public override void Install(IEntity entity)
        {
            _gameContext = SingletonSceneContext<AtCoGameContext>.Instance;
            
            entity.AddPlayerContextCharacterRequested(playerContextCharacterRequested);
            playerContextCharacterRequested.Subscribe((value) =>
            {
                SetPlayerContextCharacterRequested(entity, value);
            });

            entity.WhenInit(() =>
            {
                SetPlayerContextCharacterRequested(entity, playerContextCharacterRequested.Value);
            });
        }

        private void SetPlayerContextCharacterRequested(IEntity entity, bool value)
        {
            // Nothing happens when the context has no character slot or the flag is false.
            if (!_gameContext.GetPlayerContext().HasCharacter()) return;
            if (value == false) return;
            
            IEntity tmpCurrentEntity = _gameContext.GetPlayerContext().GetCharacter().Value;
            
            if (tmpCurrentEntity != null && !Equals(entity, tmpCurrentEntity))
            {
                // Clearing the old character's flag fires its own subscription with false, which
                // returns at once, so the calls do not loop.
                if (tmpCurrentEntity.HasPlayerContextCharacterRequested())
                    tmpCurrentEntity.GetPlayerContextCharacterRequested().Value = false;
            }
            
            _gameContext.GetPlayerContext().GetCharacterRequestAction().Invoke(entity);
        }

        private void CharacterRequestAction()
        {
            playerContextCharacterRequested.Value = true;
        }
    }
}
