// Stand-in for the Unity engine's value types, services and assets (UnityEngine, UnityEngine.AI):
// not the engine. Vectors, colours, time, logging, PlayerPrefs kept in a file, Resources read from
// the build's Resources folder or handed in by the host, gizmos recorded, blank art objects, and a
// navigation stand-in whose paths are straight lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }

        public float sqrMagnitude
        {
            get { return x * x + y * y + z * z; }
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * t;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color yellow { get { return new Color(1, 0.92156863f, 0.015686275f); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color blue { get { return new Color(0, 0, 1); } }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Mathf
    {
        public static int Max(int a, int b) { return Math.Max(a, b); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static float Clamp01(float v) { return Math.Clamp(v, 0f, 1f); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>An int from min up to but not including max.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static int frameCount;
    }

    public static class Debug
    {
        /// <summary>Every line logged, for the host and tests to read back.</summary>
        public static readonly List<string> lines = new List<string>();

        public static void Log(object message)
        {
            lines.Add(message + "");
            Console.WriteLine(message);
        }

        /// <summary>
        /// Unity logs this at error level with the message as given; this stub only logs it as a
        /// plain line prefixed with "Error: ".
        /// </summary>
        public static void LogError(object message)
        {
            Log("Error: " + message);
        }
    }

    /// <summary>The player's saved values, kept in the file that PLAYERPREFS_PATH names (in memory when unset).</summary>
    public static class PlayerPrefs
    {
        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH");
        static Dictionary<string, string> data;

        static Dictionary<string, string> Data
        {
            get
            {
                if (data == null)
                {
                    data = new Dictionary<string, string>();
                    if (!string.IsNullOrEmpty(path) && File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path).Where(l => l.Contains('=')))
                        {
                            data[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                        }
                    }
                }
                return data;
            }
        }

        public static bool HasKey(string key) { return Data.ContainsKey(key); }
        /// <summary>
        /// Ints and strings share one text store here, so GetInt on a key holding non-numeric text
        /// throws, whereas Unity keeps the types apart and returns the default.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) { return HasKey(key) ? int.Parse(Data[key]) : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return HasKey(key) ? Data[key] : defaultValue; }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        /// <summary>
        /// Each set writes the whole file at once, whereas Unity writes saved values to disk only
        /// on Save or when the application quits.
        /// </summary>
        public static void SetString(string key, string value)
        {
            Data[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Data.Clear();
            Save();
        }

        public static void Save()
        {
            if (!string.IsNullOrEmpty(path))
            {
                File.WriteAllLines(path, Data.Select(p => p.Key + "=" + p.Value));
            }
        }
    }

    public enum RuntimePlatform
    {
        WindowsEditor,
        LinuxPlayer,
        Android,
        IPhonePlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
    }

    public static class Resources
    {
        /// <summary>Gives the host's objects for a path (the game's views); files come from the Resources folder.</summary>
        public static Func<string, Object> loader;
        internal static int loading;
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (cache.TryGetValue(path, out Object found))
            {
                return found;
            }
            loading++;
            try
            {
                found = loader == null ? null : loader(path);
            }
            finally
            {
                loading--;
            }
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            file = new[] { file + ".xml", file + ".txt" }.FirstOrDefault(File.Exists);
            if (found == null && file != null)
            {
                found = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            }
            return cache[path] = found;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class LayerMask
    {
        static readonly string[] builtin = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        /// <summary>
        /// Only the six built-in slots are known here, so a layer the project defines gives -1,
        /// unlike in Unity.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(builtin, layerName);
        }
    }

    /// <summary>Records what the scripts draw in the last frame instead of drawing it.</summary>
    public static class Gizmos
    {
        public static Color color;
        public static readonly List<string> drawn = new List<string>();

        public static void DrawLine(Vector3 from, Vector3 to)
        {
            drawn.Add("line " + from + " " + to + " " + color);
        }

        public static void DrawSphere(Vector3 center, float radius)
        {
            drawn.Add("sphere " + center + " " + radius.ToString(CultureInfo.InvariantCulture) + " " + color);
        }
    }

    /// <summary>Art is not rebuilt: a blank object of the right name.</summary>
    public class Sprite : Object
    {
        public Vector2 size = new Vector2(64, 64);
    }

    public class Texture : Object
    {
    }

    public class RenderTexture : Texture
    {
    }

    public class Material : Object
    {
    }

    public class AnimationCurve
    {
    }

    public class Animation : Behaviour
    {
        public string clip;

        /// <summary>
        /// This stub always returns true and plays nothing; Unity returns false when no clip of
        /// that name exists.
        /// </summary>
        public bool Play(string animation)
        {
            clip = animation;
            return true;
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class ParticleSystem : Component
    {
        public float duration;
        public float startDelay;
        public float startLifetime;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshPath
    {
        public Vector3[] corners = new Vector3[0];
    }

    /// <summary>No navigation mesh is baked here: every path is the straight line from start to end.</summary>
    public static class NavMesh
    {
        public const int AllAreas = -1;

        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            // Unity returns false when the baked mesh has no path; this stub always succeeds, with
            // the two end points as the only corners.
            path.corners = new[] { sourcePosition, targetPosition };
            return true;
        }
    }
}
