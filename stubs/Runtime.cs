// Stand-in for Unity's runtime services: Time, Input (set by the host), Screen, Camera, Application,
// Debug, PlayerPrefs (a plain file), Resources, yield instructions, attributes, physics and rendering
// components as plain data, and the sound device (AudioSource remembers what it played).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, unscaledDeltaTime, realtimeSinceStartup;
        public static float timeScale = 1, fixedDeltaTime = 0.02f;
        public static int frameCount => Engine.frameCount;
        internal static void Reset() { deltaTime = time = unscaledDeltaTime = realtimeSinceStartup = 0; timeScale = 1; }
    }

    public enum KeyCode { None, Escape, R, Space, Return, Mouse0 }

    /// <summary>Input that the host sets: a key pressed for one frame, the pointer held at a screen point.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static bool held;
        static Vector3 pointer;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// Only the button name Fire1 is known and any other name gives false, where Unity throws
        /// for a button not set up in the input settings.
        /// </summary>
        public static bool GetButton(string name) => name == "Fire1" && held;
        public static Vector3 mousePosition => pointer;
        public static void PressKey(KeyCode key) => down.Add(key);
        public static void Touch(float x, float y) { held = true; pointer = new Vector3(x, y, 0); }
        public static void Release() => held = false;
        internal static void EndFrame() => down.Clear();
        internal static void Reset() { down.Clear(); held = false; pointer = Vector3.zero; }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 720 by 1280 screen unless code assigns other values, while Unity reports the
        /// device or window size.
        /// </summary>
        public static int width = 720, height = 1280;
    }

    /// <summary>A plain top-down camera: screen x maps to world x and screen y to world z.</summary>
    public class Camera : Behaviour
    {
        public float nearClipPlane = 0.3f;
        public float orthographicSize = 80;
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        float Scale => orthographicSize * 2 / Screen.height;
        /// <summary>
        /// Ignores the camera's rotation and projection: a pixel is orthographicSize * 2 /
        /// Screen.height world units, which is 0.125 with the defaults, so 80 pixels right of
        /// centre lands 10 units along x, and p.z is read as depth below the camera's y.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * Scale, c.y - p.z, c.z + (p.y - Screen.height / 2f) * Scale);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3((w.x - c.x) / Scale + Screen.width / 2f, (w.z - c.z) / Scale + Screen.height / 2f, c.y - w.y);
        }
    }

    public static class Application
    {
        internal static readonly List<string> openedURLs = new List<string>();
        public static IReadOnlyList<string> OpenedURLs => openedURLs;
        /// <summary>The setting APPLICATION_IDENTIFIER, else Unity's default identifier.</summary>
        public static string identifier => Environment.GetEnvironmentVariable("APPLICATION_IDENTIFIER") ?? "com.Company.ProductName";
        public static void Quit() { PlayerPrefs.Save(); Engine.QuitRequested = true; }
        /// <summary>
        /// Nothing is opened; the URL is only recorded and printed.
        /// </summary>
        public static void OpenURL(string url) { openedURLs.Add(url); Console.WriteLine("OpenURL " + url); }
    }

    public static class Debug
    {
        internal static readonly List<string> lines = new List<string>();
        public static IReadOnlyList<string> Lines => lines;
        public static void Log(object message)
        {
            // Messages stay in memory instead of going to a console, and once 5000 lines are held
            // the oldest 1000 are dropped.
            if (lines.Count >= 5000) lines.RemoveRange(0, 1000);
            lines.Add(message?.ToString());
        }
        /// <summary>
        /// Warnings and errors are stored like plain messages, with no level kept.
        /// </summary>
        public static void LogWarning(object message) => Log(message);
        public static void LogError(object message) => Log(message);
    }

    /// <summary>Saved values, kept in a plain file: the setting PLAYERPREFS_PATH, else PlayerPrefs.txt here.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static bool loaded, dirty;
        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt";

        internal static void Load()
        {
            values.Clear();
            loaded = true;
            dirty = false;
            if (!File.Exists(Path)) return;
            foreach (var line in File.ReadAllLines(Path))
            {
                // Each line holds a type letter (i for int, f for float, anything else a string),
                // the key and the value, split by tabs, and lines of any other shape are skipped.
                var p = line.Split('\t');
                if (p.Length != 3) continue;
                values[p[1]] = p[0] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture)
                    : p[0] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2].Replace("\\n", "\n");
            }
        }
        static Dictionary<string, object> V { get { if (!loaded) Load(); return values; } }
        static void Set(string key, object v) { V[key] = v; dirty = true; }
        static T Get<T>(string key, T def) => V.TryGetValue(key, out var v) && v is T t ? t : def;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static bool HasKey(string key) => V.ContainsKey(key);
        public static void DeleteKey(string key) { V.Remove(key); dirty = true; }
        public static void Save() { dirty = true; Flush(); }

        internal static void Flush()
        {
            if (!dirty) return;
            dirty = false;
            File.WriteAllLines(Path, V.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + kv.Key + "\t" +
                (kv.Value is string s ? s.Replace("\n", "\\n") : Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
        }
    }

    /// <summary>Templates that the project's scene code registers under a path.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static void Register(string path, Object asset) => assets[path] = asset;
        public static Object Load(string path) => assets.TryGetValue(path, out var a) && a != null ? a : null;
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        internal float resumeAt;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
    public class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        internal float resumeAt;
        public WaitForSecondsRealtime(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute(float height = 8) { } }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }

    public class Sprite : Object { public Sprite(string name) => this.name = name; }
    public class AudioClip : Object { public AudioClip(string name) => this.name = name; }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool isKinematic, useGravity;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
    }

    /// <summary>A box of plain size around the object's position; any two overlapping colliders trigger.</summary>
    public class Collider : Component
    {
        /// <summary>
        /// Colliders trigger by default here, where Unity's isTrigger starts false, and enabled is
        /// a plain field.
        /// </summary>
        public bool enabled = true, isTrigger = true;
        public Vector3 center, size = Vector3.one;
        internal (Vector3 min, Vector3 max) Bounds()
        {
            Vector3 s = transform.lossyScale, c = transform.position + center;
            // The box is axis-aligned and ignores rotation, unlike Unity's BoxCollider, which
            // turns with its object.
            Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2;
            return (c - half, c + half);
        }
    }
    public class BoxCollider : Collider { }
    public class BoxCollider2D : Behaviour { public Vector2 size; }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName;
        public int sortingOrder;
    }
    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];
        public float startWidth, endWidth;
        public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
        public void SetPosition(int index, Vector3 p) => positions[index] = p;
        public Vector3 GetPosition(int index) => positions[index];
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }
    public class Animator : Behaviour { }

    /// <summary>The sound device: a source plays nothing aloud but remembers every clip it was asked to play.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute, isPlaying;
        public readonly List<AudioClip> played = new List<AudioClip>();
        /// <summary>
        /// isPlaying stays true until Stop, since no clip ever ends here, unlike Unity.
        /// </summary>
        public void Play() { isPlaying = true; played.Add(clip); }
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip c) => played.Add(c);
    }

    /// <summary>Stand-in for the Android player's Java bridge: it records the calls it is handed.</summary>
    public class AndroidJavaObject
    {
        public readonly string className;
        public readonly List<string> calls = new List<string>();
        public static readonly List<string> Started = new List<string>();
        public AndroidJavaObject(string className, params object[] args) => this.className = className;
        /// <summary>
        /// Runs no Java: a call asking for an AndroidJavaObject returns this same object, and any
        /// other type gets its default.
        /// </summary>
        public T Call<T>(string method, params object[] args) { Record(method, args); return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)this : default; }
        public void Call(string method, params object[] args)
        {
            Record(method, args);
            if (method == "startActivity" && args.Length == 1 && args[0] is AndroidJavaObject intent)
            {
                string line = "startActivity " + intent.className + " " + string.Join("; ", intent.calls);
                Started.Add(line);
                Console.WriteLine(line);
            }
        }
        /// <summary>
        /// Reads no Java value: a string field gives the class name and field joined by a dot, and
        /// anything else a new object of that name.
        /// </summary>
        public T GetStatic<T>(string field) =>
            typeof(T) == typeof(string) ? (T)(object)(className + "." + field) : (T)(object)new AndroidJavaObject(className + "." + field);
        void Record(string method, object[] args) => calls.Add(method + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject j ? j.className : a)) + ")");
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>Takes effect after the current frame, as in Unity; an unknown name only logs.</summary>
        public static void LoadScene(string name)
        {
            if (Engine.HasScene(name)) Engine.RequestScene(name);
            else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        }
        public static Scene GetActiveScene() => new Scene { name = Engine.ActiveScene, buildIndex = Engine.ActiveSceneIndex };
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        /// <summary>There is no UI raycaster here, so nothing is ever under the pointer.</summary>
        public void RaycastAll(PointerEventData data, List<RaycastResult> results) { }
    }
    public class PointerEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem system) { }
    }
    public struct RaycastResult { }
}
