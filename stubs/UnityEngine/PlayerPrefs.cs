/*
 * Stand-in for Unity's PlayerPrefs: integer values by key, kept in a text file of key=value lines
 * that Save writes and the first read after a change of FilePath reads back.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> _values;
        private static string _filePath = "playerprefs.txt";

        public static string FilePath
        {
            get { return _filePath; }
            set
            {
                _filePath = value;
                _values = null;
            }
        }

        private static Dictionary<string, int> Values
        {
            get
            {
                if (_values != null) return _values;
                _values = new Dictionary<string, int>();
                if (!File.Exists(_filePath)) return _values;
                foreach (var line in File.ReadAllLines(_filePath))
                {
                    var at = line.LastIndexOf('=');
                    if (at > 0) _values[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
                }
                return _values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        /// <summary>
        /// Values reach the file only here; Unity also writes them when the application quits,
        /// which this stub never does.
        /// </summary>
        public static void Save()
        {
            File.WriteAllLines(_filePath, Values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
