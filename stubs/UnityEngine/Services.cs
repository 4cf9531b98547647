/*
 * Stand-in for the engine: random numbers, time, keys, the log, the application, resources and
 * JSON, which is handed on to Newtonsoft.Json.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Random
    {
        private static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// The maximum is left out.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            get { return 1f / 30f; }
        }
    }

    public enum KeyCode
    {
        None, P
    }

    public static class Input
    {
        internal static KeyCode down;

        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && key == down;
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
            Console.WriteLine("Warning: " + message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// The folder named by the setting PERSISTENT_DATA_PATH, else one in this user's data.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "dungeon-game");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// The StreamingAssets folder beside the program, where the build copies Assets/StreamingAssets.
        /// </summary>
        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// No art ships: a blank placeholder named after the path.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            T asset = new T();
            asset.name = path;
            return asset;
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
