// Stand-in for the game engine (UnityEngine), not the engine itself: values, settings, assets,
// sound, input and the device, plain, with only the members that src/ and the host call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
        public static int Max(int a, int b) { return Math.Max(a, b); }
        public static int Abs(int value) { return Math.Abs(value); }
        public static float Clamp01(float value) { return Math.Clamp(value, 0f, 1f); }
    }

    public static class Random
    {
        static System.Random _random = new System.Random();
        public static void InitState(int seed) { _random = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : _random.Next(min, max); }
        /// <summary>
        /// The engine's float Range can return max itself; NextDouble stays below 1, so this one
        /// never does.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)_random.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get { return (float)Engine.time; } }
        public static float deltaTime { get; internal set; }
    }

    /// <summary>Saved values, in memory; the host also keeps them in a file (Save).</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        public static string path;

        public static int GetInt(string key, int defaultValue = 0) { return _values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { _values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return _values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { _values[key] = value; }
        public static void DeleteAll() { _values.Clear(); }

        public static void Save()
        {
            // With no path set, nothing is written, whereas the engine keeps the values in its own
            // storage.
            if (path != null) File.WriteAllText(path, JsonSerializer.Serialize(_values));
        }

        public static void load(string file)
        {
            path = file;
            if (!File.Exists(file)) return;
            foreach (var p in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateObject()) {
                _values[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : p.Value.GetString();
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.print(message?.ToString()); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
    public enum SystemLanguage { English, French, Korean, Spanish, Vietnamese, Unknown }
    public enum KeyCode { Escape }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        /// <summary>Follows the machine's culture.</summary>
        public static SystemLanguage systemLanguage
        {
            get {
                var c = CultureInfo.CurrentUICulture;
                while (!c.IsNeutralCulture && !c.Parent.Equals(CultureInfo.InvariantCulture)) c = c.Parent;
                return Enum.TryParse(c.EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;
            }
        }

        /// <summary>
        /// No browser opens: the address is only printed.
        /// </summary>
        public static void OpenURL(string url) { Engine.print("open " + url); }
        public static void Quit()
        {
            Engine.print("quit");
            Engine.quit = true;
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier = Environment.MachineName;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        /// <summary>Holds a key down for the next frame.</summary>
        public static void press(KeyCode key) { keys.Add(key); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    /// <summary>Text assets come from a Resources folder where one exists; a sprite is a blank placeholder named by its path.</summary>
    public static class Resources
    {
        public static string folder = "Resources";

        public static Object Load(string path)
        {
            var file = new[] { ".txt", ".json" }.Select(e => Path.Combine(folder, path + e)).FirstOrDefault(File.Exists);
            return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) };
        }

        /// <summary>
        /// Any path gives a Sprite here, even one with no asset, where the engine returns null.
        /// </summary>
        public static Object Load(string path, Type type) { return type == typeof(Sprite) ? new Sprite { name = path } : Load(path); }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Sprite : Object
    {
        /// <summary>
        /// Rect and pivot are ignored; the sprite only takes the texture's name.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture.name }; }
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString(CultureInfo.InvariantCulture)); }
    }

    /// <summary>Plays nothing: prints the sound's object name.</summary>
    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Stays true until Stop, where the engine clears it once the clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }
        public void Play()
        {
            isPlaying = true;
            Engine.print("sound " + name);
        }
        public void Stop()
        {
            isPlaying = false;
            Engine.print("sound " + name + " stopped");
        }
    }

    public class Animator : Behaviour
    {
        public string state;
        public void Play(string stateName) { state = stateName; }
    }

    public class LineRenderer : Behaviour
    {
        readonly Vector3[] _positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) { _positions[index] = position; }
        public Vector3 GetPosition(int index) { return _positions[index]; }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        /// <summary>The screen's shape, set by the host (16:9 by default).</summary>
        public static float screenAspect = 16f / 9f;
        /// <summary>
        /// Returns the first Camera on an active object, whatever its tag, while the engine looks
        /// for an enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
        public float aspect { get { return screenAspect; } }
        public float nearClipPlane = 0.3f;
        /// <summary>
        /// A fixed view ten units high around the origin, with p.z kept; the engine uses the
        /// camera's transform and projection and treats z as a distance.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 p) { return new Vector3((p.x - 0.5f) * 10f * aspect, (p.y - 0.5f) * 10f, p.z); }
    }
}
