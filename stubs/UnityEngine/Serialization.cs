// A plain stand-in for the Unity engine: what Unity's serializer does for the scripts. Serialized fields are
// public or [SerializeField] instance fields (not readonly, not [NonSerialized]). They get Unity's defaults
// when a component is added, are copied by Instantiate, and are what JsonUtility reads and writes.
using System;
#pragma warning disable SYSLIB0050 // the [Serializable] and [NonSerialized] marks are what Unity reads
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Serialization
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        /// <summary>
        /// Nesting of [Serializable] classes stops after 7 levels here; Unity's serializer goes
        /// down to 10 levels.
        /// </summary>
        const int MaxDepth = 7;
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        static bool Builtin(Type t) => t.Assembly == typeof(Object).Assembly;
        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        // A plain class marked [Serializable] (not an engine object, not a library type).
        internal static bool IsSerializableClass(Type t) =>
            t.IsClass && !t.IsAbstract && !t.IsArray && !t.ContainsGenericParameters && t != typeof(string)
            && (t.Attributes & TypeAttributes.Serializable) != 0
            && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
            && t.Assembly != typeof(object).Assembly;

        // The serialized fields of a script or a plain class, base class fields first; engine classes' own
        // fields (Object, Component, MonoBehaviour...) are not included.
        internal static FieldInfo[] Fields(Type type)
        {
            lock (fieldCache)
            {
                if (fieldCache.TryGetValue(type, out FieldInfo[] cached)) return cached;
                var chain = new List<Type>();
                for (Type t = type; t != null && t != typeof(object) && !(Builtin(t) && typeof(Object).IsAssignableFrom(t)); t = t.BaseType)
                    chain.Insert(0, t);
                var fields = new List<FieldInfo>();
                foreach (Type t in chain)
                    foreach (FieldInfo f in t.GetFields(Declared))
                        if (!f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                            fields.Add(f);
                return fieldCache[type] = fields.ToArray();
            }
        }

        internal static object Create(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
        }

        // ---- Defaults: "" for strings, empty arrays and lists, new instances of [Serializable] classes ----

        internal static void ApplyDefaults(Component c)
        {
            if (!Builtin(c.GetType())) FillDefaults(c, 0);
        }

        static void FillDefaults(object target, int depth)
        {
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                object value = f.GetValue(target);
                if (value == null)
                {
                    value = NewDefault(f.FieldType, depth);
                    if (value != null) f.SetValue(target, value);
                }
                else if (depth < MaxDepth && IsSerializableClass(value.GetType()))
                    FillDefaults(value, depth + 1);
            }
        }

        static object NewDefault(Type t, int depth)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray && t.GetArrayRank() == 1) return Array.CreateInstance(t.GetElementType(), 0);
            if (IsList(t)) return Activator.CreateInstance(t);
            if (depth < MaxDepth && IsSerializableClass(t))
            {
                object o = Create(t);
                FillDefaults(o, depth + 1);
                return o;
            }
            return null;
        }

        // ---- Instantiate's copy: references into the copied hierarchy point at the copies ----

        internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                bool builtin = Builtin(t);
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
                    if (!builtin && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    if (TryClone(f.GetValue(from), map, builtin, 0, out object value)) f.SetValue(to, value);
                }
            }
        }

        static bool TryClone(object v, Dictionary<Object, Object> map, bool builtin, int depth, out object result)
        {
            result = v;
            if (v == null || v is string) return true;
            if (v is Object o) { result = map.TryGetValue(o, out Object copy) ? copy : o; return true; }
            Type t = v.GetType();
            if (t.IsValueType) return true;
            if (v is Array a && t.GetArrayRank() == 1)
            {
                Array arr = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                    arr.SetValue(TryClone(a.GetValue(i), map, builtin, depth + 1, out object e) ? e : a.GetValue(i), i);
                result = arr;
                return true;
            }
            if (IsList(t))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v) list.Add(TryClone(item, map, builtin, depth + 1, out object e) ? e : item);
                result = list;
                return true;
            }
            if (v is UnityEvent ev) { result = ev.Copy(); return true; }
            if (depth < MaxDepth && IsSerializableClass(t))
            {
                object copy = Create(t);
                foreach (FieldInfo f in Fields(t))
                    if (TryClone(f.GetValue(v), map, false, depth + 1, out object fv)) f.SetValue(copy, fv);
                result = copy;
                return true;
            }
            return builtin;
        }

        // Instantiate of an asset that is not a game object or component (a clip, a texture).
        internal static object CloneObject(Object original)
        {
            var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
            copy.destroyed = false;
            return copy;
        }

        // ---- JSON: System.Text.Json over the serialized fields ----

        internal static readonly JsonSerializerOptions Json = new JsonSerializerOptions
        {
            IncludeFields = true,
            AllowTrailingCommas = true,
            ReadCommentHandling = JsonCommentHandling.Skip,
            NumberHandling = JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.AllowNamedFloatingPointLiterals,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UnityFields } },
        };

        static void UnityFields(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            info.Properties.Clear();
            // Every serialized field goes into the JSON whatever its type, so a public Dictionary
            // field is written and read here, while Unity's JsonUtility leaves out types its
            // serializer cannot handle, such as dictionaries.
            foreach (FieldInfo f in Fields(info.Type))
            {
                if (typeof(Object).IsAssignableFrom(f.FieldType) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                FieldInfo field = f;
                JsonPropertyInfo p = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
                p.Get = o => field.GetValue(o);
                p.Set = (o, value) => field.SetValue(o, value);
                info.Properties.Add(p);
            }
            Type type = info.Type;
            if (info.CreateObject == null && !type.IsAbstract && !type.IsInterface) info.CreateObject = () => Create(type);
        }
    }

    // Reads and writes the public and [SerializeField] fields of plain [Serializable] classes.
    public static class JsonUtility
    {
        public static string ToJson(object obj) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), Serialization.Json);

        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return default;
            try { return (T)JsonSerializer.Deserialize(json, typeof(T), Serialization.Json); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
        }
    }
}
