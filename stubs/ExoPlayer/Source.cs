// Stand-in for the Com.Google.Android.Exoplayer2 media sources (Xamarin ExoPlayer 2.11 bindings): each
// source keeps the address and tag it was made with, and the windows a player plays from it (one
// per source; a concatenation plays its sources' windows in turn; an ads source plays its content,
// as no ad is ever loaded). Nothing is fetched.
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Com.Google.Android.Exoplayer2.Drm;
using Com.Google.Android.Exoplayer2.Source.Ads;
using Com.Google.Android.Exoplayer2.Upstream;
using Uri = Android.Net.Uri;

namespace Com.Google.Android.Exoplayer2.Source
{
    public partial interface IMediaSource { }

    public abstract partial class BaseMediaSource : Java.Lang.Object, IMediaSource
    {
        internal BaseMediaSource(Uri uri, Java.Lang.Object tag)
        {
            Uri = uri;
            Tag = tag;
        }

        internal Uri Uri { get; }

        internal Java.Lang.Object Tag { get; }

        /// <summary>The windows a player plays from this source, in order.</summary>
        internal virtual IReadOnlyList<BaseMediaSource> Windows => new[] { this };
    }

    public partial interface IMediaSourceFactory
    {
        IMediaSource CreateMediaSource(Uri uri);

        int[] GetSupportedTypes();

        IMediaSourceFactory SetDrmSessionManager(IDrmSessionManager drmSessionManager);
    }

    public sealed partial class ProgressiveMediaSource : BaseMediaSource
    {
        private ProgressiveMediaSource(Uri uri, Java.Lang.Object tag) : base(uri, tag) { }

        public sealed partial class Factory : Java.Lang.Object
        {
            private Java.Lang.Object tag;

            /// <summary>
            /// The data source factory is ignored in this stub, while ExoPlayer loads the media
            /// through it.
            /// </summary>
            public Factory(IDataSourceFactory dataSourceFactory) { }

            public Factory SetTag(Java.Lang.Object tag)
            {
                this.tag = tag;
                return this;
            }

            public ProgressiveMediaSource CreateMediaSource(Uri uri) => new ProgressiveMediaSource(uri, tag);
        }
    }

    public partial class ConcatenatingMediaSource : BaseMediaSource
    {
        private readonly IReadOnlyList<BaseMediaSource> windows;

        public ConcatenatingMediaSource(params IMediaSource[] mediaSources) : base(null, null)
        {
            windows = mediaSources.OfType<BaseMediaSource>().SelectMany(s => s.Windows).ToList();
        }

        internal override IReadOnlyList<BaseMediaSource> Windows => windows;
    }

    public partial class TrackGroupArray : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Source.Ads
{
    public partial interface IAdsLoader
    {
        void Release();
    }

    public partial interface IAdsLoaderAdViewProvider
    {
        ViewGroup AdViewGroup { get; }

        View[] GetAdOverlayViews();
    }

    public partial interface IAdsLoaderEventListener { }

    /// <summary>Content with ads from an ads loader; no ad is loaded, so it plays as its content.</summary>
    public sealed partial class AdsMediaSource : BaseMediaSource
    {
        private readonly IMediaSource content;

        public AdsMediaSource(IMediaSource contentMediaSource, IMediaSourceFactory adMediaSourceFactory, IAdsLoader adsLoader, IAdsLoaderAdViewProvider adViewProvider) : base(null, null)
        {
            content = contentMediaSource;
        }

        internal override IReadOnlyList<BaseMediaSource> Windows => (content as BaseMediaSource)?.Windows ?? new BaseMediaSource[0];
    }
}

namespace Com.Google.Android.Exoplayer2.Source.Hls
{
    public partial interface IHlsExtractorFactory { }

    public sealed partial class DefaultHlsExtractorFactory : Java.Lang.Object, IHlsExtractorFactory
    {
        public DefaultHlsExtractorFactory(int payloadReaderFactoryFlags, bool exposeCea608WhenMissingDeclarations) { }
    }

    public sealed partial class HlsMediaSource : BaseMediaSource
    {
        private HlsMediaSource(Uri uri, Java.Lang.Object tag) : base(uri, tag) { }

        public sealed partial class Factory : Java.Lang.Object
        {
            private Java.Lang.Object tag;

            public Factory(IDataSourceFactory dataSourceFactory) { }

            public Factory SetTag(Java.Lang.Object tag)
            {
                this.tag = tag;
                return this;
            }

            /// <summary>
            /// The extractor factory is ignored here; ExoPlayer's HLS factory uses it to read the
            /// segments.
            /// </summary>
            public Factory SetExtractorFactory(IHlsExtractorFactory extractorFactory) => this;

            public HlsMediaSource CreateMediaSource(Uri uri) => new HlsMediaSource(uri, tag);
        }
    }
}

namespace Com.Google.Android.Exoplayer2.Source.Dash
{
    public partial interface IDashChunkSourceFactory { }

    public partial class DefaultDashChunkSource : Java.Lang.Object
    {
        public sealed partial class Factory : Java.Lang.Object, IDashChunkSourceFactory
        {
            public Factory(IDataSourceFactory dataSourceFactory) { }
        }
    }

    public sealed partial class DashMediaSource : BaseMediaSource
    {
        private DashMediaSource(Uri uri, Java.Lang.Object tag) : base(uri, tag) { }

        public sealed partial class Factory : Java.Lang.Object
        {
            private Java.Lang.Object tag;

            public Factory(IDashChunkSourceFactory chunkSourceFactory, IDataSourceFactory manifestDataSourceFactory) { }

            public Factory SetTag(Java.Lang.Object tag)
            {
                this.tag = tag;
                return this;
            }

            /// <summary>
            /// The DRM session manager is ignored in this stub; ExoPlayer's DASH factory uses it
            /// for protected content.
            /// </summary>
            public Factory SetDrmSessionManager(IDrmSessionManager drmSessionManager) => this;

            public DashMediaSource CreateMediaSource(Uri uri) => new DashMediaSource(uri, tag);
        }
    }
}

namespace Com.Google.Android.Exoplayer2.Source.Smoothstreaming
{
    public partial interface ISsChunkSourceFactory { }

    public partial class DefaultSsChunkSource : Java.Lang.Object
    {
        public sealed partial class Factory : Java.Lang.Object, ISsChunkSourceFactory
        {
            public Factory(IDataSourceFactory dataSourceFactory) { }
        }
    }

    public sealed partial class SsMediaSource : BaseMediaSource
    {
        private SsMediaSource(Uri uri, Java.Lang.Object tag) : base(uri, tag) { }

        public sealed partial class Factory : Java.Lang.Object
        {
            private Java.Lang.Object tag;

            public Factory(ISsChunkSourceFactory chunkSourceFactory, IDataSourceFactory manifestDataSourceFactory) { }

            public Factory SetTag(Java.Lang.Object tag)
            {
                this.tag = tag;
                return this;
            }

            /// <summary>
            /// Ignored here as well, unlike ExoPlayer.
            /// </summary>
            public Factory SetDrmSessionManager(IDrmSessionManager drmSessionManager) => this;

            public SsMediaSource CreateMediaSource(Uri uri) => new SsMediaSource(uri, tag);
        }
    }
}

namespace Com.Google.Android.Exoplayer2.Drm
{
    public partial interface IDrmSessionManager
    {
        private static readonly IDrmSessionManager dummy = new Dummy();

        /// <summary>The manager for content without DRM.</summary>
        static IDrmSessionManager DummyDrmSessionManager => dummy;

        private sealed class Dummy : Java.Lang.Object, IDrmSessionManager { }
    }
}

namespace Com.Google.Android.Exoplayer2.Extractor.TS
{
    public sealed partial class DefaultTsPayloadReaderFactory : Java.Lang.Object
    {
        public const int FlagAllowNonIdrKeyframes = 1;
    }
}
