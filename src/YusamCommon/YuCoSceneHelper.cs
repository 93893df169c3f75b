using UnityEngine.SceneManagement;

namespace YusamCommon
{
    public static class YuCoSceneHelper
    {
        /// <summary>
        /// Build index of the active scene.
        /// </summary>
        public static int GetCurrentSceneId()
        {
            return SceneManager.GetActiveScene().buildIndex;
        }
    }
}
