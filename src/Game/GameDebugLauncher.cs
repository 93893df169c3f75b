using UnityEngine.SceneManagement;
using YusamCommon;

namespace Game
{
    /// <summary>
    /// Singleton debug hook; loads a scene by name, e.g. for a chapter button.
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
            SceneManager.LoadScene(sceneName);
        }

        #endregion
    }
}
