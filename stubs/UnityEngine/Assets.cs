// Stand-in for Unity's assets and the components that play them: Resources, TextAsset, AudioClip,
// Texture2D, AudioSource, Animation, and AndroidJavaObject for the more-games plug-in. Files come
// from the game's Resources folder copied next to the program; prefabs are registered by the host.
// Sounds and clips are not rendered: they keep time and print what they play.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>The host registers each prefab's builder under its Resources path.</summary>
        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            prefabs[path] = new GameObject(Path.GetFileName(path), build);
        }

        internal static void Clear() { prefabs.Clear(); loaded.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type type)
        {
            if (prefabs.TryGetValue(path, out var prefab)) return prefab;
            if (loaded.TryGetValue(path, out var asset)) return type.IsInstanceOfType(asset) ? asset : null;
            string dir = Path.Combine(root, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            foreach (var file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
            {
                if (Path.GetFileNameWithoutExtension(file) != Path.GetFileName(path)) continue;
                switch (Path.GetExtension(file).ToLowerInvariant())
                {
                    case ".bytes": case ".txt": asset = new TextAsset { bytes = File.ReadAllBytes(file) }; break;
                    case ".ogg": case ".wav": case ".mp3": asset = new AudioClip(); break;
                    case ".png": case ".jpg": asset = new Texture2D(0, 0); break;
                    default: continue;
                }
                asset.name = Path.GetFileName(path);
                loaded[path] = asset;
                return type.IsInstanceOfType(asset) ? asset : null;
            }
            return null;
        }
    }

    public class TextAsset : Object
    {
        public byte[] bytes;
    }

    public class AudioClip : Object { }

    public enum TextureFormat { ARGB32, RGBA32 }
    public enum FilterMode { Point, Bilinear }

    public class Texture : Object
    {
        public FilterMode filterMode;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("[audio] play " + (clip == null ? "nothing" : clip.name) + (loop ? " (loop)" : ""));
        }

        public void Stop()
        {
            if (isPlaying) Debug.Log("[audio] stop " + (clip == null ? "nothing" : clip.name));
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Debug.Log("[audio] effect " + (oneShot == null ? "nothing" : oneShot.name));
        }
    }

    /// <summary>Clips are given by the host: a name, a length and the event sent when it ends.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, (float length, string endEvent)> clips = new Dictionary<string, (float, string)>();
        string playing;
        float elapsed;

        public void AddClip(string name, float length, string endEvent)
        {
            clips[name] = (length, endEvent);
        }

        public bool Play(string name)
        {
            if (!clips.ContainsKey(name)) return false;
            playing = name;
            elapsed = 0;
            return true;
        }

        public void Stop() { playing = null; }

        public bool isPlaying { get { return playing != null; } }

        void Update()
        {
            if (playing == null) return;
            elapsed += Time.deltaTime;
            var clip = clips[playing];
            if (elapsed + 1e-4f < clip.length) return;
            playing = null;
            if (clip.endEvent != null) SendMessage(clip.endEvent, null, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// The more-games plug-in's Java class. init accepts and keeps the receiver; getData answers it
    /// with no data (the cross-promotion server is not rebuilt); callShop and searchShop print the
    /// store page they would open.
    /// </summary>
    public class AndroidJavaObject
    {
        static string receiver, receiverMethod;
        readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return methodName == "init" ? (T)(object)true : default(T);
        }

        public void Call(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "init":
                    receiver = (string)args[0];
                    receiverMethod = (string)args[1];
                    break;
                case "getData":
                    var target = GameObject.Find(receiver);
                    if (target != null) target.SendMessage(receiverMethod, "", SendMessageOptions.DontRequireReceiver);
                    break;
                case "callShop":
                    Debug.Log("[" + className + "] open the store page of " + args[0]);
                    break;
                case "searchShop":
                    Debug.Log("[" + className + "] open the store search page");
                    break;
            }
        }
    }
}
