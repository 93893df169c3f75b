using YusamCommon;

namespace Game
{
    /// <summary>
    /// Singleton debug hook; the scene-loading method is a no-op here.
    /// </summary>
    public class GameDebugLauncher : YuCoSingleton<GameDebugLauncher>
    {
        #region ==================== Variables ====================

        #endregion

        #region ==================== Methods ====================

        // ======= Protected ======= //

        protected override void AwakeOnce()
        {
            base.AwakeOnce();
        }

        // ======= Public ======= //

        public void GameDebugSceneLoadingForGameSettings(string sceneName)
        {
        }

        #endregion
    }
}
