/*
 * Casts entries stored in the game context back to their concrete types: the HUD, from a given
 * context or the singleton one, and the level installer.
 */
using Atomic.Contexts;
using Runtime.HUD;
using AtomicCommon;

namespace Game
{
    public static class GameContextUseCase
    {
        #region ==================== Variables ====================

        #endregion

        #region ==================== Methods ====================

        public static HUDCanvasBehaviour GameHud(IAtCoGameContext context)
        {
            // The direct cast throws if the stored HUD is of another type.
            return (HUDCanvasBehaviour)context.GetGameHud();
        }

        public static HUDCanvasBehaviour GameHud()
        {
            return (HUDCanvasBehaviour)SingletonSceneContext<AtCoGameContext>.Instance.GetGameHud();
        }

        public static GameContextLevelInstaller GameContextLevelInstaller()
        {
            return (GameContextLevelInstaller)SingletonSceneContext<AtCoGameContext>.Instance.GetGameLevel();
        }

        #endregion
    }
}
