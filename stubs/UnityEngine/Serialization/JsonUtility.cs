// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    /// <summary>
    /// Unity's field rules: public fields and [SerializeField] non-public ones (not static, readonly or
    /// [NonSerialized]) of primitives, strings, enums (as numbers), arrays, List&lt;T&gt; and nested
    /// [Serializable] classes and structs. Null strings and lists are written empty and null nested
    /// objects with their defaults, nesting at most 10 deep; UnityEngine.Object references are skipped.
    /// </summary>
    public static class JsonUtility
    {
        private const int MaxDepth = 10;

        public static string ToJson(object obj, bool prettyPrint = false)
        {
            // Unity's ToJson also throws ArgumentException for engine objects other than
            // MonoBehaviour and ScriptableObject. This stub has no such check and writes the
            // fields of any object.
            if (obj == null)
                return string.Empty;

            JsonWriterOptions options = new JsonWriterOptions
            {
                Indented = prettyPrint,
                IndentSize = 4,
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
            };

            using MemoryStream stream = new MemoryStream();
            using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, options))
                WriteObject(writer, obj, 0);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            // Unity returns null here for every type, so its FromJson<T> throws for a struct. This
            // stub hands back a default instance of a value type instead.
            if (string.IsNullOrEmpty(json))
                return type.IsValueType ? Activator.CreateInstance(type) : null;

            // Before parsing, Unity throws ArgumentNullException for a null type and
            // ArgumentException for abstract types and UnityEngine.Object subclasses. This stub
            // checks neither and passes whatever type it gets to Create.
            return Populate(Create(type), Parse(json));
        }

        private static JsonObject Parse(string json) =>
            JsonNode.Parse(json) as JsonObject ?? throw new ArgumentException("JSON must represent an object type.");

        private static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType) && t != typeof(Object); t = t.BaseType)
                chain.Insert(0, t);

            foreach (Type t in chain)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false) || !IsSupported(field.FieldType))
                        continue;
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField), false))
                        yield return field;
                }
            }
        }

        private static bool IsSupported(Type type)
        {
            if (IsLeaf(type))
                return true;
            Type element = ElementType(type);
            if (element != null)
                return ElementType(element) == null && IsSupported(element);
            return IsNested(type);
        }

        private static bool IsLeaf(Type type) => type.IsPrimitive || type.IsEnum || type == typeof(string);

        private static Type ElementType(Type type)
        {
            if (type.IsArray)
                return type.GetArrayRank() == 1 ? type.GetElementType() : null;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return type.GetGenericArguments()[0];
            return null;
        }

        private static bool IsNested(Type type) =>
            type.IsDefined(typeof(SerializableAttribute), false)
            && !type.IsAbstract
            && !type.ContainsGenericParameters
            && !typeof(IEnumerable).IsAssignableFrom(type)
            && !typeof(Delegate).IsAssignableFrom(type)
            && !typeof(Object).IsAssignableFrom(type);

        private static object Create(Type type)
        {
            if (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null)
                return Activator.CreateInstance(type, true);
            return RuntimeHelpers.GetUninitializedObject(type);
        }

        private static void WriteObject(Utf8JsonWriter writer, object obj, int depth)
        {
            writer.WriteStartObject();
            foreach (FieldInfo field in SerializedFields(obj.GetType()))
            {
                if (depth >= MaxDepth && IsNested(field.FieldType) && !field.FieldType.IsValueType)
                    continue;
                writer.WritePropertyName(field.Name);
                WriteValue(writer, field.GetValue(obj), field.FieldType, depth);
            }
            writer.WriteEndObject();
        }

        private static void WriteValue(Utf8JsonWriter writer, object value, Type type, int depth)
        {
            if (type == typeof(string))
            {
                writer.WriteStringValue((string)value ?? string.Empty);
            }
            else if (type == typeof(bool))
            {
                writer.WriteBooleanValue((bool)value);
            }
            else if (type == typeof(float))
            {
                writer.WriteNumberValue((float)value);
            }
            else if (type == typeof(double))
            {
                writer.WriteNumberValue((double)value);
            }
            else if (type == typeof(char))
            {
                writer.WriteNumberValue((char)value);
            }
            else if (type == typeof(ulong))
            {
                writer.WriteNumberValue((ulong)value);
            }
            else if (type.IsPrimitive || type.IsEnum)
            {
                writer.WriteNumberValue(Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            else if (ElementType(type) is Type element)
            {
                writer.WriteStartArray();
                if (value != null)
                {
                    foreach (object item in (IEnumerable)value)
                        WriteValue(writer, item, element, depth);
                }
                writer.WriteEndArray();
            }
            else
            {
                WriteObject(writer, value ?? Create(type), depth + 1);
            }
        }

        private static object Populate(object target, JsonObject json)
        {
            foreach (FieldInfo field in SerializedFields(target.GetType()))
            {
                if (json.TryGetPropertyValue(field.Name, out JsonNode node))
                    field.SetValue(target, ReadValue(node, field.FieldType, field.GetValue(target)));
            }

            return target;
        }

        private static object ReadValue(JsonNode node, Type type, object current)
        {
            if (node == null)
                return current;

            if (type == typeof(string))
                return node.GetValue<string>();
            if (type == typeof(bool))
                return node.GetValue<bool>();
            if (type == typeof(float))
                return (float)node.GetValue<double>();
            if (type == typeof(double))
                return node.GetValue<double>();
            if (type == typeof(char))
                return (char)node.GetValue<int>();
            if (type.IsEnum)
                return Enum.ToObject(type, node.GetValue<long>());
            if (type.IsPrimitive)
                return Convert.ChangeType(node.GetValue<decimal>(), type, CultureInfo.InvariantCulture);

            if (ElementType(type) is Type element)
            {
                JsonArray items = node.AsArray();
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(element, items.Count);
                    for (int i = 0; i < items.Count; i++)
                        array.SetValue(ReadValue(items[i], element, null), i);
                    return array;
                }

                IList list = (IList)Activator.CreateInstance(type);
                foreach (JsonNode item in items)
                    list.Add(ReadValue(item, element, null));
                return list;
            }

            return Populate(current ?? Create(type), node.AsObject());
        }
    }
}
