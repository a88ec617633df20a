// Stand-in for the Unity engine's value types, static services and built-in components (UnityEngine,
// UnityEngine.SceneManagement, UnityEngine.SocialPlatforms): only what the scripts use. Nothing is drawn,
// no physics runs, and a scene load only prints and records its index; prefs are kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() => $"({x:F1}, {y:F1})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y) : this(x, y, 0) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var gap = target - current;
            float distance = gap.magnitude;
            return distance <= maxDistanceDelta || distance == 0 ? target : current + gap * (maxDistanceDelta / distance);
        }
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>Component-wise blend, normalized; a zero result gives identity.</summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            var q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
            float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return n < 1e-5f ? identity : new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float t) => t < 0 ? 0 : t > 1 ? 1 : t;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => source.Next(min, max);
    }

    public static class Time
    {
        /// <summary>
        /// In this stub this is a writable field that Engine.Frame sets each frame to its step
        /// times timeScale; in Unity, deltaTime is read-only.
        /// </summary>
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// This stub always returns 1920, whereas Unity returns the pixel height of the actual
        /// screen or window.
        /// </summary>
        public static int height => 1920;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone;
        public float progress;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public enum SystemLanguage { English, Portuguese, German, Italian, French, Russian, ChineseSimplified, Spanish, Turkish, Unknown }

    public static class Application
    {
        /// <summary>The index of the last scene asked for; there are no scene files, so nothing else changes.</summary>
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index)
        {
            Console.WriteLine("Scene " + index + " loaded");
            loadedLevel = index;
        }

        /// <summary>From the machine's UI culture.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "en": return SystemLanguage.English;
                    case "pt": return SystemLanguage.Portuguese;
                    case "de": return SystemLanguage.German;
                    case "it": return SystemLanguage.Italian;
                    case "fr": return SystemLanguage.French;
                    case "ru": return SystemLanguage.Russian;
                    case "es": return SystemLanguage.Spanish;
                    case "tr": return SystemLanguage.Turkish;
                    case "zh": return SystemLanguage.ChineseSimplified;
                    default: return SystemLanguage.Unknown;
                }
            }
        }
    }

    public static class Social
    {
        /// <summary>The platform behind Social; Google Play Games' Activate puts its own in.</summary>
        public static SocialPlatforms.ISocialPlatform Active { get; set; } = new SocialPlatforms.NoPlatform();
        public static SocialPlatforms.ILocalUser localUser => Active.localUser;
    }

    public class Collider : Component { }
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public RigidbodyConstraints constraints;
    }
    public enum RigidbodyConstraints { None = 0, FreezePosition = 14 }
    public class ConfigurableJoint : Component { }
    public class MeshRenderer : Component
    {
        public Material[] materials = new Material[0];
    }
    public class Material : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture
    {
        public readonly int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
    public class Canvas : Behaviour { }
    public class LensFlare : Behaviour
    {
        public float brightness;
    }
    public class Animation : Behaviour
    {
        public bool isPlaying;
        public bool Play() => isPlaying = true;
    }
    public class Camera : Behaviour
    {
        /// <summary>The camera on the active object tagged "MainCamera".</summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>No scene files to stream: the load is done at once.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Application.LoadLevel(sceneBuildIndex);
            return new AsyncOperation { isDone = true, progress = 1 };
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }

    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        string userName { get; }
        Texture2D image { get; }
    }

    /// <summary>The platform before any is activated: it has no sign-in service, so sign-in fails.</summary>
    public sealed class NoPlatform : ISocialPlatform, ILocalUser
    {
        public ILocalUser localUser => this;
        public void Authenticate(Action<bool> callback) => callback(false);
        public string userName => "";
        public Texture2D image => null;
    }
}
