// Stand-in for Com.Google.Android.Exoplayer2.Ext.Ima (ExoPlayer's IMA extension, 2.11 bindings): an
// ads loader for a VAST ad tag. No ad is requested or played; the loader is built and released.
using Android.Content;
using Com.Google.Ads.Interactivemedia.V3.Api;
using Com.Google.Android.Exoplayer2.Source.Ads;
using Uri = Android.Net.Uri;

namespace Com.Google.Android.Exoplayer2.Ext.Ima
{
    public sealed partial class ImaAdsLoader : Java.Lang.Object, IAdsLoader
    {
        private ImaAdsLoader() { }

        public void Release() { }

        public sealed partial class Builder : Java.Lang.Object
        {
            public Builder(Context context) { }

            public Builder SetImaSdkSettings(IImaSdkSettings imaSdkSettings) => this;

            public Builder SetMediaLoadTimeoutMs(int mediaLoadTimeoutMs) => this;

            public Builder SetVastLoadTimeoutMs(int vastLoadTimeoutMs) => this;

            public ImaAdsLoader BuildForAdTag(Uri adTagUri) => new ImaAdsLoader();
        }
    }
}
