// Stand-in of Unity's JsonUtility (not the engine): public and [SerializeField] fields, over System.Text.Json.
using System;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    /// <summary>Writes and reads the fields Unity serializes (private [SerializeField] ones included), enums as numbers.</summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions _compact = Options(false), _pretty = Options(true);

        private static JsonSerializerOptions Options(bool indented)
        {
            var resolver = new DefaultJsonTypeInfoResolver();
            resolver.Modifiers.Add(UseFields);
            return new JsonSerializerOptions { TypeInfoResolver = resolver, WriteIndented = indented, IndentSize = 4 };
        }

        private static void UseFields(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object)
                return;
            info.Properties.Clear();
            foreach (FieldInfo f in Cloner.Fields(info.Type).Where(Cloner.IsSerialized))
            {
                JsonPropertyInfo p = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
                p.Get = f.GetValue;
                p.Set = f.SetValue;
                info.Properties.Add(p);
            }

            if (!info.Type.IsAbstract && !info.Type.IsInterface)
                info.CreateObject = () => Cloner.New(info.Type);
        }

        public static string ToJson(object obj, bool prettyPrint = false)
        {
            return obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? _pretty : _compact);
        }

        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        public static object FromJson(string json, Type type)
        {
            // A null or empty string returns null in this stub, whereas Unity rejects an empty
            // document with a JSON parse error.
            return string.IsNullOrEmpty(json) ? null : JsonSerializer.Deserialize(json, type, _compact);
        }
    }
}
