// A plain stand-in for the Unity engine: PlayerPrefs, Resources, JsonUtility, Application, Debug, audio and assets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Kept in a file of the working folder, written on each change, so it lasts from one run to the next.</summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.json";
        static Dictionary<string, JsonElement> prefs;

        static Dictionary<string, JsonElement> Prefs => prefs ??= System.IO.File.Exists(File)
            ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File))
            : new Dictionary<string, JsonElement>();

        public static int GetInt(string key) =>
            Prefs.TryGetValue(key, out var value) && value.ValueKind == JsonValueKind.Number ? value.GetInt32() : 0;

        public static string GetString(string key, string defaultValue = "") =>
            Prefs.TryGetValue(key, out var value) && value.ValueKind == JsonValueKind.String ? value.GetString() : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        static void Set(string key, object value)
        {
            Prefs[key] = JsonSerializer.SerializeToElement(value);
            Save();
        }

        static void Save() => System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Prefs));
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Host-facing: makes the object an asset under that path; a GameObject leaves the scene and never runs.</summary>
        public static void Register(string path, Object asset)
        {
            assets[path] = asset;
            if (asset is GameObject go)
            {
                Engine.scene.Remove(go);
            }
        }

        public static Object Load(string path) => assets.TryGetValue(path, out var asset) ? asset : null;

        public static T[] LoadAll<T>(string path) => assets.Where(a => a.Key.StartsWith(path)).Select(a => a.Value).OfType<T>().ToArray();

        public static Object[] FindObjectsOfTypeAll(Type type) =>
            Engine.scene.Concat(assets.Values).Where(type.IsInstanceOfType).ToArray();
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }

    public enum SystemLanguage
    {
        Arabic,
        Chinese,
        English,
        French,
        German,
        Italian,
        Japanese,
        Korean,
        Russian,
        Spanish,
        Unknown
    }

    public static class Application
    {
        public static bool isPlaying { get; internal set; }
        public static event Action quitting;

        /// <summary>The language of the current UI culture, Unknown when it names none of these.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                var culture = CultureInfo.CurrentUICulture;
                while (!culture.Parent.Equals(CultureInfo.InvariantCulture))
                {
                    culture = culture.Parent;
                }
                return Enum.TryParse(culture.EnglishName.Split(' ')[0], out SystemLanguage language) ? language : SystemLanguage.Unknown;
            }
        }

        /// <summary>No browser here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public class AudioSource : Component
    {
        /// <summary>No sound device here: it does nothing.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
        }
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    public class AudioClip : Object
    {
    }
}
