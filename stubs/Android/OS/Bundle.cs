// Stand-in for Android.OS.Bundle (Mono.Android): saved state and extras, kept as named values.
using System.Collections.Generic;

namespace Android.OS
{
    public partial class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> values = new();

        public Bundle() { }

        public Bundle(Bundle other)
        {
            if (other != null)
                values = new Dictionary<string, object>(other.values);
        }

        public ICollection<string> KeySet() => values.Keys;

        public bool ContainsKey(string key) => values.ContainsKey(key);

        public object Get(string key) => values.TryGetValue(key, out var v) ? v : null;

        public void PutString(string key, string value) => values[key] = value;

        public void PutInt(string key, int value) => values[key] = value;

        public void PutLong(string key, long value) => values[key] = value;

        public void PutBoolean(string key, bool value) => values[key] = value;

        public string GetString(string key) => Get(key) as string;

        public string GetString(string key, string defaultValue) => Get(key) as string ?? defaultValue;

        public int GetInt(string key, int defaultValue = 0) => Get(key) is int v ? v : defaultValue;

        public long GetLong(string key, long defaultValue = 0) => Get(key) is long v ? v : defaultValue;

        public bool GetBoolean(string key, bool defaultValue = false) => Get(key) is bool v ? v : defaultValue;
    }
}
