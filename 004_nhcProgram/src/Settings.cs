using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using DORBEZO;

namespace NHC_PROGRAM
{
    /// <summary>The backend's settings file (nhc.settings, a SettingsBundle by key), written at each change.</summary>
    public static class Settings
    {
        public const string FileName = "nhc.settings";

        private static readonly object sync = new object();
        private static Dictionary<string, object> values;

        public static string FilePath { get { return Path.Combine(Host.Directory, FileName); } }

        public static T Get<T>(string key, T fallback)
        {
            lock (sync)
            {
                object value;
                if (Values.TryGetValue(key, out value) && value is T)
                    return (T)value;
                return fallback;
            }
        }

        public static bool Contains(string key)
        {
            lock (sync)
                return Values.ContainsKey(key);
        }

        public static void Set(string key, object value)
        {
            lock (sync)
            {
                Values[key] = value;
                Save();
            }
        }

        public static void Remove(string key)
        {
            lock (sync)
            {
                if (Values.Remove(key))
                    Save();
            }
        }

        /// <summary>The keys that start with prefix.</summary>
        public static List<string> Keys(string prefix)
        {
            lock (sync)
            {
                var keys = new List<string>();
                foreach (string key in Values.Keys)
                {
                    if (key.StartsWith(prefix, StringComparison.Ordinal))
                        keys.Add(key);
                }
                return keys;
            }
        }

        /// <summary>A deep copy (what a client receives is its own, as from a service).</summary>
        public static T Copy<T>(T value)
        {
            if (value == null)
                return value;
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, value);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                    Load();
                return values;
            }
        }

        /// <summary>(Re)reads the file; a missing or unreadable file gives empty settings.</summary>
        public static void Load()
        {
            lock (sync)
            {
                values = new Dictionary<string, object>();
                if (!File.Exists(FilePath))
                    return;
                try
                {
                    var formatter = new BinaryFormatter();
                    Definitions.Bundles.SettingsBundle bundle;
                    using (var stream = File.OpenRead(FilePath))
                        bundle = (Definitions.Bundles.SettingsBundle)formatter.Deserialize(stream);
                    for (int i = 0; i < bundle.Names.Count && i < bundle.Payloads.Count; i++)
                    {
                        using (var payload = new MemoryStream(bundle.Payloads[i]))
                            values[bundle.Names[i]] = formatter.Deserialize(payload);
                    }
                }
                catch (Exception)
                {
                    values.Clear();
                }
            }
        }

        public static void Save()
        {
            lock (sync)
            {
                if (values == null)
                    return;
                var formatter = new BinaryFormatter();
                var bundle = new Definitions.Bundles.SettingsBundle();
                foreach (var pair in values)
                {
                    if (pair.Value == null)
                        continue;
                    using (var payload = new MemoryStream())
                    {
                        formatter.Serialize(payload, pair.Value);
                        bundle.Names.Add(pair.Key);
                        bundle.Payloads.Add(payload.ToArray());
                    }
                }
                try
                {
                    using (var stream = File.Create(FilePath))
                        formatter.Serialize(stream, bundle);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        internal static void Unload()
        {
            lock (sync)
                values = null;
        }
    }
}
