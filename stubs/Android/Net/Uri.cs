// Stand-in for Android.Net.Uri (Mono.Android): a parsed address; parsing never fails, as on Android.
namespace Android.Net
{
    public partial class Uri : Java.Lang.Object
    {
        private readonly string text;

        private Uri(string text) { this.text = text; }

        public static Uri Parse(string uriString) => new Uri(uriString);

        /// <summary>The decoded path: what lies between the authority and the query or fragment.</summary>
        public string Path =>
            System.Uri.TryCreate(text, System.UriKind.Absolute, out var uri) && !uri.IsFile
                ? System.Uri.UnescapeDataString(uri.AbsolutePath)
                : text?.Split('?', '#')[0];

        public override string ToString() => text;
    }
}
