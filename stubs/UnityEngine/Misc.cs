// Stand-in for the Unity engine: settings, logging, lights, cameras, renderers, art placeholders
// and the other small engine types that the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Host")]
[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        internal static bool quitRequested;

        public static string persistentDataPath
        {
            // A folder under the system temp path, created on each read; Unity gives a
            // per-application data folder.
            get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "subway_simulator_data")).FullName; }
        }

        public static void Quit() { quitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine(exception); }
    }

    public class SerializeField : Attribute { }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class Texture : Object { }
    public class Sprite : Object { }
    public class Cubemap : Texture { internal int renders; }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here, whereas Unity returns null for a shader it cannot
        /// find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        internal readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Color color = Color.white;
        public Shader shader;
        public Texture mainTexture { get { return textures.GetValueOrDefault("_MainTex"); } set { textures["_MainTex"] = value; } }
        public void SetTexture(string name, Texture value) { textures[name] = value; }
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public class Renderer : Component
    {
        public Material[] materials = new Material[0];
        public Bounds bounds;
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Only counts the call and renders nothing, unlike Unity.
        /// </summary>
        public bool RenderToCubemap(Cubemap cubemap)
        {
            cubemap.renders++;
            return true;
        }
    }

    public class Animator : Behaviour
    {
        internal string state;
        public void Play(string stateName) { state = stateName; }
    }

    public class Canvas : Behaviour { }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public static class RenderSettings
    {
        public static Color ambientLight;
        public static float ambientIntensity = 1f;
    }

    public static class QualitySettings
    {
        internal static int level;
        public static bool realtimeReflectionProbes;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = index; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 here, not the real screen width as in Unity.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int sleepTimeout;
    }
}
