/*
 * Declares a singleton component whose one-time awake step only calls the base implementation,
 * adding no behavior of its own.
 */
using YusamCommon;

namespace Game
{
    public class GameDebugLevel1 : YuCoSingleton<GameDebugLevel1>
    {
        #region ==================== Variables ====================

        #endregion

        #region ==================== Methods ====================

        // ======= Protected ======= //

        protected override void AwakeOnce()
        {
            base.AwakeOnce();
        }

        #endregion
    }
}
