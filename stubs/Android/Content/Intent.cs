// Stand-in for Android.Content.Intent (Mono.Android): names the activity to start (or an action such
// as opening a web address) and carries its extras.
using System;
using Android.OS;

namespace Android.Content
{
    public partial class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";

        private readonly Bundle extras = new();

        public Intent(Context packageContext, Type type) { ComponentType = type; }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>The Activity class this intent starts (new Intent(context, typeof(X))), or null.</summary>
        public Type ComponentType { get; }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        /// <summary>
        /// With no extras put this gives an empty bundle; Android gives null.
        /// </summary>
        public Bundle Extras => new Bundle(extras);

        public bool HasExtra(string name) => extras.ContainsKey(name);

        public Intent PutExtra(string name, string value) { extras.PutString(name, value); return this; }

        public Intent PutExtra(string name, int value) { extras.PutInt(name, value); return this; }

        public Intent PutExtra(string name, long value) { extras.PutLong(name, value); return this; }

        public Intent PutExtra(string name, bool value) { extras.PutBoolean(name, value); return this; }

        public string GetStringExtra(string name) => extras.GetString(name);

        public int GetIntExtra(string name, int defaultValue) => extras.GetInt(name, defaultValue);

        public long GetLongExtra(string name, long defaultValue) => extras.GetLong(name, defaultValue);

        public bool GetBooleanExtra(string name, bool defaultValue) => extras.GetBoolean(name, defaultValue);

        public override string ToString() => "Intent { " + (ComponentType?.Name ?? Action + " " + Data) + " }";
    }
}
