using YusamCommon;

namespace SolbetorCommon
{
    /// <summary>
    /// Singleton whose object is kept across scene loads.
    /// </summary>
    public abstract class YuCoSingletonDontDestroyOnLoad<T> : YuCoSingleton<T> where T : YuCoSingleton<T>
    {
        protected override void AwakeOnce()
        {
            base.AwakeOnce();
            DontDestroyOnLoad(gameObject);
        }
    }
}
