// Stand-in for Android.Webkit.WebView (Mono.Android): a view that shows a web page. Nothing is
// fetched or run; the view keeps the address (or data) it was asked to load, and its settings.
using Android.Content;
using Android.Views;

namespace Android.Webkit
{
    public partial class WebView : ViewGroup
    {
        public WebView(Context context) : base(context) { }

        public WebSettings Settings { get; } = new WebSettings();

        /// <summary>The address last asked for: the URL given to LoadUrl, or a data: address for LoadData.</summary>
        public string Url { get; private set; }

        public void LoadUrl(string url) => Url = url;

        public void LoadData(string data, string mimeType, string encoding) => Url = "data:" + mimeType + "," + data;
    }

    public partial class WebSettings : Java.Lang.Object
    {
        internal WebSettings() { }

        public bool JavaScriptEnabled { get; set; }

        public bool DomStorageEnabled { get; set; }

        public bool MediaPlaybackRequiresUserGesture { get; set; } = true;
    }
}
