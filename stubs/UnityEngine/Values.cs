// Stand-in for UnityEngine's value types and static services (Vector2, Vector3, Color, Mathf,
// Random, Time, Screen, Input, Application, Debug) and the attributes and enums the game uses.
// Input, Time and the save folder are fed by the host; nothing here talks to a device.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public static Color Lerp(Color x, Color y, float t)
        {
            return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        /// <summary>An int in [min, max): max is excluded, as in Unity.</summary>
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// This stub fixes the screen at 640 by 1066 and its SetResolution changes nothing, while
        /// Unity reports the real window size.
        /// </summary>
        public static int width { get { return 640; } }
        public static int height { get { return 1066; } }
        public static void SetResolution(int width, int height, bool fullscreen) { }
    }

    public enum KeyCode { None, Escape, Return, Space, Menu }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum Space { World, Self }
    public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }
    public enum SystemLanguage { English, Korean, Japanese, Chinese, French, German, Spanish, Italian, Portuguese, Russian, Unknown }

    /// <summary>Touch and keys, fed by the host: screen pixels from the bottom left, button 0 only.</summary>
    public static class Input
    {
        static bool mouseDown, mouseHeld, mouseUp;
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// In this stub only button 0 ever reads as pressed, while Unity also reports buttons 1 and
        /// 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

        public static void ResetInputAxes() { EndFrame(); }

        public static void Touch(float x, float y) { mousePosition = new Vector3(x, y, 0); mouseDown = mouseHeld = true; }
        public static void Drag(float x, float y) { mousePosition = new Vector3(x, y, 0); }
        public static void Release() { mouseHeld = false; mouseUp = true; }
        public static void PressKey(KeyCode key) { keysDown.Add(key); }
        public static void ReleaseKey(KeyCode key) { keysUp.Add(key); }

        internal static void EndFrame() { keysDown.Clear(); keysUp.Clear(); mouseDown = mouseUp = false; }
        internal static void Clear() { EndFrame(); mouseHeld = false; mousePosition = Vector3.zero; }
    }

    public static class Application
    {
        /// <summary>The save folder the host is given.</summary>
        public static string persistentDataPath { get; set; }
        public static string dataPath { get { return AppContext.BaseDirectory; } }
        /// <summary>
        /// This stub always reports Android and never the editor, while Unity reports the platform
        /// actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }

        /// <summary>From the machine's locale (LC_ALL, LC_MESSAGES or LANG, e.g. ko_KR.UTF-8).</summary>
        public static SystemLanguage systemLanguage
        {
            // This stub reads the language from locale environment variables and falls back to
            // English, while Unity asks the operating system.
            get
            {
                string locale = null;
                foreach (var name in new[] { "LC_ALL", "LC_MESSAGES", "LANG" })
                    if (string.IsNullOrEmpty(locale)) locale = Environment.GetEnvironmentVariable(name);
                if (string.IsNullOrEmpty(locale) || locale.Length < 2) return SystemLanguage.English;
                switch (locale.Substring(0, 2).ToLowerInvariant())
                {
                    case "ko": return SystemLanguage.Korean;
                    case "ja": return SystemLanguage.Japanese;
                    case "zh": return SystemLanguage.Chinese;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "es": return SystemLanguage.Spanish;
                    case "it": return SystemLanguage.Italian;
                    case "pt": return SystemLanguage.Portuguese;
                    case "ru": return SystemLanguage.Russian;
                    default: return SystemLanguage.English;
                }
            }
        }

        /// <summary>
        /// In this stub OpenURL and Quit only log, while Unity opens the URL and ends the player.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("[OpenURL] " + url); }
        public static void Quit() { Debug.Log("[Quit]"); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("[warning] " + message); }
        public static void LogError(object message)
        {
            // This stub also passes the text to EngineLoop.LogError, which Unity's Debug.LogError
            // does not do.
            EngineLoop.LogError(message + "");
            Console.WriteLine("[error] " + message);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
