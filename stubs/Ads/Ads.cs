// Stand-in for the ad SDKs (Google Mobile Ads, Facebook Audience Network, AdColony, Google IMA): no
// ad is ever requested or shown. Banner views are plain views; their lifecycle calls do nothing.
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Ads
{
    public partial class AdView : ViewGroup
    {
        public AdView(Context context) : base(context) { }

        public void Resume() { }

        public void Pause() { }

        public void Destroy() { }
    }
}

namespace Xamarin.Facebook.Ads
{
    public partial class AdView : RelativeLayout
    {
        public AdView(Context context) : base(context) { }

        public void Destroy() { }
    }
}

namespace Com.Adcolony.Sdk
{
    public partial class AdColonyAdSize : Java.Lang.Object
    {
        private AdColonyAdSize() { }

        public static AdColonyAdSize Banner { get; } = new AdColonyAdSize();
    }
}

namespace Com.Google.Ads.Interactivemedia.V3.Api
{
    public partial interface IImaSdkSettings
    {
        bool AutoPlayAdBreaks { get; set; }

        bool DebugMode { get; set; }
    }

    public sealed partial class ImaSdkFactory : Java.Lang.Object
    {
        private ImaSdkFactory() { }

        public static ImaSdkFactory Instance { get; } = new ImaSdkFactory();

        public IImaSdkSettings CreateImaSdkSettings() => new Settings();

        private sealed class Settings : Java.Lang.Object, IImaSdkSettings
        {
            public bool AutoPlayAdBreaks { get; set; }

            public bool DebugMode { get; set; }
        }
    }
}
