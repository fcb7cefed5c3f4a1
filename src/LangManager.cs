using System;
using System.Collections.Generic;
using System.IO;

namespace LangZone {

    /// <summary>
    /// The game's texts by key, read once from Resources/Lang.txt (one "key=text" a line).
    /// </summary>
    public class LangManager {

        private const string FILE_NAME_LANG = "Lang.txt";

        private static Dictionary<string, string> texts;

        public static void initLang() {
            if (texts != null) {
                return;
            }
            texts = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", FILE_NAME_LANG))) {
                int eq = line.IndexOf('=');
                if (eq > 0) {
                    texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
        }

        // A key without a text shows as the key itself.
        public static string getSRText(string key) {
            initLang();
            string text;
            return texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
