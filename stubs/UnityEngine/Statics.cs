// Stand-in for Unity's static services: Time, Random, Screen, Application, LayerMask, Debug,
// PlayerPrefs (kept in memory), SystemInfo (read off this machine) and Resources (the blank
// placeholders in Resources/: .prefab lists its object's component types, one a line).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static float value
        {
            // NextDouble can give 0 but never 1, unlike Unity, whose Random.value can return 1.
            get { return (float)random.NextDouble(); }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920, unlike Unity, which reports the current display size.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static string persistentDataPath = AppContext.BaseDirectory;

        /// <summary>
        /// Only records the name and prints it; no objects are destroyed or loaded, unlike Unity,
        /// which replaces the scene's objects.
        /// </summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Console.WriteLine("level " + name);
        }
    }

    public static class LayerMask
    {
        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(new[] { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" }, layerName);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("error: " + message);
        }

        /// <summary>
        /// Draws nothing, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class SystemInfo
    {
        public static int systemMemorySize = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
        public static int processorCount = Environment.ProcessorCount;
    }

    public static class Resources
    {
        private static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object asset;
            if (!loaded.TryGetValue(path, out asset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
                string found = Directory.Exists(Path.GetDirectoryName(file)) ? Directory.GetFiles(Path.GetDirectoryName(file), Path.GetFileName(file) + ".*").FirstOrDefault() : null;
                asset = loaded[path] = found == null ? null : Read(found);
            }
            return asset;
        }

        private static Object Read(string file)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file))
            {
                case ".prefab":
                    GameObject go = new GameObject(name, false);
                    foreach (string type in File.ReadAllLines(file).Where(line => line.Trim() != ""))
                    {
                        go.Add((Component)Activator.CreateInstance(typeof(Resources).Assembly.GetType(type.Trim(), true)));
                    }
                    return go;
                case ".mat":
                    return new Material { name = name };
                case ".png":
                    return new Texture2D { name = name };
                case ".wav":
                    return new AudioClip { name = name };
                default:
                    return new TextAsset { name = name, text = File.ReadAllText(file) };
            }
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class UnityException : Exception
    {
    }
}
