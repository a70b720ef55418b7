// Stand-in for Unity's Application, PlayerPrefs, Resources, TextAsset and Debug on this machine: the data
// folder comes from the SWIPEROO_DATA setting, the resources from the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Those of Unity's system languages that the game has (Urdu is not one of Unity's), and Unknown.</summary>
    public enum SystemLanguage
    {
        Arabic, Chinese, Dutch, English, French, German, Greek, Hebrew, Indonesian, Italian, Japanese, Korean,
        Polish, Portuguese, Romanian, Russian, Spanish, Swedish, Turkish, Vietnamese, Unknown
    }

    /// <summary>The running app.</summary>
    public static class Application
    {
        public static string persistentDataPath = Environment.GetEnvironmentVariable("SWIPEROO_DATA")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Swiperoo");
        public static int targetFrameRate = -1;

        /// <summary>The machine's language, Unknown when it is not one of these.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                while (!c.Parent.Equals(CultureInfo.InvariantCulture) && !c.Equals(CultureInfo.InvariantCulture)) c = c.Parent;
                return Enum.TryParse(c.EnglishName.Split(' ')[0], out SystemLanguage l) ? l : SystemLanguage.Unknown;
            }
        }

        public static string loadedLevelName => Engine.loadedLevel;

        /// <summary>Loads the scene at the end of this frame.</summary>
        public static void LoadLevel(string name) => Engine.RequestLoad(name);

        /// <summary>The app ends: the player stops.</summary>
        public static void Quit()
        {
            Engine.Print("Application: quit");
            Engine.quit = true;
        }

        /// <summary>The device's browser: prints the address it would open.</summary>
        public static void OpenURL(string url) => Engine.Print("Application: open " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("[log] " + message);
    }

    /// <summary>Small saved values, kept in a file under persistentDataPath so the next start sees them.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        static Dictionary<string, JsonElement> Values => values ??= File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
            : new Dictionary<string, JsonElement>();

        internal static void Reload() => values = null;

        static void Set(string key, object value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out int i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
    }

    /// <summary>A text file from Resources; ToString gives its text, as in Unity.</summary>
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
        public override string ToString() => text;
    }

    /// <summary>Assets shipped with the game, from the Resources folder beside the program.</summary>
    public static class Resources
    {
        /// <summary>A TextAsset for .txt or .json, a Texture2D for .png, null when there is none.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach (string ext in new[] { ".txt", ".json" })
                if (File.Exists(file + ext)) return new TextAsset(File.ReadAllText(file + ext)) { name = Path.GetFileName(path) };
            if (!File.Exists(file + ".png")) return null;
            var texture = new Texture2D(1, 1) { name = Path.GetFileName(path) };
            texture.LoadImage(File.ReadAllBytes(file + ".png"));
            return texture;
        }
    }
}
