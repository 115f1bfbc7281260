// Stand-in for UnityEngine.Application and PlayerPrefs. The player runs on this machine as a
// desktop build; persistentDataPath is a folder under the user's local data, or the folder the
// MIRROR_DATA environment variable names. PlayerPrefs keeps its keys in one JSON file there.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer, whatever the machine, and the enum holds only three of Unity's
        /// platforms.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("MIRROR_DATA");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Mirror");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        static Dictionary<string, object> Values
        {
            get
            {
                string file = FilePath;
                if (values == null || loadedFrom != file)
                {
                    values = File.Exists(file)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(file)) ?? new Dictionary<string, object>()
                        : new Dictionary<string, object>();
                    loadedFrom = file;
                }
                return values;
            }
        }

        /// <summary>
        /// Each Set rewrites the whole JSON file at once, while Unity's PlayerPrefs writes to disk
        /// on Save or when the application quits.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is long or int ? Convert.ToInt32(v) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void Save() => File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values, Formatting.Indented));
    }
}
