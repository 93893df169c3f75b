/*
 * Offers debug cheat handlers that reach into the singleton game context: toggling the player
 * character's god flag, forcing the game state to complete or fail, and triggering every tagged
 * pickup at once. Each handler looks the context up again on every call and logs what it did.
 */
using AtomicCommon;
using Atomic.Contexts;
using Atomic.Entities;
using YusamCommon;
using UnityEngine;

namespace Game
{
    public class GameCheatsImpl : YuCoMonoBehaviour
    {
        #region ==================== Variables ====================

        #endregion

        #region ==================== Methods ====================

        // ======= Public ======= //

        public void OnGod(bool value)
        {
            var playerContext = AtCoGameContextAPI.GetPlayerContext(SingletonSceneContext<AtCoGameContext>.Instance);
            var character = AtCoPlayerContextAPI.GetCharacter(playerContext);
            // Uses whichever character the reactive value holds at call time.
            var healthIsGod = AtCoEntityAPI.GetHealthIsGod(character.Value);
            healthIsGod.Value = value;
            Debug.Log($"OnGod {value}");
        }

        public void OnComplete()
        {
            var gameState = AtCoGameContextAPI.GetGameState(SingletonSceneContext<AtCoGameContext>.Instance);
            gameState.Value = AtCoGameState.GameComplete;
            Debug.Log("OnComplete");
        }

        public void OnFail()
        {
            var gameState = AtCoGameContextAPI.GetGameState(SingletonSceneContext<AtCoGameContext>.Instance);
            gameState.Value = AtCoGameState.GameFail;
            Debug.Log("OnFail");
        }

        public void OnPickup()
        {
            // Only active objects tagged Pickupable are found, and each must also carry an entity
            // with both the pickupable tag and the pickupable action before that action fires;
            // tagged objects lacking either are skipped.
            foreach (GameObject item in GameObject.FindGameObjectsWithTag("Pickupable"))
            {
                if (EntityExtensions.TryGetEntity(item, out IEntity pickupableEntity))
                {
                    if (GameEntityAPI.HasGamePickupableTag(pickupableEntity) &&
                        GameEntityAPI.HasGamePickupableAction(pickupableEntity))
                    {
                        GameEntityAPI.GetGamePickupableAction(pickupableEntity).Invoke();
                    }
                }
            }

            Debug.Log("OnPickup");
        }

        #endregion
    }
}
