// Stand-in for UnityEngine.Random, ColorUtility and PlayerPrefs (persisted to a file in Application.persistentDataPath).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Backs Random with one unseeded System.Random, ColorUtility with hex conversion through
    /// Color32, and PlayerPrefs with a lock-guarded JSON dictionary that is loaded lazily and
    /// rewritten through a temporary file.
    /// </summary>
    public static class Random
    {
        private static readonly System.Random s_Random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : s_Random.Next(minInclusive, maxExclusive);
        /// <summary>
        /// Unity's float Range can return the maximum; NextDouble stays below 1, so here
        /// maxInclusive is never returned unless it equals minInclusive.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)s_Random.NextDouble() * (maxInclusive - minInclusive);
        /// <summary>
        /// Unity's value can be 1.0; here it lies in [0, 1).
        /// </summary>
        public static float value => (float)s_Random.NextDouble();
    }

    public static class ColorUtility
    {
        private static string Hex(float f) => ((Color32)new Color(f, 0f, 0f, 0f)).r.ToString("X2");

        public static string ToHtmlStringRGB(Color color) => Hex(color.r) + Hex(color.g) + Hex(color.b);
        public static string ToHtmlStringRGBA(Color color) => ToHtmlStringRGB(color) + Hex(color.a);

        // Accepts #RGB, #RGBA, #RRGGBB, #RRGGBBAA and the basic colour names.
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = new Color(0f, 0f, 0f, 1f);
            if (string.IsNullOrEmpty(htmlString)) return false;
            string s = htmlString.Trim();
            if (!s.StartsWith("#"))
            {
                // Unity also accepts names such as cyan, magenta, orange and purple; here those
                // give false.
                switch (s.ToLowerInvariant())
                {
                    case "red": color = new Color(1f, 0f, 0f, 1f); return true;
                    case "green": color = new Color(0f, 1f, 0f, 1f); return true;
                    case "blue": color = new Color(0f, 0f, 1f, 1f); return true;
                    case "white": color = Color.white; return true;
                    case "black": color = Color.black; return true;
                    case "yellow": color = new Color(1f, 0.921568632f, 0.0156862754f, 1f); return true;
                    case "grey":
                    case "gray": color = new Color(0.5f, 0.5f, 0.5f, 1f); return true;
                    case "clear": color = Color.clear; return true;
                    default: return false;
                }
            }
            s = s.Substring(1);
            if (s.Length == 3 || s.Length == 4)
            {
                string e = "";
                foreach (char ch in s) e += new string(ch, 2);
                s = e;
            }
            if (s.Length != 6 && s.Length != 8) return false;
            if (!uint.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v)) return false;
            if (s.Length == 6) v = (v << 8) | 0xFF;
            color = new Color32((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
            return true;
        }
    }

    public static class PlayerPrefs
    {
        private static readonly object s_Lock = new object();
        private static Dictionary<string, JsonElement> s_Values;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        private static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (s_Values != null) return s_Values;
                s_Values = new Dictionary<string, JsonElement>();
                try
                {
                    if (File.Exists(FilePath))
                        s_Values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) ?? s_Values;
                }
                catch (Exception e)
                {
                    Debug.LogWarning("PlayerPrefs: could not read " + FilePath + ": " + e.Message);
                }
                return s_Values;
            }
        }

        private static void Set(string key, object value)
        {
            lock (s_Lock)
            {
                // Unity keeps changes in memory until Save or quit, while this stub rewrites the
                // whole file on every set and delete.
                Values[key] = JsonSerializer.SerializeToElement(value);
                Save();
            }
        }

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue)
        {
            lock (s_Lock)
                return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int v) ? v : defaultValue;
        }

        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue)
        {
            lock (s_Lock)
                return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetSingle(out float v) ? v : defaultValue;
        }

        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue)
        {
            lock (s_Lock)
                return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        }

        public static bool HasKey(string key)
        {
            lock (s_Lock) return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            lock (s_Lock)
            {
                if (Values.Remove(key)) Save();
            }
        }

        public static void DeleteAll()
        {
            lock (s_Lock)
            {
                Values.Clear();
                Save();
            }
        }

        public static void Save()
        {
            lock (s_Lock)
            {
                if (s_Values == null) return;
                string tmp = FilePath + ".tmp";
                File.WriteAllText(tmp, JsonSerializer.Serialize(s_Values));
                File.Move(tmp, FilePath, true);
            }
        }
    }
}
