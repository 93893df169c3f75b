// Stand-in of Unity's player loop and Time (not the engine): the frame loop the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Frame clock: a frame lasts 0.02 s unscaled; deltaTime reads the fixed step inside FixedUpdate.</summary>
    public static class Time
    {
        internal const float FrameStep = 0.02f;
        internal static double _time, _fixedTime, _unscaledTime;
        internal static bool _inFixed;
        private static float _timeScale = 1f;

        public static float timeScale
        {
            get => _timeScale;
            set => _timeScale = Mathf.Max(0f, value);
        }

        public static float fixedDeltaTime { get; set; } = FrameStep;

        /// <summary>
        /// Outside FixedUpdate this is the fixed 0.02 s frame times timeScale, so it is 0.01 at
        /// timeScale 0.5. Unity instead measures how long the last frame actually took.
        /// </summary>
        public static float deltaTime => _inFixed ? fixedDeltaTime : FrameStep * _timeScale;

        /// <summary>
        /// Every frame in this stub lasts exactly 0.02 s, so this is a constant. In Unity it is the
        /// real duration of the last frame.
        /// </summary>
        public static float unscaledDeltaTime => FrameStep;

        public static float time => (float)(_inFixed ? _fixedTime : _time);

        public static float unscaledTime => (float)_unscaledTime;

        /// <summary>
        /// This stub advances realtimeSinceStartup only when a frame is stepped, by 0.02 s each
        /// time, so it always equals unscaledTime. Unity reads the wall clock, which keeps counting
        /// between frames.
        /// </summary>
        public static float realtimeSinceStartup => (float)_unscaledTime;

        public static int frameCount { get; internal set; }

        internal static void Reset()
        {
            _time = _fixedTime = _unscaledTime = 0;
            _inFixed = false;
            _timeScale = 1f;
            fixedDeltaTime = FrameStep;
            frameCount = 0;
        }
    }

    /// <summary>The stand-in's runtime: object registry, message dispatch, frame loop, destroys, coroutines.</summary>
    internal static class Engine
    {
        internal static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly List<Behaviour> _behaviours = new List<Behaviour>();
        private static readonly List<(Object obj, double due)> _destroys = new List<(Object, double)>();
        private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> _messages = new Dictionary<(Type, string, int), MethodInfo>();
        private static readonly Dictionary<Type, int> _orders = new Dictionary<Type, int>();
        private static int _defer;

        internal static Scene NewObjectScene() => SceneManager._active;

        internal static void Register(GameObject go) => _objects.Add(go);

        #region Messages

        /// <summary>The most derived method `name` taking argc arguments, private or public.</summary>
        internal static MethodInfo FindMessage(Type type, string name, int argc)
        {
            if (_messages.TryGetValue((type, name, argc), out MethodInfo m))
                return m;
            for (Type t = type; m == null && t != null && t != typeof(Object); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc && !x.IsGenericMethod);
            return _messages[(type, name, argc)] = m;
        }

        /// <summary>Calls message `name` on target if it has it; exceptions are logged, as Unity does.</summary>
        internal static void Send(object target, string name, params object[] args)
        {
            MethodInfo m = FindMessage(target.GetType(), name, args.Length);
            if (m == null)
                return;
            try
            {
                object r = m.Invoke(target, args);
                if (r is IEnumerator e && target is MonoBehaviour mb)
                    StartCoroutine(mb, e);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        private static int Order(Behaviour b)
        {
            Type t = b.GetType();
            if (!_orders.TryGetValue(t, out int o))
                _orders[t] = o = t.GetCustomAttribute<DefaultExecutionOrder>(true)?.order ?? 0;
            return o;
        }

        private static int Compare(Behaviour a, Behaviour b)
        {
            int c = Order(a).CompareTo(Order(b));
            return c != 0 ? c : a._id.CompareTo(b._id);
        }

        #endregion

        #region Activation

        /// <summary>Objects built inside are woken together afterwards, by execution order (as a scene load).</summary>
        internal static void Build(Action build)
        {
            _defer++;
            try
            {
                build();
            }
            finally
            {
                _defer--;
            }

            if (_defer == 0)
                Wake(_objects.ToArray().SelectMany(g => g._components.OfType<Behaviour>()));
        }

        internal static void Refresh(GameObject go)
        {
            if (_defer == 0)
                Wake(go.InChildren<Behaviour>(true));
        }

        internal static void Refresh(Behaviour b)
        {
            if (_defer == 0)
                Wake(new[] { b });
        }

        private static void Wake(IEnumerable<Behaviour> behaviours)
        {
            List<Behaviour> list = behaviours.ToList();
            list.Sort(Compare);
            foreach (Behaviour b in list)
            {
                if (b._destroyed)
                    continue;
                GameObject go = b._gameObject;
                bool active = go.activeInHierarchy && !go.IsAsset;
                if (active && !b._awoken)
                {
                    b._awoken = true;
                    int i = _behaviours.BinarySearch(b, Comparer<Behaviour>.Create(Compare));
                    _behaviours.Insert(~i, b);
                    Send(b, "Awake");
                    if (b._destroyed)
                        continue;
                    active = go.activeInHierarchy;
                }

                bool want = active && b._awoken && b._enabled;
                if (want != b._enabledState)
                {
                    b._enabledState = want;
                    Send(b, want ? "OnEnable" : "OnDisable");
                }
            }
        }

        #endregion

        #region Find

        /// <summary>Live scene objects (not prefabs) of the type: GameObjects or components, in creation order.</summary>
        internal static IEnumerable<Object> Find(Type type, bool includeInactive)
        {
            foreach (GameObject go in _objects.ToArray())
            {
                if (go._destroyed || go.IsAsset || !includeInactive && !go.activeInHierarchy)
                    continue;
                if (type.IsInstanceOfType(go))
                    yield return go;
                foreach (Component c in go._components.ToArray())
                    if (type.IsInstanceOfType(c))
                        yield return c;
            }
        }

        internal static IEnumerable<T> Live<T>()
        {
            return Find(typeof(T), false).OfType<T>();
        }

        #endregion

        #region Destroy

        internal static void QueueDestroy(Object obj, float t)
        {
            if (!obj._destroyQueued || t <= 0f)
                _destroys.Add((obj, Time._time + t));
            obj._destroyQueued = true;
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj._destroyed)
                return;
            switch (obj)
            {
                case GameObject go:
                    List<GameObject> all = go.InChildren<Transform>(true).Select(t => t.gameObject).ToList();
                    List<Behaviour> bs = all.SelectMany(g => g._components.OfType<Behaviour>()).ToList();
                    foreach (Behaviour b in bs.Where(b => b._enabledState))
                    {
                        b._enabledState = false;
                        Send(b, "OnDisable");
                    }

                    foreach (Behaviour b in bs.Where(b => b._awoken))
                        Send(b, "OnDestroy");
                    go.transform._parent?._children.Remove(go.transform);
                    foreach (GameObject g in all)
                    {
                        g._destroyed = true;
                        _objects.Remove(g);
                        foreach (Component c in g._components)
                            Forget(c);
                    }

                    break;
                // Destroying a Transform does nothing here and logs nothing, while Unity reports
                // an error that a Transform component cannot be destroyed.
                case Transform _:
                    break;
                case Component c:
                    if (c is Behaviour b1)
                    {
                        if (b1._enabledState)
                        {
                            b1._enabledState = false;
                            Send(b1, "OnDisable");
                        }

                        if (b1._awoken)
                            Send(b1, "OnDestroy");
                    }

                    c._gameObject._components.Remove(c);
                    Forget(c);
                    break;
                default:
                    obj._destroyed = true;
                    break;
            }
        }

        private static void Forget(Component c)
        {
            c._destroyed = true;
            if (c is Behaviour b)
                _behaviours.Remove(b);
        }

        #endregion

        #region Coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { _owner = owner, _frame = Time.frameCount };
            c._stack.Push(routine);
            if (!Advance(c))
                _coroutines.Add(c);
            return c;
        }

        /// <summary>Runs the routine to its next wait; true when it has finished.</summary>
        private static bool Advance(Coroutine c)
        {
            while (c._stack.Count > 0)
            {
                IEnumerator e = c._stack.Peek();
                bool more;
                try
                {
                    more = e.MoveNext();
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                    return true;
                }

                if (!more)
                {
                    c._stack.Pop();
                    continue;
                }

                if (e.Current is IEnumerator nested)
                {
                    c._stack.Push(nested);
                    continue;
                }

                // This stub understands only WaitForSeconds and nested enumerators. Any other
                // yielded value, a Coroutine or WaitForEndOfFrame included, resumes on the next
                // frame after Update. Unity instead waits for the yielded coroutine to finish, or
                // for the end of the frame.
                if (e.Current is WaitForSeconds w)
                    c._wakeTime = Time._time + w._seconds;
                return false;
            }

            return true;
        }

        private static void StepCoroutines()
        {
            foreach (Coroutine c in _coroutines.ToArray())
            {
                if (!c._owner || !c._owner.gameObject.activeInHierarchy)
                    _coroutines.Remove(c);
                else if (c._frame != Time.frameCount && Time._time >= c._wakeTime && Advance(c))
                    _coroutines.Remove(c);
            }
        }

        #endregion

        #region Frame

        private static void Each(string message)
        {
            foreach (Behaviour b in _behaviours.ToArray())
                if (b._started && b._enabledState && !b._destroyed)
                    Send(b, message);
        }

        private static void RunStarts()
        {
            foreach (Behaviour b in _behaviours.ToArray())
                if (!b._started && b._enabledState && !b._destroyed)
                {
                    b._started = true;
                    Send(b, "Start");
                }
        }

        /// <summary>One frame: starts, fixed steps with physics, Update, coroutines, animators, LateUpdate, end of frame.</summary>
        internal static void Step()
        {
            SceneManager.LoadPending();
            Time._unscaledTime += Time.FrameStep;
            Time._time += Time.FrameStep * Time.timeScale;
            Input.BeginFrame();
            RunStarts();
            while (Time._fixedTime + Time.fixedDeltaTime <= Time._time + 1e-6)
            {
                Time._fixedTime += Time.fixedDeltaTime;
                Time._inFixed = true;
                try
                {
                    Each("FixedUpdate");
                    Physics.Simulate(Time.fixedDeltaTime);
                }
                finally
                {
                    Time._inFixed = false;
                }

                RunStarts();
            }

            Each("Update");
            StepCoroutines();
            Animator.StepAll(Time.deltaTime);
            Each("LateUpdate");
            foreach ((Object obj, double due) d in _destroys.ToArray())
                if (d.due <= Time._time + 1e-6)
                {
                    _destroys.Remove(d);
                    DestroyNow(d.obj);
                }

            Input.EndFrame();
            Time.frameCount++;

            SceneManager.LoadPending();
        }

        /// <summary>Destroys everything at once and clears the runtime's state.</summary>
        internal static void Reset()
        {
            foreach (GameObject go in _objects.ToArray())
                if (go.transform._parent is null)
                    DestroyNow(go);
            _objects.Clear();
            _behaviours.Clear();
            _destroys.Clear();
            _coroutines.Clear();
            _defer = 0;
        }

        #endregion
    }
}
