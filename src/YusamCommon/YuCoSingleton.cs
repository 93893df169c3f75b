using UnityEngine;

namespace YusamCommon
{
    /// <summary>
    /// One instance per type: the first to wake is kept, later ones destroy their object.
    /// </summary>
    public abstract class YuCoSingleton<T> : YuCoMonoBehaviour where T : YuCoSingleton<T>
    {
        private static T _instance;

        /// <summary>
        /// The live instance; found in the scene, or created on a new object, at first use.
        /// </summary>
        public static T Instance
        {
            get
            {
                if (!_instance)
                {
                    _instance = FindFirstObjectByType<T>();
                }

                if (!_instance)
                {
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }

                return _instance;
            }
        }

        protected virtual void Awake()
        {
            if (_instance && _instance != this)
            {
                Destroy(gameObject);
                return;
            }

            _instance = (T)this;
            AwakeOnce();
        }

        /// <summary>
        /// Runs once, in the Awake of the instance that is kept.
        /// </summary>
        protected virtual void AwakeOnce()
        {
        }
    }
}
