/*
 * Registers the serialized game HUD canvas with the game context during installation and activates
 * its GameObject only when the context runs its init callbacks.
 */
using Atomic.Contexts;
using Runtime.HUD;
using UnityEngine;
using AtomicCommon;

namespace Game
{
    public class GameContextHudInstaller : SceneContextInstaller<IAtCoGameContext>
    {
        #region ==================== Variables ====================

        [SerializeField] private HUDCanvasBehaviour _gameHud;

        #endregion

        #region ==================== Methods ====================

        protected override void Install(IAtCoGameContext context)
        {
            context.AddGameHud(_gameHud);

            context.WhenInit(() => { _gameHud.gameObject.SetActive(true); });
        }

        #endregion
    }
}
