/*
 * Load parses a file into a string dictionary, and Append merges new pairs into that result and
 * writes the whole file back; both find the file through getPath.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

namespace IniZone
{
    // key=value files, one pair a line, under persistentDataPath
    public class IniFile
    {
        public static Dictionary<string, string> Load(string file_name, bool is_persistent)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            string path = getPath(file_name);
            // A missing file gives an empty dictionary, so Append then creates the file.
            if (!File.Exists(path))
            {
                return data;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                // Lines with no '=' or starting with it are skipped; the split is at the first
                // '=', so "a=b=c" gives key "a" and value "b=c".
                if (eq > 0)
                {
                    // A repeated key keeps its last line's value.
                    data[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
            }
            return data;
        }

        // adds the pairs to the file, replacing the values of keys it already has
        public static void Append(string file_name, Dictionary<string, string> dic, bool is_persistent)
        {
            Dictionary<string, string> data = Load(file_name, is_persistent);
            foreach (KeyValuePair<string, string> pair in dic)
            {
                data[pair.Key] = pair.Value;
            }
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in data)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(getPath(file_name), lines);
        }

        private static string getPath(string file_name)
        {
            return Path.Combine(Application.persistentDataPath, file_name);
        }
    }
}
