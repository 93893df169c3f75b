// Stand-in of Unity's GameObject, Component, Behaviour and MonoBehaviour (not the engine): only what the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>A scene object: a transform, components, active state, layer and tag.</summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        internal Scene _scene;
        internal bool _asset;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            _scene = Engine.NewObjectScene();
            transform = new Transform();
            transform._gameObject = this;
            _components.Add(transform);
            Engine.Register(this);
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public int layer { get; set; }

        /// <summary>
        /// Any string is accepted here, while Unity throws when a tag that is not defined in the
        /// project is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy => _activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public Scene scene => transform.root.gameObject._scene;

        internal bool IsAsset => transform.root.gameObject._asset;

        /// <summary>Activates or deactivates the object (OnEnable/OnDisable of its and its children's components).</summary>
        public void SetActive(bool value)
        {
            if (_activeSelf == value)
                return;
            _activeSelf = value;
            Engine.Refresh(this);
        }

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        #region Components

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes<RequireComponent>(true))
            foreach (Type t in r._types)
                if (!t.IsAbstract && GetComponent(t) is null)
                    AddComponent(t);
            var c = (Component)Activator.CreateInstance(componentType, true);
            c._gameObject = this;
            _components.Add(c);
            if (c is Behaviour b)
                Engine.Refresh(b);
            return c;
        }

        public T GetComponent<T>()
        {
            return _components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return _components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            return _components.OfType<T>().ToArray();
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return InChildren<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return InChildren<T>(includeInactive).ToArray();
        }

        public T GetComponentInParent<T>(bool includeInactive = false)
        {
            for (Transform t = transform; t is not null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy)
                    foreach (T c in t.gameObject._components.OfType<T>())
                        return c;
            return default;
        }

        internal IEnumerable<T> InChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                yield break;
            foreach (T c in _components.OfType<T>())
                yield return c;
            foreach (Transform child in transform._children.ToArray())
            foreach (T c in child.gameObject.InChildren<T>(includeInactive))
                yield return c;
        }

        #endregion

        #region Find

        public static GameObject Find(string name)
        {
            // Matches the whole name only, so a name containing '/' is not read as a hierarchy
            // path, as it is in Unity's Find.
            return Engine.Find(typeof(GameObject), false).Cast<GameObject>().FirstOrDefault(g => g.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array in this stub, unlike Unity, which
            // throws.
            return Engine.Find(typeof(GameObject), false).Cast<GameObject>().Where(g => g.tag == tag).ToArray();
        }

        #endregion
    }

    /// <summary>Anything attached to a GameObject.</summary>
    public class Component : Object
    {
        internal GameObject _gameObject;

        protected Component()
        {
            Cloner.FillSerialized(this);
        }

        public GameObject gameObject => _gameObject;

        public Transform transform => _gameObject.transform;

        public override string name
        {
            get => _gameObject?.name;
            set => _gameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return _gameObject.GetComponents<T>();
        }

        public bool TryGetComponent<T>(out T component)
        {
            return _gameObject.TryGetComponent(out component);
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return _gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return _gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>(bool includeInactive = false)
        {
            return _gameObject.GetComponentInParent<T>(includeInactive);
        }
    }

    /// <summary>A component that can be enabled: gets OnEnable/OnDisable and the frame messages.</summary>
    public class Behaviour : Component
    {
        internal bool _enabled = true;
        internal bool _awoken;
        internal bool _started;
        internal bool _enabledState;

        /// <summary>Enabling drives OnEnable/OnDisable.</summary>
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                Engine.Refresh(this);
            }
        }

        public bool isActiveAndEnabled => _enabledState;
    }

    /// <summary>Base of scripts: messages are found by name, as Unity does.</summary>
    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine: it resumes after each Update (`yield return null`, WaitForSeconds, nested routines).</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

    }

    /// <summary>Handle of a running coroutine.</summary>
    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal double _wakeTime;
        internal int _frame;
    }

    public class YieldInstruction
    {
    }

    /// <summary>Suspends a coroutine for the given scaled seconds.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }
}
