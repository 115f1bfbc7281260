// Stand-in for UnityEngine.Resources. Load<T>(path) answers from the data shipped under
// src/Resources (copied beside the program): a ScriptableObject table from <path>.json, a
// TextAsset from <path>.json or <path>.txt. A GameObject is the prefab a scene registry
// registered under that path, else a blank GameObject named after it; any other asset is a blank
// placeholder named after it.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>Registers how to build the prefab loaded from a path (the scene registry calls this).</summary>
        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            prefabBuilders[path] = build;
            loaded.Remove(typeof(GameObject).FullName + ":" + path);
        }

        // Prefabs may link to the scene's objects, so a new scene builds them again.
        internal static void ForgetPrefabs()
        {
            foreach (string key in new List<string>(loaded.Keys)) if (key.StartsWith(typeof(GameObject).FullName + ":")) loaded.Remove(key);
        }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        static Object Load(string path, Type type)
        {
            string key = type.FullName + ":" + path;
            if (loaded.TryGetValue(key, out Object cached) && cached) return cached;
            Object result = LoadNew(path, type);
            if (result != null) { result.name = Path.GetFileName(path); loaded[key] = result; }
            return result;
        }

        static Object LoadNew(string path, Type type)
        {
            string file = Path.Combine(Root, path);
            string text = File.Exists(file + ".json") ? File.ReadAllText(file + ".json") : File.Exists(file + ".txt") ? File.ReadAllText(file + ".txt") : null;
            if (type == typeof(GameObject))
                return prefabBuilders.TryGetValue(path, out Func<GameObject> build) ? Engine.BuildPrefab(build) : Engine.BuildPrefab(() => new GameObject(Path.GetFileName(path)));
            if (type == typeof(TextAsset))
                return text == null ? null : new TextAsset(text);
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                if (text == null) return null;
                var table = ScriptableObject.CreateInstance(type);
                JsonConvert.PopulateObject(text, table);
                Engine.FillAssets(table);
                return table;
            }
            return (Object)Activator.CreateInstance(type);
        }
    }
}
