// Stand-in for the game engine (our own code, written from what src/ calls): PlayerPrefs. Values
// are kept in memory, read on first use from playerprefs.txt in Application.persistentDataPath and
// written there on Save. The file has one entry a line: a type letter (i int, f float, s string),
// a tab, the key, a tab, the value; backslash, tab, newline and carriage return in keys and values
// are written as \\ \t \n \r. Host: PlayerPrefs.Reload() forgets the values in memory, so that the
// next use reads the file again (after persistentDataPath changes).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return values;
                foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                {
                    string[] part = line.Split('\t');
                    if (part.Length != 3) continue;
                    string key = Unescape(part[1]), v = Unescape(part[2]);
                    if (part[0] == "i") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
                    else if (part[0] == "f") values[key] = float.Parse(v, CultureInfo.InvariantCulture);
                    else values[key] = v;
                }
                return values;
            }
        }

        public static void Reload() { values = null; }

        public static void Save()
        {
            if (values == null) return;
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, object> e in values)
            {
                string type = e.Value is int ? "i" : e.Value is float ? "f" : "s";
                string v = e.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : e.Value.ToString();
                text.Append(type).Append('\t').Append(Escape(e.Key)).Append('\t').Append(Escape(v)).Append('\n');
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, text.ToString(), Encoding.UTF8);
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }
    }
}
