// Stand-in for the Unity engine's PlayerPrefs, kept in memory; the host may load and save them.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }
    }
}
