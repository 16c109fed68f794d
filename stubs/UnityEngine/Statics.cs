// Stand-in for Unity's static services (UnityEngine): Time, Random, Input, Screen, Application, Debug,
// PlayerPrefs (kept in a plain text file), Resources (a registry the host fills) and SceneManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        // The int overload excludes max, the float one includes it.
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKey(KeyCode key) => held.Contains(key);
        // Keys are held for one frame at a time, so a held key went down on this frame.
        public static bool GetKeyDown(KeyCode key) => held.Contains(key);
        internal static bool MouseWentDown => held.Contains(KeyCode.Mouse0);

        // Input of the coming frame.
        internal static void Hold(KeyCode key) => held.Add(key);
        internal static void EndFrame() => held.Clear();
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed here at a portrait size; Unity reports the real size of the window or display.
        /// </summary>
        public const int width = 1080, height = 1920;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class Application
    {
        /// <summary>
        /// Fixed at LinuxPlayer unless the host sets it; Unity reports the platform actually
        /// running.
        /// </summary>
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
        public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(Convert.ToString(message, CultureInfo.InvariantCulture));
        public static void LogError(object message) => Engine.Log("Error: " + message);
        /// <summary>
        /// Empty body: nothing is drawn here, while Unity draws the line in the Scene view for the
        /// given duration.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") is string p && p != "" ? p : "PlayerPrefs.txt";

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null) Load();
                return values;
            }
        }

        // Reads the saved file: one "KEY<tab>TYPE<tab>VALUE" line per entry.
        internal static void Load()
        {
            values = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] f = line.Split('\t');
                if (f.Length < 3) continue;
                string text = string.Join("\t", f.Skip(2)).Replace("\\n", "\n").Replace("\\\\", "\\");
                values[f[0]] = f[1] == "int" ? int.Parse(text, CultureInfo.InvariantCulture)
                    : f[1] == "float" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
            }
        }

        public static void Save() => File.WriteAllLines(FilePath, Values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p =>
            p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" +
            Format(p.Value).Replace("\\", "\\\\").Replace("\n", "\\n")));

        internal static string Format(object v) => v is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
        internal static IEnumerable<KeyValuePair<string, object>> All => Values.OrderBy(p => p.Key, StringComparer.Ordinal);

        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void DeleteAll() => Values.Clear();
    }

    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (Engine.resources.TryGetValue(path, out Object[] found))
            {
                Object asset = found.FirstOrDefault(systemTypeInstance.IsInstanceOfType);
                if (asset != null) return asset;
            }
            // Unity returns null for a path with no asset of the type; this stub returns a
            // placeholder instead.
            return Placeholder(path, systemTypeInstance);
        }
        /// <summary>
        /// An unregistered path gives a one-element array holding a placeholder, where Unity gives
        /// an empty array.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object =>
            Engine.resources.TryGetValue(path, out Object[] found) ? found.OfType<T>().ToArray() : new[] { (T)Placeholder(path, typeof(T)) };
        public static void UnloadUnusedAssets() { }

        // A path that is not registered gives a blank asset named after its last segment.
        static Object Placeholder(string path, Type type)
        {
            if (type == typeof(Object)) type = typeof(GameObject);
            if (!placeholders.TryGetValue((path, type), out Object asset))
            {
                string name = path.Substring(path.LastIndexOf('/') + 1);
                if (type == typeof(GameObject))
                {
                    var go = new GameObject(name);
                    Engine.MakeAsset(go);
                    asset = go;
                }
                else asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
                placeholders[(path, type)] = asset;
            }
            return asset;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // Loads at the end of the frame through the scene builders that the host registered.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestScene(sceneBuildIndex);
    }
}
