/*
 * Reads an INI-style file once into nested dictionaries keyed by section and then by key, and
 * GetSetting looks up values from them. Both lookups use the default string comparer, so they are
 * case-sensitive.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ThermalGUI
{
    public class IniParser
    {
        private Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>();

        public IniParser(string path)
        {
            // Lines that come before the first section header are skipped, because section is
            // still null.
            Dictionary<string, string> section = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2);
                    // A repeated header reuses the existing dictionary, so its keys merge with the
                    // earlier block.
                    if (!sections.TryGetValue(name, out section))
                    {
                        section = new Dictionary<string, string>();
                        sections.Add(name, section);
                    }
                }
                else if (section != null && line.Contains("="))
                {
                    int eq = line.IndexOf('=');
                    // The line is split at the first '=', so "a = b=c" gives key "a" and value
                    // "b=c". A later duplicate key overwrites the earlier value.
                    section[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
        }

        public string GetSetting(string section, string key)
        {
            Dictionary<string, string> keys;
            string value;
            if (sections.TryGetValue(section, out keys) && keys.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }
    }
}
