// Replacement of the Atomic.Contexts scene components: only what the game calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Atomic.Contexts
{
    /// <summary>
    /// Context on a GameObject. Awake installs the SceneContextInstaller components of that
    /// GameObject in component order; the SceneContextRunner beside it drives the rest.
    /// </summary>
    public class SceneContext : MonoBehaviour, IContext
    {
        private readonly Dictionary<int, object> _values = new Dictionary<int, object>();
        private readonly List<IContextController> _controllers = new List<IContextController>();
        private Action _init;
        private Action _dispose;
        private Action<float> _update;
        private Action<float> _lateUpdate;

        #region Values

        public T GetValue<T>(int key) => (T)_values[key];

        public object GetValue(int key) => _values[key];

        public bool TryGetValue<T>(int key, out T value)
        {
            bool found = _values.TryGetValue(key, out object stored);
            value = found ? (T)stored : default;
            return found;
        }

        public bool AddValue<T>(int key, T value) => _values.TryAdd(key, value);

        public void SetValue<T>(int key, T value) => _values[key] = value;

        public bool HasValue(int key) => _values.ContainsKey(key);

        public bool DelValue(int key) => _values.Remove(key);

        #endregion

        #region Lifecycle

        public void WhenInit(Action action) => _init += action;

        public void WhenUpdate(Action<float> action) => _update += action;

        public void WhenLateUpdate(Action<float> action) => _lateUpdate += action;

        public void WhenDispose(Action action) => _dispose += action;

        public void AddController(IContextController controller) => _controllers.Add(controller);

        protected virtual void Awake()
        {
            foreach (MonoBehaviour component in GetComponents<MonoBehaviour>())
            {
                if (component is ISceneContextInstaller installer)
                    installer.Install(this);
            }
        }

        /// <summary>
        /// WhenInit callbacks in registration order, then the controllers.
        /// </summary>
        internal void Init()
        {
            _init?.Invoke();
            foreach (IContextController controller in _controllers)
                controller.InitAny(this);
        }

        internal void OnUpdate(float deltaTime)
        {
            _update?.Invoke(deltaTime);
            foreach (IContextController controller in _controllers)
                controller.UpdateAny(this, deltaTime);
        }

        internal void OnLateUpdate(float deltaTime)
        {
            _lateUpdate?.Invoke(deltaTime);
            foreach (IContextController controller in _controllers)
                controller.LateUpdateAny(this, deltaTime);
        }

        internal void Dispose() => _dispose?.Invoke();

        #endregion
    }

    /// <summary>
    /// Context with one global instance per type, set at its Awake before it installs.
    /// </summary>
    public abstract class SingletonSceneContext<T> : SceneContext where T : SingletonSceneContext<T>
    {
        public static T Instance { get; private set; }

        protected override void Awake()
        {
            Instance = (T)this;
            base.Awake();
        }
    }

    internal interface ISceneContextInstaller
    {
        void Install(IContext context);
    }

    /// <summary>
    /// Component that installs into the context on its GameObject at that context's Awake.
    /// </summary>
    public abstract class SceneContextInstaller<T> : MonoBehaviour, ISceneContextInstaller
    {
        void ISceneContextInstaller.Install(IContext context) => Install((T)context);

        protected abstract void Install(T context);
    }

    /// <summary>
    /// Drives the SceneContext on its GameObject: Init at Start (after every Awake, so after all
    /// contexts and scene entities installed, and after the entities' Init at their order -1000),
    /// then Update and LateUpdate each frame with the frame delta, and Dispose at destroy.
    /// </summary>
    public class SceneContextRunner : MonoBehaviour
    {
        private SceneContext _context;

        protected void Awake() => _context = GetComponent<SceneContext>();

        protected void Start() => _context.Init();

        protected void Update() => _context.OnUpdate(Time.deltaTime);

        protected void LateUpdate() => _context.OnLateUpdate(Time.deltaTime);

        protected void OnDestroy() => _context.Dispose();
    }
}
