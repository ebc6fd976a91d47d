// Stand-in for the Unity engine: saved data (PlayerPrefs in one JSON file) and settings assets (Resources.Load from JSON).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Data;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, object> Data
        {
            get
            {
                if (s_Data is not null) return s_Data;
                s_Data = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                {
                    using var doc = JsonDocument.Parse(File.ReadAllText(FilePath));
                    foreach (var p in doc.RootElement.EnumerateObject())
                        s_Data[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : p.Value.GetString();
                }
                return s_Data;
            }
        }
        static void Set(string key, object value)
        {
            Data[key] = value;
            // Every change is written to the file at once, while Unity keeps changes in memory
            // until Save is called or the application quits.
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => Set(key, value);
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteKey(string key) { if (Data.Remove(key)) Save(); }
        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
        internal static void Forget() => s_Data = null;
    }

    // Resources/<path>.json beside the assemblies: field names as keys (public and [SerializeField]), then OnEnable.
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> s_Loaded = new Dictionary<(string, Type), Object>();

        public static T Load<T>(string path) where T : Object
        {
            if (s_Loaded.TryGetValue((path, typeof(T)), out var loaded)) return (T)loaded;
            // Only ScriptableObject assets load in this stub, and any other type gives null,
            // whereas Unity also loads prefabs, textures, audio and other assets from Resources
            // folders.
            if (!typeof(ScriptableObject).IsAssignableFrom(typeof(T))) return null;
            var file = new[] { AppContext.BaseDirectory, Path.GetDirectoryName(typeof(T).Assembly.Location) ?? "" }
                .Select(dir => Path.Combine(dir, "Resources", path + ".json")).FirstOrDefault(File.Exists);
            if (file is null) return null;
            var asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = Path.GetFileName(path);
            using (var doc = JsonDocument.Parse(File.ReadAllText(file))) Fill(asset, doc.RootElement, typeof(ScriptableObject));
            s_Loaded[(path, typeof(T))] = asset;
            // Only OnEnable is sent here; Unity also calls Awake on a ScriptableObject when it
            // loads.
            Engine.Send(asset, "OnEnable");
            return asset;
        }

        static void Fill(object target, JsonElement json, Type stop)
        {
            for (var t = target.GetType(); t is not null && t != stop; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && json.TryGetProperty(f.Name, out var v))
                        f.SetValue(target, Read(v, f.FieldType));
        }

        static object Read(JsonElement v, Type type)
        {
            if (v.ValueKind == JsonValueKind.Null) return null;
            if (type == typeof(string)) return v.GetString();
            if (type == typeof(bool)) return v.GetBoolean();
            if (type.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString()) : Enum.ToObject(type, v.GetInt64());
            if (type.IsPrimitive) return Convert.ChangeType(v.GetDouble(), type, CultureInfo.InvariantCulture);
            if (type.IsArray)
            {
                var items = v.EnumerateArray().ToArray();
                var array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) array.SetValue(Read(items[i], type.GetElementType()), i);
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in v.EnumerateArray()) list.Add(Read(item, type.GetGenericArguments()[0]));
                return list;
            }
            var o = Activator.CreateInstance(type, true);
            Fill(o, v, typeof(object));
            return o;
        }
    }
}
