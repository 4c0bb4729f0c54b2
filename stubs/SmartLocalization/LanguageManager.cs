// Stand-in for the SmartLocalization package's LanguageManager: texts by key from the plain
// language file Resources/language.<code>.txt (key=text lines, UTF-8, "\n" for a newline, # comments).
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartLocalization
{
    public delegate void ChangeLanguageEventHandler(LanguageManager languageManager);

    public class LanguageManager
    {
        static LanguageManager instance;
        readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public static LanguageManager Instance { get { return instance ?? (instance = new LanguageManager("en")); } }
        public static bool HasInstance { get { return instance != null; } }

#pragma warning disable 0067
        /// <summary>
        /// Nothing in this stub ever raises this event, whereas SmartLocalization raises it when
        /// the language is changed.
        /// </summary>
        public event ChangeLanguageEventHandler OnChangeLanguage;
#pragma warning restore 0067

        LanguageManager(string code) { load(code); }

        public string GetTextValue(string key)
        {
            string text;
            return key != null && texts.TryGetValue(key, out text) ? text : key;
        }

        void load(string code)
        {
            texts.Clear();
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", "language." + code + ".txt");
            if (!File.Exists(path)) return;
            foreach (string raw in File.ReadAllLines(path, System.Text.Encoding.UTF8))
            {
                string line = raw.TrimEnd('\r');
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                int eq = line.IndexOf('=');
                if (eq <= 0) continue;
                texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Replace("\\n", "\n");
            }
        }
    }
}
