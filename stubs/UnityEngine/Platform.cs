// Stand-in for Unity's player services: Application (platform from UNITY_PLATFORM), PlayerPrefs (a JSON file),
// Screen, SystemInfo, Input (keys/touches set by a caller, location from UNITY_LOCATION), Time, Debug, Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum RuntimePlatform
    {
        WindowsPlayer = 2,
        Android = 11,
        LinuxPlayer = 13
    }

    public static class Application
    {
        /// <summary>
        /// Unlike Unity's read-only persistentDataPath, this one can be set, and PlayerPrefs
        /// follows the change because it reloads whenever the path differs.
        /// </summary>
        private static string persistentPath = Path.Combine(Path.GetTempPath(), "unity-standin");

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(persistentPath);
                return persistentPath;
            }
            set { persistentPath = value; }
        }

        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

        /// <summary>
        /// Always LAN here, while Unity reports the device's actual connection.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        /// <summary>The RuntimePlatform named by UNITY_PLATFORM (e.g. Android); unset, a desktop player.</summary>
        public static RuntimePlatform platform
        {
            get
            {
                string name = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
                return string.IsNullOrEmpty(name) ? RuntimePlatform.LinuxPlayer : Enum.Parse<RuntimePlatform>(name);
            }
        }

        public static int targetFrameRate { get; set; } = -1;

        public static void Quit()
        {
            // Only sets a flag, where Unity's Quit ends the player.
            Engine.QuitRequested = true;
        }
    }

    public static class PlayerPrefs
    {
        private sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store store;
        private static string loadedFrom;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        private static Store Current
        {
            get
            {
                string path = FilePath;
                if (store == null || loadedFrom != path)
                {
                    loadedFrom = path;
                    store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
                }
                return store;
            }
        }

        /// <summary>
        /// Every Set, DeleteKey and DeleteAll writes the file at once and there is no public Save,
        /// unlike Unity, which writes on Save or quit.
        /// </summary>
        private static void Save()
        {
            File.WriteAllText(loadedFrom, JsonSerializer.Serialize(store));
        }

        private static void Remove(string key)
        {
            Current.Ints.Remove(key);
            store.Floats.Remove(key);
            store.Strings.Remove(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Current.Ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Remove(key);
            store.Ints[key] = value;
            Save();
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Current.Floats.TryGetValue(key, out float value) ? value : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Remove(key);
            store.Floats[key] = value;
            Save();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Current.Strings.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Remove(key);
            store.Strings[key] = value;
            Save();
        }

        public static bool HasKey(string key)
        {
            return Current.Ints.ContainsKey(key) || store.Floats.ContainsKey(key) || store.Strings.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            Current.Ints.Clear();
            store.Floats.Clear();
            store.Strings.Clear();
            Save();
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720, where Unity gives the actual screen or window size.
        /// </summary>
        public static int width { get { return 1280; } }

        public static int height { get { return 720; } }

        public static int sleepTimeout { get; set; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] machine = Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName);
                return Convert.ToHexString(SHA1.HashData(machine)).ToLowerInvariant();
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }

        public static int frameCount { get; internal set; }
    }

    public enum KeyCode
    {
        Escape = 27,
        A = 97,
        Q = 113,
        S = 115,
        W = 119,
        Home = 278
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }

        public Vector2 position { get; set; }
    }

    public static class Input
    {
        /// <summary>
        /// Keys and touches come only from SetKeyDown and AddTouch and last until EndFrame clears
        /// them, while Unity reads them from the device.
        /// </summary>
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly List<Touch> touchList = new List<Touch>();
        private static readonly LocationService locationService = new LocationService();

        public static void SetKeyDown(KeyCode key)
        {
            keysDown.Add(key);
        }

        public static void AddTouch(Touch touch)
        {
            touchList.Add(touch);
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            touchList.Clear();
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static int touchCount { get { return touchList.Count; } }

        public static Touch GetTouch(int index)
        {
            return touchList[index];
        }

        public static LocationService location { get { return locationService; } }
    }

    public enum LocationServiceStatus
    {
        Stopped,
        Initializing,
        Running,
        Failed
    }

    public struct LocationInfo
    {
        public float latitude { get; internal set; }

        public float longitude { get; internal set; }
    }

    public class LocationService
    {
        private LocationServiceStatus state = LocationServiceStatus.Stopped;

        private static string Setting { get { return Environment.GetEnvironmentVariable("UNITY_LOCATION"); } }

        public bool isEnabledByUser { get { return !string.IsNullOrEmpty(Setting); } }

        public LocationServiceStatus status { get { return state; } }

        public LocationInfo lastData
        {
            get
            {
                LocationInfo info = new LocationInfo();
                string[] parts = state == LocationServiceStatus.Running ? Setting.Split(',') : new string[0];
                if (parts.Length == 2)
                {
                    info.latitude = float.Parse(parts[0].Trim(), System.Globalization.CultureInfo.InvariantCulture);
                    info.longitude = float.Parse(parts[1].Trim(), System.Globalization.CultureInfo.InvariantCulture);
                }
                return info;
            }
        }

        public void Start()
        {
            // Goes straight to Running or Failed, skipping the Initializing state that Unity
            // passes through.
            state = isEnabledByUser ? LocationServiceStatus.Running : LocationServiceStatus.Failed;
        }

        public void Stop()
        {
            state = LocationServiceStatus.Stopped;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        public static Object Load(string path)
        {
            // What the callers load without naming a type are prefabs.
            return Load(path, typeof(GameObject));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (loaded.TryGetValue((path, systemTypeInstance), out Object asset) && asset != null)
            {
                return asset;
            }
            // Any path yields a new object named after its last segment, where Unity returns null
            // for an asset that does not exist.
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (systemTypeInstance == typeof(GameObject) || typeof(Component).IsAssignableFrom(systemTypeInstance))
            {
                GameObject go = new GameObject(name, true);
                go.asset = true;
                asset = systemTypeInstance == typeof(GameObject) ? go : go.GetComponent(systemTypeInstance);
            }
            else
            {
                asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
                asset.name = name;
            }
            loaded[(path, systemTypeInstance)] = asset;
            return asset;
        }

        public static void UnloadUnusedAssets()
        {
        }
    }
}
