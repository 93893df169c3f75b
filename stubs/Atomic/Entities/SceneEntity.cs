// Replacement of the Atomic.Entities scene entity and its installer component: only what the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Atomic.Entities
{
    /// <summary>
    /// Entity on a GameObject. Awake installs the SceneEntityInstaller components in component
    /// order. Start runs Init once (WhenInit callbacks in registration order, then the behaviours)
    /// and Enable. Later activations and deactivations run Enable and Disable; frames reach the
    /// behaviours, then the callbacks, only while enabled; OnDestroy runs Dispose. At order -1000 entities install after
    /// the contexts (negative orders below it) and init before the context runners (0) init.
    /// </summary>
    [DefaultExecutionOrder(-1000)]
    public class SceneEntity : MonoBehaviour, IEntity
    {
        // Each slot is a box, so a reference into it stays a reference into the storage.
        private readonly Dictionary<int, IStrongBox> _values = new Dictionary<int, IStrongBox>();
        private readonly HashSet<int> _tags = new HashSet<int>();
        private readonly List<IEntityBehaviour> _behaviours = new List<IEntityBehaviour>();
        private Action _init;
        private Action _enable;
        private Action _disable;
        private Action _dispose;
        private Action<float> _update;
        private Action<float> _fixedUpdate;
        private Action<float> _lateUpdate;
        private bool _isInitialized;
        private bool _isEnabled;

        public string Name => name;

        /// <summary>
        /// Instantiates prefab under parent; the clone installs during the call.
        /// </summary>
        public static SceneEntity Create(in SceneEntity prefab, in Transform parent) => Instantiate(prefab, parent);

        /// <summary>
        /// True when entity is a SceneEntity or a proxy of one.
        /// </summary>
        public static bool TryCast(IEntity entity, out SceneEntity result)
        {
            result = entity is SceneEntityProxy proxy ? proxy._source : entity as SceneEntity;
            return result != null;
        }

        #region Values and tags

        /// <summary>
        /// A slot stored under another type is boxed anew as T, keeping its value.
        /// </summary>
        public ref T GetValueUnsafe<T>(int key)
        {
            IStrongBox box = _values[key];
            if (box is not StrongBox<T> slot)
                _values[key] = slot = new StrongBox<T>((T)box.Value);
            return ref slot.Value;
        }

        public bool TryGetValueUnsafe<T>(int key, out T value)
        {
            bool found = _values.TryGetValue(key, out IStrongBox box);
            value = found ? (T)box.Value : default;
            return found;
        }

        public bool AddValue<T>(int key, in T value) => _values.TryAdd(key, new StrongBox<T>(value));

        public void SetValue<T>(int key, in T value) => _values[key] = new StrongBox<T>(value);

        public bool HasValue(int key) => _values.ContainsKey(key);

        public bool DelValue(int key) => _values.Remove(key);

        public bool HasTag(in int key) => _tags.Contains(key);

        public bool AddTag(in int key) => _tags.Add(key);

        public bool DelTag(in int key) => _tags.Remove(key);

        #endregion

        #region Lifecycle

        public void WhenInit(Action action) => _init += action;

        public void WhenEnable(Action action) => _enable += action;

        public void WhenDisable(Action action) => _disable += action;

        public void WhenUpdate(Action<float> action) => _update += action;

        public void WhenFixedUpdate(Action<float> action) => _fixedUpdate += action;

        public void WhenLateUpdate(Action<float> action) => _lateUpdate += action;

        public void WhenDispose(Action action) => _dispose += action;

        public void AddBehaviour(in IEntityBehaviour behaviour) => _behaviours.Add(behaviour);

        private void Awake()
        {
            foreach (SceneEntityInstaller installer in GetComponents<SceneEntityInstaller>())
            {
                installer.Install(this);
                // An installer implementing behaviour interfaces is driven like a behaviour.
                if (installer is IEntityBehaviour behaviour)
                    AddBehaviour(behaviour);
            }
        }

        private void Start()
        {
            _isInitialized = true;
            _init?.Invoke();
            foreach (IEntityInit behaviour in _behaviours.OfType<IEntityInit>())
                behaviour.Init(this);
            OnEnable();
        }

        private void OnEnable()
        {
            if (!_isInitialized)
                return;
            _isEnabled = true;
            _enable?.Invoke();
            foreach (IEntityEnable behaviour in _behaviours.OfType<IEntityEnable>())
                behaviour.Enable(this);
        }

        private void OnDisable()
        {
            if (!_isEnabled)
                return;
            _isEnabled = false;
            _disable?.Invoke();
            foreach (IEntityDisable behaviour in _behaviours.OfType<IEntityDisable>())
                behaviour.Disable(this);
        }

        private void Update()
        {
            float deltaTime = Time.deltaTime;
            foreach (IEntityUpdate behaviour in _behaviours.OfType<IEntityUpdate>())
                behaviour.OnUpdate(this, deltaTime);
            _update?.Invoke(deltaTime);
        }

        private void FixedUpdate()
        {
            float deltaTime = Time.fixedDeltaTime;
            foreach (IEntityFixedUpdate behaviour in _behaviours.OfType<IEntityFixedUpdate>())
                behaviour.OnFixedUpdate(this, deltaTime);
            _fixedUpdate?.Invoke(deltaTime);
        }

        private void LateUpdate()
        {
            float deltaTime = Time.deltaTime;
            foreach (IEntityLateUpdate behaviour in _behaviours.OfType<IEntityLateUpdate>())
                behaviour.OnLateUpdate(this, deltaTime);
            _lateUpdate?.Invoke(deltaTime);
        }

        private void OnDestroy()
        {
            _dispose?.Invoke();
            foreach (IEntityDispose behaviour in _behaviours.OfType<IEntityDispose>())
                behaviour.Dispose(this);
        }

        #endregion
    }

    /// <summary>
    /// Component that installs into the SceneEntity on its GameObject at that entity's Awake.
    /// </summary>
    public abstract class SceneEntityInstaller : MonoBehaviour, IEntityInstaller
    {
        public abstract void Install(IEntity entity);
    }
}
