// Stand-in for the Com.Google.Android.Exoplayer2 data sources, track selection and utilities (Xamarin
// ExoPlayer 2.11 bindings): the factories and selectors a player is built with. Nothing is fetched
// and no track is chosen; Util infers a content type from a file name, as ExoPlayer does.
using System.Text.RegularExpressions;
using Android.Content;
using Uri = Android.Net.Uri;

namespace Com.Google.Android.Exoplayer2.Upstream
{
    public partial interface IDataSourceFactory { }

    public partial interface ITransferListener { }

    public sealed partial class DefaultBandwidthMeter : Java.Lang.Object, ITransferListener
    {
        private static DefaultBandwidthMeter instance;

        private DefaultBandwidthMeter() { }

        public static DefaultBandwidthMeter GetSingletonInstance(Context context) => instance ??= new DefaultBandwidthMeter();
    }

    public sealed partial class DefaultDataSourceFactory : Java.Lang.Object, IDataSourceFactory
    {
        public DefaultDataSourceFactory(Context context, ITransferListener listener, IDataSourceFactory baseDataSourceFactory) { }
    }

    public sealed partial class DefaultHttpDataSourceFactory : Java.Lang.Object, IDataSourceFactory
    {
        public DefaultHttpDataSourceFactory(string userAgent) { }
    }
}

namespace Com.Google.Android.Exoplayer2.Trackselection
{
    public partial interface ITrackSelectionFactory { }

    public abstract partial class TrackSelector : Java.Lang.Object { }

    public partial class TrackSelectionArray : Java.Lang.Object { }

    public partial class AdaptiveTrackSelection : Java.Lang.Object
    {
        public partial class Factory : Java.Lang.Object, ITrackSelectionFactory
        {
            public Factory() { }
        }
    }

    public partial class DefaultTrackSelector : TrackSelector
    {
        public DefaultTrackSelector(Context context) { }

        public DefaultTrackSelector(Parameters parameters, ITrackSelectionFactory trackSelectionFactory) { }

        /// <summary>
        /// Ignored in this stub; ExoPlayer applies the parameters to later track selections.
        /// </summary>
        public void SetParameters(ParametersBuilder parametersBuilder) { }

        public sealed partial class Parameters : Java.Lang.Object
        {
            private Parameters() { }

            public static Parameters GetDefaults(Context context) => new Parameters();
        }

        public sealed partial class ParametersBuilder : Java.Lang.Object
        {
            public ParametersBuilder(Context context) { }
        }
    }
}

namespace Com.Google.Android.Exoplayer2.Util
{
    public sealed partial class Util : Java.Lang.Object
    {
        private Util() { }

        /// <summary>
        /// ExoPlayer also adds the app's version name and the Android release; this stub leaves
        /// both out.
        /// </summary>
        public static string GetUserAgent(Context context, string applicationName) => applicationName + " (Linux;Android) ExoPlayerLib/2.11";

        /// <summary>DASH for .mpd, HLS for .m3u8, SmoothStreaming for .ism(l)[/manifest], else other.</summary>
        public static int InferContentType(Uri uri, string overrideExtension)
        {
            var name = (string.IsNullOrEmpty(overrideExtension) ? uri?.Path ?? "" : "." + overrideExtension).ToLowerInvariant();
            if (name.EndsWith(".mpd"))
                return C.TypeDash;
            if (name.EndsWith(".m3u8"))
                return C.TypeHls;
            return Regex.IsMatch(name, @"^.*\.ism(l)?(/manifest(\(.+\))?)?$") ? C.TypeSs : C.TypeOther;
        }
    }
}
