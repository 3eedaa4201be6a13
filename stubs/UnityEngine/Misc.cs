// Stand-in for the Unity engine (not rebuilt): Screen, Camera, Debug, PlayerPrefs, Application, Handheld, renderers, audio, assets.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }

    /// <summary>Each call prints one line to Console.Out.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception e)
        {
            string at = e.StackTrace == null ? "" : " " + e.StackTrace.Split('\n')[0].Trim();
            Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + at);
        }
    }

    /// <summary>
    /// "PlayerPrefs.txt" in the working folder, one key=value a line, both URL-escaped (so "=" and
    /// newlines are safe). Loaded on first use, rewritten on every change. Ints and strings share
    /// one key space: GetInt of a value that is not an int gives the default.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> data;

        static Dictionary<string, string> D
        {
            get
            {
                if (data != null) return data;
                data = new Dictionary<string, string>();
                if (File.Exists(FileName))
                    foreach (string l in File.ReadAllLines(FileName))
                    {
                        int i = l.IndexOf('=');
                        if (i > 0) data[Uri.UnescapeDataString(l.Substring(0, i))] = Uri.UnescapeDataString(l.Substring(i + 1));
                    }
                return data;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return D.TryGetValue(key, out string v) && int.TryParse(v, out int n) ? n : defaultValue; }
        public static void SetInt(string key, int value) { D[key] = value.ToString(System.Globalization.CultureInfo.InvariantCulture); Save(); }
        public static void DeleteAll() { D.Clear(); Save(); }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in D) lines.Add(Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value));
            File.WriteAllLines(FileName, lines);
        }
    }

    public static class Application
    {
        /// <summary>Set by Quit; the host (or a test) may set it back to false.</summary>
        public static bool isQuitting;
        /// <summary>
        /// Unlike Unity, where Quit closes the player, this only prints a line and sets isQuitting,
        /// and the process keeps running.
        /// </summary>
        public static void Quit() { Console.WriteLine("Application.Quit"); isQuitting = true; }
    }

    public static class Handheld
    {
        /// <summary>
        /// Prints a line where Unity would vibrate the device.
        /// </summary>
        public static void Vibrate() { Console.WriteLine("[vibrate]"); }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Material source) { color = source.color; name = source.name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        Material mat;
        /// <summary>This renderer's own material, made on first use from sharedMaterial (or white).</summary>
        public Material material
        {
            get { return mat ?? (mat = sharedMaterial != null ? new Material(sharedMaterial) : new Material()); }
            set { mat = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        public float time = 1;
        /// <summary>
        /// Does nothing here, while Unity's Clear removes all points of the trail.
        /// </summary>
        public void Clear() { }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Animator : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute, loop;
        public float volume = 1;
        /// <summary>
        /// Plays nothing: it prints the clip name unless muted or without a clip, and volume and
        /// loop are never read, whereas Unity plays the audio.
        /// </summary>
        public void Play() { if (!mute && clip != null) Console.WriteLine("[music] " + clip.name); }
        public void Stop() { }
        public void PlayOneShot(AudioClip clip) { if (!mute && clip != null) Console.WriteLine("[sound] " + clip.name); }
    }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Texture2D : Object
    {
        Color[] px;
        public int width { get; private set; }
        public int height { get; private set; }

        /// <summary>All pixels opaque white.</summary>
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            px = new Color[width * height];
            Array.Fill(px, Color.white);
        }

        /// <summary>Coordinates are clamped to the texture.</summary>
        public Color GetPixel(int x, int y) { return px[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) px[y * width + x] = color; }
        /// <summary>
        /// Empty, since pixels are read straight from the array here, whereas Unity uploads pixel
        /// changes to the GPU only on Apply.
        /// </summary>
        public void Apply() { }

        public Texture2D Clone()
        {
            var t = new Texture2D(width, height) { name = name };
            px.CopyTo(t.px, 0);
            return t;
        }
    }
}
