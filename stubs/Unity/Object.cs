// Stand-in of Unity's Object and ScriptableObject (not the engine): only what the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Root of engine objects: destroyed objects compare equal to null and test false.</summary>
    public class Object
    {
        private static int _lastId;
        internal readonly int _id = ++_lastId;
        internal bool _destroyed;
        internal bool _destroyQueued;

        private string _name = "";

        /// <summary>The object's name.</summary>
        public virtual string name
        {
            // Reading the name after Destroy still returns it in this stub, whereas Unity throws
            // MissingReferenceException.
            get => _name;
            set => _name = value;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && !this;
        }

        public override int GetHashCode()
        {
            return _id;
        }

        public static implicit operator bool(Object o)
        {
            return o is not null && !o._destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            if (y is null)
                return !x;
            if (x is null)
                return !y;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        #region Destroy

        /// <summary>Destroys the object at the end of the frame, or after t seconds.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj)
                Engine.QueueDestroy(obj, t);
        }

        /// <summary>Keeps the object's root across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go)
                go.transform.root.gameObject._scene = Scene.DontDestroy;
        }

        #endregion

        #region Instantiate

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, false, null, default);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent, true, null, default);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Cloner.Clone(original, parent, !worldPositionStays, null, default);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloner.Clone(original, null, false, position, rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent)
            where T : Object
        {
            return (T)Cloner.Clone(original, parent, false, position, rotation);
        }

        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original, null, false, null, default);
        }

        #endregion

        #region Find

        public static T FindFirstObjectByType<T>() where T : Object
        {
            return Engine.Find(typeof(T), false).OfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsByType<T>(FindObjectsSortMode sortMode) where T : Object
        {
            // sortMode is ignored in this stub, so InstanceID gives no ordering; Unity sorts the
            // result by instance ID for that mode.
            return Engine.Find(typeof(T), false).OfType<T>().ToArray();
        }

        #endregion
    }

    public enum FindObjectsSortMode
    {
        None,
        InstanceID
    }

    /// <summary>Data asset: the host makes them with CreateInstance and fills their fields.</summary>
    public class ScriptableObject : Object
    {
        protected ScriptableObject()
        {
            Cloner.FillSerialized(this);
        }

        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            return so;
        }
    }
}
