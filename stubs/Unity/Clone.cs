// Stand-in of Unity's serialization side effects (not the engine): field creation on load and Instantiate's copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>What Unity's serializer does to script fields: creates serialized strings, arrays, lists and
    /// [Serializable] class instances (never null after load), and copies objects for Instantiate.</summary>
    internal static class Cloner
    {
        private static readonly Dictionary<Type, FieldInfo[]> _fields = new Dictionary<Type, FieldInfo[]>();

        /// <summary>Instance fields from the script class down to (not including) the engine's base classes.</summary>
        internal static FieldInfo[] Fields(Type type)
        {
            if (_fields.TryGetValue(type, out FieldInfo[] fs))
                return fs;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType) && t != typeof(Object)
                                && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour)
                                && t != typeof(ScriptableObject); t = t.BaseType)
                list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            return _fields[type] = list.ToArray();
        }

        /// <summary>Unity serializes public and [SerializeField] fields that are not readonly or [NonSerialized].</summary>
        internal static bool IsSerialized(FieldInfo f)
        {
            return !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)));
        }

        private static bool IsSerializable(Type t)
        {
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsPrimitive && !t.IsEnum
                   && t.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t);
        }

        private static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        internal static object New(Type t)
        {
            return t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(t, true)
                : RuntimeHelpers.GetUninitializedObject(t);
        }

        #region Creation

        /// <summary>Fills the null serialized fields of o as Unity's deserialization would.</summary>
        internal static void FillSerialized(object o, int depth = 0)
        {
            if (depth > 7)
                return;
            foreach (FieldInfo f in Fields(o.GetType()))
            {
                if (!IsSerialized(f))
                    continue;
                Type t = f.FieldType;
                object v = f.GetValue(o);
                if (v == null)
                {
                    if (t == typeof(string))
                        v = "";
                    else if (t.IsArray)
                        v = Array.CreateInstance(t.GetElementType(), 0);
                    else if (IsList(t))
                        v = Activator.CreateInstance(t);
                    else if (IsSerializable(t) && !t.ContainsGenericParameters)
                        FillSerialized(v = New(t), depth + 1);
                    else
                        continue;
                }
                else if (t.IsValueType && IsSerializable(t))
                    FillSerialized(v, depth + 1);
                else
                    continue;

                f.SetValue(o, v);
            }
        }

        #endregion

        #region Instantiate

        internal static Object Clone(Object original, Transform parent, bool keepLocal, Vector3? position, Quaternion rotation)
        {
            if (!original)
                throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src is null)
            {
                Object copy = (Object)New(original.GetType());
                map[original] = copy;
                Copy(original, copy, map, false);
                copy.name = original.name + "(Clone)";
                return copy;
            }

            GameObject root = CopyTree(src, map);
            root.name = src.name + "(Clone)";
            Transform rt = root.transform, st = src.transform;
            if (position is Vector3 p)
            {
                rt.SetParent(parent, false);
                rt.rotation = rotation;
                rt.position = p;
            }
            else if (keepLocal)
                rt.SetParent(parent, false);
            else
            {
                rt.localPosition = st.position;
                rt.localRotation = st.rotation;
                rt.localScale = st.lossyScale;
                rt.SetParent(parent, true);
            }

            foreach (KeyValuePair<object, object> pair in map.ToArray())
                if (pair.Key is Component c && c is not Transform)
                    Copy(c, pair.Value, map, c.GetType().Assembly == typeof(Object).Assembly);
            root._activeSelf = src._activeSelf;
            Engine.Refresh(root);
            return (Object)map[original];
        }

        /// <summary>New objects and components for the tree, the root inactive so nothing wakes before it is filled.</summary>
        private static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name) { _activeSelf = false, layer = src.layer, tag = src.tag };
            map[src] = go;
            Transform t = go.transform, st = src.transform;
            map[st] = t;
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            foreach (Component c in src._components)
            {
                if (c is Transform)
                    continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n._gameObject = go;
                if (c is Behaviour b)
                    ((Behaviour)n)._enabled = b._enabled;
                go._components.Add(n);
                map[c] = n;
            }

            foreach (Transform child in st._children)
            {
                GameObject g = CopyTree(child.gameObject, map);
                g._activeSelf = child.gameObject._activeSelf;
                g.transform._parent = t;
                t._children.Add(g.transform);
            }

            return go;
        }

        /// <summary>Copies serialized fields (deep, references into the tree remapped); with `all` (the engine's own
        /// components, whose state lives in plain fields) also the other fields
        /// that hold plain data, objects, lists or [Serializable] instances (delegates, dictionaries and other
        /// runtime objects keep the new object's own).</summary>
        private static void Copy(object src, object dst, Dictionary<object, object> map, bool all)
        {
            foreach (FieldInfo f in Fields(src.GetType()))
            {
                bool serialized = IsSerialized(f);
                object v = f.GetValue(src);
                if (!serialized && (!all || !IsData(v)))
                    continue;
                f.SetValue(dst, CopyValue(v, map));
            }
        }

        private static bool IsData(object v)
        {
            if (v == null)
                return true;
            Type t = v.GetType();
            return t.IsValueType || v is string || v is Object || t.IsArray || IsList(t) || IsSerializable(t);
        }

        private static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string)
                return v;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum)
                return v;
            if (map.TryGetValue(v, out object n))
                return n;
            if (v is Object)
                return v;
            if (v is Array a)
            {
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                map[v] = na;
                for (int i = 0; i < a.Length; i++)
                    na.SetValue(CopyValue(a.GetValue(i), map), i);
                return na;
            }

            if (IsList(t))
            {
                var nl = (IList)Activator.CreateInstance(t);
                map[v] = nl;
                foreach (object item in (IList)v)
                    nl.Add(CopyValue(item, map));
                return nl;
            }

            if (t.IsValueType)
            {
                object ns = New(t);
                foreach (FieldInfo f in Fields(t))
                    f.SetValue(ns, CopyValue(f.GetValue(v), map));
                return ns;
            }

            if (!IsSerializable(t))
                return v;
            n = New(t);
            // Registering the copy in map makes two fields that share one [Serializable] instance
            // end up sharing one copy. Unity serializes such classes by value and gives each field
            // its own copy.
            map[v] = n;
            Copy(v, n, map, false);
            return n;
        }

        #endregion
    }
}
