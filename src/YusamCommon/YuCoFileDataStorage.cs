/*
 * Loads a key=value text file into a string dictionary once, then serves typed reads and writes
 * from memory. Reads and writes convert through Convert in the invariant culture, so a saved file
 * reads the same under any locale. Nothing reaches disk until Save rewrites the whole file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace YusamCommon
{
    /// <summary>
    /// Data storage kept in a text file of "key=value" lines (invariant culture). Values change in
    /// memory; Save writes the file.
    /// </summary>
    public class YuCoFileDataStorage : IYuCoDataStorage
    {
        private readonly string _path;
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        /// <summary>
        /// Reads the file if it exists.
        /// </summary>
        public YuCoFileDataStorage(string path)
        {
            _path = path;
            if (!File.Exists(path))
            {
                return;
            }

            foreach (var line in File.ReadAllLines(path))
            {
                // Splits at the first '=', so "a=b=c" gives key "a" and value "b=c". Lines with no
                // '=' (-1) or an empty key (0) are skipped, and a later duplicate key wins.
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    _values[line.Substring(0, split)] = line.Substring(split + 1);
                }
            }
        }

        public T GetParameter<T>(string key, T defaultValue)
        {
            if (!_values.TryGetValue(key, out var text))
            {
                return defaultValue;
            }

            try
            {
                // Only FormatException falls back to defaultValue. For example, "300" read as byte
                // raises OverflowException, which reaches the caller.
                return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return defaultValue;
            }
        }

        public void SetParameter<T>(string key, T value)
        {
            _values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public void Save()
        {
            var lines = new List<string>();
            foreach (var pair in _values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }

            // GetFullPath gives even a bare file name a parent folder, and creating a folder that
            // already exists does nothing.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path)));
            File.WriteAllLines(_path, lines);
        }
    }
}
