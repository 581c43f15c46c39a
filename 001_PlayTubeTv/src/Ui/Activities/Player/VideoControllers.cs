/*
 * Connects an ExoPlayer instance to the activity's PlayerView and its custom control bar, and
 * handles the bar's buttons, local video ads and IMA ads. The constructor stores the activity,
 * publishes itself in Instance and runs Initialize, which looks up the views, registers listeners
 * once and builds the player through SetPlayer. PlayVideo first calls ReleaseVideo, which releases
 * and nulls VideoPlayer, so it rebuilds the player through Initialize before it prepares a source.
 * The source comes from GetMediaSourceFromUrl, may be wrapped by CreateMediaSourceWithAds, and is
 * started by RunVideoWithAds, which can put a local ad in front with a one-second skip countdown.
 * The previous and next buttons share the ListUtils history and queue lists with other screens,
 * and the volume state outlives each player rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Google.Ads.Interactivemedia.V3.Api;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Drm;
using Com.Google.Android.Exoplayer2.Ext.Ima;
using Com.Google.Android.Exoplayer2.Extractor.TS;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Source.Ads;
using Com.Google.Android.Exoplayer2.Source.Dash;
using Com.Google.Android.Exoplayer2.Source.Hls;
using Com.Google.Android.Exoplayer2.Source.Smoothstreaming;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.UI;
using Com.Google.Android.Exoplayer2.Upstream;
using Com.Google.Android.Exoplayer2.Util;
using Com.Google.Android.Exoplayer2.Video;
using Java.Lang;
using Newtonsoft.Json;
using PlayTubeClient;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;
using PlayTubeClient.RestCalls;
using PlayTubeTv.Helpers.Controller;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.Ui.Activities.Details;
using PlayTubeTv.Ui.Activities.Options;
using PlayTubeTv.Ui.Activities.Player.MediaPlayers;
using Exception = System.Exception;
using Object = Java.Lang.Object;
using Timer = System.Timers.Timer;
using Uri = Android.Net.Uri;

namespace PlayTubeTv.Ui.Activities.Player
{
    /// <summary>
    /// Acts as the click and focus listener for every control button and as the video listener
    /// added to each new player. The newest instance is reachable through the static Instance
    /// field.
    /// </summary>
    public class VideoControllers : Object, View.IOnClickListener, View.IOnFocusChangeListener, IAdsLoaderEventListener, IAdsLoaderAdViewProvider, IVideoListener
    {
        #region Variables Basic

        /// <summary>
        /// Used for view lookups, intents, toasts, string resources and for getting back onto the
        /// UI thread from the ad timer.
        /// </summary>
        private readonly Activity ActivityContext;
        /// <summary>
        /// Overwritten by every constructor call, so it refers to the most recently created
        /// controller.
        /// </summary>
        public static VideoControllers Instance;

        /// <summary>
        /// Rebuilt by SetPlayer; ReleaseVideo releases it and sets it to null, so any use after a
        /// release must first go through Initialize.
        /// </summary>
        public SimpleExoPlayer VideoPlayer;
        public PlayerView PlayerView;
        private PlayerControlView ControlView;

        /// <summary>
        /// Used as the controller visibility listener in Initialize and added as a player listener
        /// in RunVideoWithAds.
        /// </summary>
        private PlayerEvents PlayerListener;

        public ImageButton BtnPrev, BtnPlay, BtnResume, BtnNext, BtnChannel, BtnLike, BtnDislike, BtnAddTo, BtnSpeed, BtnVolume ;
        private TextView TxtVideoTitle;
        /// <summary>
        /// While a local ad plays, AdsLayout is shown and ControlLayout and EventLayout are hidden;
        /// every other path in RunVideoWithAds and BtnSkipIntroOnClick reverses that.
        /// </summary>
        public LinearLayout AdsLayout , ControlLayout , EventLayout;
        private Button BtnVisitAds, BtnSkipAds;
        public DefaultTimeBar ProgressTimeBar;
         
        public ProgressBar LoadingProgressBar;
        /// <summary>
        /// Both resume fields are readonly and stay 0, and RunVideoWithAds uses them for the seek
        /// after each prepare.
        /// </summary>
        private readonly int ResumeWindow = 0; 
        private readonly long ResumePosition = 0; 

        /// <summary>
        /// Counts down the skip button once per second. It is set to null by the tick handler when
        /// the count ends, or by ReleaseVideo.
        /// </summary>
        private Timer TimerAds; 

        /// <summary>
        /// Set to true when the demo clip of a paid video is chosen; nothing in this class sets it
        /// back to false.
        /// </summary>
        public bool ShowRestrictedVideo;

        private IMediaSource VideoSource;
        /// <summary>
        /// Created in CreateMediaSourceWithAds and released by ReleaseAdsLoader, which ReleaseVideo
        /// runs for every new video.
        /// </summary>
        private ImaAdsLoader ImaAdsLoader;

        /// <summary>
        /// Bound to the main looper, so the delayed resets of the press flags run on the UI thread.
        /// </summary>
        private readonly Handler PressedHandler = new Handler(Looper.MainLooper); 
        /// <summary>
        /// A seek needs two presses within 2000 ms; the first press only sets one of these flags.
        /// </summary>
        private bool BackwardPressed;
        private bool ForwardPressed;

        /// <summary>
        /// The ad most recently picked from ListUtils.AdsVideoList; VisitAdsOnClick opens its Url.
        /// </summary>
        private VideoAdDataObject DataAdsVideo;
        public VideoDataObject VideoData;
        /// <summary>
        /// Seconds left before the skip button is enabled. It is reset to
        /// AppSettings.ShowButtonSkip for each local ad.
        /// </summary>
        private int CountShow = AppSettings.ShowButtonSkip;
        /// <summary>
        /// Kept across player rebuilds: SetPlayer applies it to every new player, so a muted state
        /// carries over to the next video.
        /// </summary>
        private VolumeState VolumeStateProvider = VolumeState.On;

        #endregion

        /// <summary>
        /// Failures are reported, not thrown, so a controller whose setup failed can exist with
        /// null views or a null player.
        /// </summary>
        public VideoControllers(Activity activity)
        { 
            try
            {
                ActivityContext = activity;
                // Set before Initialize, so the instance is published even if view setup throws.
                Instance = this;
                Initialize();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        } 

        /// <summary>
        /// Runs from the constructor and again from PlayVideo after ReleaseVideo has nulled the
        /// player. Each run repeats the view lookups, creates a new PlayerEvents and builds a new
        /// player.
        /// </summary>
        private void Initialize()
        {
            try
            {
                PlayerView = ActivityContext.FindViewById<PlayerView>(Resource.Id.exoplayerView);
                ControlView = PlayerView?.FindViewById<PlayerControlView>(Resource.Id.exo_controller);

                // The PlayerEvents object receives this controller and the control view, and a new
                // one replaces the previous listener on each run.
                PlayerListener = new PlayerEvents(this , ActivityContext, ControlView);
                PlayerView.SetControllerVisibilityListener(PlayerListener);
                // Gives the player view focus so that remote key input reaches it first.
                PlayerView.RequestFocus();

                LoadingProgressBar = ActivityContext.FindViewById<ProgressBar>(Resource.Id.loadingProgressBar);

                if (ControlView != null)
                {
                    TxtVideoTitle = ControlView.FindViewById<TextView>(Resource.Id.videoName);
                    AdsLayout = ControlView.FindViewById<LinearLayout>(Resource.Id.SkipAdLayout); 
                    BtnVisitAds = ControlView.FindViewById<Button>(Resource.Id.visitAdTextView);
                    BtnSkipAds = ControlView.FindViewById<Button>(Resource.Id.btnSkipVideoads); 
                    ControlLayout = ControlView.FindViewById<LinearLayout>(Resource.Id.controlLayout);
                    EventLayout = ControlView.FindViewById<LinearLayout>(Resource.Id.eventLayout); 
                    ProgressTimeBar = ControlView.FindViewById<DefaultTimeBar>(Resource.Id.exo_progress);

                    BtnPlay = ControlView.FindViewById<ImageButton>(Resource.Id.exo_play);
                    BtnResume = ControlView.FindViewById<ImageButton>(Resource.Id.exo_pause);
                    BtnPrev = ControlView.FindViewById<ImageButton>(Resource.Id.exo_prev);
                    BtnNext = ControlView.FindViewById<ImageButton>(Resource.Id.exo_next);
                    BtnChannel = ControlView.FindViewById<ImageButton>(Resource.Id.btnChannel);
                    BtnLike = ControlView.FindViewById<ImageButton>(Resource.Id.btnLike);
                    BtnDislike = ControlView.FindViewById<ImageButton>(Resource.Id.btnDislike);
                    BtnAddTo = ControlView.FindViewById<ImageButton>(Resource.Id.btnAddto);
                    BtnSpeed = ControlView.FindViewById<ImageButton>(Resource.Id.btnSpeed);
                    BtnVolume = ControlView.FindViewById<ImageButton>(Resource.Id.btnVolume);

                    // The Tag holds the like and dislike state as "0" or "1", and the click
                    // handlers branch on it. It starts at "0"; a state PlayVideo set for the video
                    // stays when Initialize runs again.
                    BtnLike.Tag ??= "0";
                    BtnDislike.Tag ??= "0";

                    // Initialize runs again for each new video. BtnPrev is checked as the marker
                    // for the whole set because all of the buttons are registered in this one
                    // block, which keeps the listeners from being set again.
                    if (!BtnPrev.HasOnClickListeners)
                    {
                        BtnPrev.SetOnClickListener(this);
                        BtnNext.SetOnClickListener(this);
                        BtnChannel.SetOnClickListener(this);
                        BtnLike.SetOnClickListener(this);
                        BtnDislike.SetOnClickListener(this);
                        BtnAddTo.SetOnClickListener(this);
                        BtnSpeed.SetOnClickListener(this);
                        BtnVolume.SetOnClickListener(this);
                        BtnVisitAds.SetOnClickListener(this);
                        BtnSkipAds.SetOnClickListener(this);

                        // Play and Resume get only focus listeners here. Their ids are the
                        // standard exo_play and exo_pause ids that PlayerControlView handles
                        // itself, so OnClick has no branch for them.
                        BtnPlay.OnFocusChangeListener = this;
                        BtnResume.OnFocusChangeListener = this;
                        BtnPrev.OnFocusChangeListener = this;
                        BtnNext.OnFocusChangeListener = this;
                        BtnChannel.OnFocusChangeListener = this;
                        BtnLike.OnFocusChangeListener = this;
                        BtnDislike.OnFocusChangeListener = this;
                        BtnAddTo.OnFocusChangeListener = this;
                        BtnSpeed.OnFocusChangeListener = this;
                        BtnVolume.OnFocusChangeListener = this;
                    }
                }

                // Must run after the view lookups, because SetPlayer attaches the new player to
                // PlayerView and applies the volume state.
                SetPlayer();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Builds a new track selector and a new player on each call, attaches the player to the
        /// view with the controller enabled, and applies the stored volume state.
        /// </summary>
        private void SetPlayer()
        {
            try
            {
                var trackSelector = new DefaultTrackSelector(ActivityContext);
                trackSelector.SetParameters(new DefaultTrackSelector.ParametersBuilder(ActivityContext)); 
                VideoPlayer = new SimpleExoPlayer.Builder(ActivityContext).SetTrackSelector(trackSelector).Build();
                
                PlayerView.UseController = true;
                PlayerView.Player = VideoPlayer;

                // Any state other than Off is applied as On.
                switch (VolumeStateProvider)
                {
                    case VolumeState.Off:
                        SetVolumeControl(VolumeState.Off);
                        break;
                    case VolumeState.On:
                        SetVolumeControl(VolumeState.On);
                        break;
                    default:
                        SetVolumeControl(VolumeState.On);
                        break;
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Chooses an ExoPlayer source type from Util.InferContentType using the URI and the given
        /// extension. For example, a path ending in "clip.m3u8" gives the extension "m3u8", which
        /// is inferred as HLS. Unknown types fall back to a progressive source.
        /// </summary>
        private IMediaSource GetMediaSourceFromUrl(Uri uri, string extension, string tag)
        {
            // The singleton bandwidth meter is shared by every source this method creates.
            var bandwidthMeter = DefaultBandwidthMeter.GetSingletonInstance(ActivityContext);

            var dataSourceFactory = new DefaultDataSourceFactory(ActivityContext, bandwidthMeter,
                new DefaultHttpDataSourceFactory(Util.GetUserAgent(ActivityContext, AppSettings.ApplicationName)));
             
            // A second factory with the same user agent and meter, used only to load
            // SmoothStreaming and DASH manifests.
            var manifestDataSourceFactory = new DefaultDataSourceFactory(ActivityContext, bandwidthMeter,
                new DefaultHttpDataSourceFactory(Util.GetUserAgent(ActivityContext, AppSettings.ApplicationName)));

            // The factories and this inference run before the try, so an exception here reaches
            // the caller instead of the progressive fallback below.
            var type = Util.InferContentType(uri, extension);

            try
            {
                IMediaSource videoSource;
                switch (type)
                {
                    // SmoothStreaming and DASH sources are given the dummy DRM session manager, so
                    // they play without DRM.
                    case C.TypeSs:
                        videoSource = new SsMediaSource.Factory(new DefaultSsChunkSource.Factory(dataSourceFactory), manifestDataSourceFactory)
                            .SetTag(tag).SetDrmSessionManager(IDrmSessionManager.DummyDrmSessionManager).CreateMediaSource(uri);
                        break;
                    case C.TypeDash:
                        videoSource = new DashMediaSource.Factory(new DefaultDashChunkSource.Factory(dataSourceFactory), manifestDataSourceFactory)
                            .SetTag(tag).SetDrmSessionManager(IDrmSessionManager.DummyDrmSessionManager).CreateMediaSource(uri);
                        break;
                    case C.TypeHls:
                        // Lets HLS transport streams treat keyframes that are not IDR frames as
                        // keyframes.
                        var hlsExtractorFactory = new DefaultHlsExtractorFactory(DefaultTsPayloadReaderFactory.FlagAllowNonIdrKeyframes, true);
                        videoSource = new HlsMediaSource.Factory(dataSourceFactory).SetTag(tag).SetExtractorFactory(hlsExtractorFactory).CreateMediaSource(uri);
                        break;
                    case C.TypeOther:
                        videoSource = new ProgressiveMediaSource.Factory(dataSourceFactory).SetTag(tag).CreateMediaSource(uri);
                        break;
                    default:
                        videoSource = new ProgressiveMediaSource.Factory(dataSourceFactory).SetTag(tag).CreateMediaSource(uri);
                        break;
                }

                return videoSource;
            }
            catch (Exception exception)
            {
                // After a failure the method reports it and retries the same URI as a progressive
                // source. It returns null only if that retry also throws, so callers must handle a
                // null result.
                Methods.DisplayReportResultTrack(exception); 
                try
                {
                    return new ProgressiveMediaSource.Factory(dataSourceFactory).SetTag(tag).CreateMediaSource(uri);
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                    return null;
                }
            }
        }

        /// <summary>
        /// Loads and starts one video. It does nothing for a null object, resets the player, sets
        /// the title, the like and dislike state and the previous and next buttons, chooses the URI
        /// from the purchase rules, builds the source and hands it to RunVideoWithAds.
        /// </summary>
        public void PlayVideo(string videoUrl, VideoDataObject videoObject)
        {
            try
            {
                if (videoObject == null)
                    return;

                // Assigned before the release, so the click handlers and ad checks read the new
                // video from here on.
                VideoData = videoObject;
                 
                // This leaves VideoPlayer null; the player is rebuilt further down before the
                // source is prepared.
                ReleaseVideo();

                TxtVideoTitle.Text = Methods.FunString.DecodeString(videoObject.Title);

                // Sets icons, tints and Tag together so that the click handlers see a state that
                // matches what is drawn.
                if (videoObject.IsLiked == "1")
                {
                    BtnLike.SetImageResource(Resource.Drawable.icon_like_white_line); 
                    BtnLike.SetColorFilter(Color.ParseColor(AppSettings.MainColor));
                    BtnDislike.SetImageResource(Resource.Drawable.icon_dislike_line); 
                    BtnDislike.SetColorFilter(Color.White);
                    BtnLike.Tag = "1";
                } 
                else
                {
                    BtnLike.SetImageResource(Resource.Drawable.icon_like_line); 
                    BtnLike.SetColorFilter(Color.White);
                    BtnLike.Tag = "0";
                }

                // This block runs after the like block, so when both flags are "1" the dislike
                // icon is the one highlighted.
                if (videoObject.IsDisliked == "1")
                {
                    BtnLike.SetImageResource(Resource.Drawable.icon_like_line); 
                    BtnLike.SetColorFilter(Color.White);
                    BtnDislike.SetImageResource(Resource.Drawable.icon_dislike_white_line); 
                    BtnDislike.SetColorFilter(Color.ParseColor(AppSettings.MainColor));
                    BtnDislike.Tag = "1";
                }
                else
                {
                    BtnDislike.SetImageResource(Resource.Drawable.icon_dislike_line); 
                    BtnDislike.SetColorFilter(Color.White);
                    BtnDislike.Tag = "0";
                }

                // Prev stays enabled while PlayHistoryList holds played history. Next stays enabled
                // while ArrayListPlay holds queued items. Disabled buttons are dimmed to 30%
                // alpha.
                var hasHistory = ListUtils.PlayHistoryList.Count > 0;
                BtnPrev.Enabled = hasHistory;
                BtnPrev.Alpha = hasHistory ? 1f : 0.3f;

                var next = ListUtils.ArrayListPlay.Count > 0;
                BtnNext.Enabled = next;
                BtnNext.Alpha = next ? 1f : 0.3f;

                // IMA ads need both the video's Monetization and the owner's VideoMon to be "1".
                // The same flag also gates the local ads in RunVideoWithAds.
                var showInteractiveMediaAds = VideoData.Monetization == "1" && VideoData.Owner?.OwnerClass?.VideoMon == "1";

                // Taken from the first entry of MyChannelList and "0" when the list or value is
                // missing. Anything other than "0" skips both IMA and local ads.
                var pro = ListUtils.MyChannelList?.FirstOrDefault()?.IsPro ?? "0";

                LoadingProgressBar.Visibility = ViewStates.Visible;

                // A null IsOwner counts as not restricted, so such a video takes the plain URI
                // branch below.
                var restrictedVideo = videoObject.IsOwner != null && !videoObject.IsOwner.Value;
                Uri uri = null;

                // Because && binds tighter than ||, AppSettings.RentVideosSystem gates only the
                // rent clause. A video for sale, or a paid subscription channel the viewer has not
                // subscribed to, leads here whatever that setting is.
                if (restrictedVideo && ((!string.IsNullOrEmpty(VideoData.SellVideo) && VideoData.SellVideo != "0")
                                    || !string.IsNullOrEmpty(VideoData.RentPrice) && VideoData.RentPrice != "0" && AppSettings.RentVideosSystem
                                    || !string.IsNullOrEmpty(VideoData.Owner?.OwnerClass?.SubscriberPrice) && VideoData.Owner?.OwnerClass?.SubscriberPrice != "0" && VideoData.Owner?.OwnerClass?.IsSubscribedToChannel == "0"))
                {
                    // An unpurchased paid video plays its demo. A relative demo path is prefixed
                    // with the site URL and a slash; for example "upload/demo.mp4" becomes
                    // WebsiteUrl + "/upload/demo.mp4".
                    if (!string.IsNullOrEmpty(VideoData.Demo) && VideoData.IsPurchased == "0")
                    {
                        if (!VideoData.Demo.Contains(InitializePlayTube.WebsiteUrl))
                            VideoData.Demo = InitializePlayTube.WebsiteUrl + "/" + VideoData.Demo;

                        uri = Uri.Parse(VideoData.Demo);
                         
                        ShowRestrictedVideo = true;
                    }
                    else if (VideoData.IsPurchased != "0")
                    {
                        // A non-empty videoUrl argument takes precedence over VideoLocation.
                        uri = Uri.Parse(!string.IsNullOrEmpty(videoUrl) ? videoUrl : VideoData.VideoLocation);
                    }
                }
                else
                {
                    uri = Uri.Parse(!string.IsNullOrEmpty(videoUrl) ? videoUrl : VideoData.VideoLocation);
                }

                var adaptiveTrackSelectionFactory = new AdaptiveTrackSelection.Factory();
                var trackSelector = new DefaultTrackSelector(DefaultTrackSelector.Parameters.GetDefaults(ActivityContext), adaptiveTrackSelectionFactory); 
                trackSelector.SetParameters(new DefaultTrackSelector.ParametersBuilder(ActivityContext));

                // ReleaseVideo above always leaves VideoPlayer null when it completes, so this
                // rebuilds the views' player through Initialize.
                if (VideoPlayer == null)
                    Initialize();  
                 
                VideoSource = null;
                // The extension is the last dot-separated part of the path, and the tag "normal"
                // marks a content source.
                VideoSource = GetMediaSourceFromUrl(uri, uri?.Path?.Split('.')?.Last(), "normal");
                 
                // CreateMediaSourceWithAds returns null when an ads loader already exists or when
                // setup fails. The next check then rebuilds the plain source.
                if (pro == "0" && PlayerSettings.ShowInteractiveMediaAds && showInteractiveMediaAds)
                    VideoSource = CreateMediaSourceWithAds(VideoSource, PlayerSettings.ImAdsUri);

                if (VideoSource == null)
                    VideoSource = GetMediaSourceFromUrl(uri, uri?.Path?.Split('.')?.Last(), "normal");

                RunVideoWithAds(VideoSource, showInteractiveMediaAds);
            }
            catch (Exception exception)
            {
                 Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Pauses only when the player is in the ready state; a player that is buffering, idle or
        /// ended is left as it is.
        /// </summary>
        public void StopVideo()
        {
            try
            {
                if (PlayerView.Player != null && PlayerView.Player.PlaybackState == IPlayer.StateReady)
                  PlayerView.Player.PlayWhenReady = false;
            }
            catch (Exception exception)
            {
                 Methods.DisplayReportResultTrack(exception);
            }
        }
         
        /// <summary>
        /// Releases the IMA loader, clears the field so CreateMediaSourceWithAds can build a new
        /// one, and empties the overlay frame the ads drew into.
        /// </summary>
        private void ReleaseAdsLoader()
        {
            try
            {
                if (ImaAdsLoader == null) 
                    return; 

                ImaAdsLoader.Release();
                ImaAdsLoader = null;
                PlayerView?.OverlayFrameLayout.RemoveAllViews();
            }
            catch (Exception exception)
            {
                 Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Order matters: it pauses and stops through the view while PlayerView.Player still points
        /// at the old player, then releases and nulls that player, stops the skip timer and
        /// releases the ads loader. Each step checks for null first.
        /// </summary>
        public void ReleaseVideo()
        {
            try
            {
                StopVideo();
                 
                PlayerView?.Player?.Stop();
                
                if (VideoPlayer != null)
                {
                    VideoPlayer.Release();
                    VideoPlayer = null;
                }

                if (TimerAds != null)
                {
                    TimerAds.Enabled = false;
                    TimerAds.Stop(); 
                    TimerAds = null;
                }
                
                ReleaseAdsLoader();
            }
            catch (Exception exception)
            {
                 Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Wraps the content source in an AdsMediaSource driven by an IMA loader for the given ad
        /// tag, with 30000 ms timeouts for media and VAST loading. It returns null when a loader
        /// already exists or when setup fails.
        /// </summary>
        private IMediaSource CreateMediaSourceWithAds(IMediaSource videoSource, Uri imAdsUri)
        {
            try
            {
                PlayerView.Player = VideoPlayer;

                if (ImaAdsLoader == null)
                {
                    // Reached only if the player is still null; a player built here has no custom
                    // track selector.
                    if (VideoPlayer == null)
                        VideoPlayer = new SimpleExoPlayer.Builder(ActivityContext).Build();

                    PlayerView.Player = VideoPlayer;

                    if (ImaAdsLoader == null)
                    {
                        var imaSdkSettings = ImaSdkFactory.Instance.CreateImaSdkSettings();
                        imaSdkSettings.AutoPlayAdBreaks = true;
                        imaSdkSettings.DebugMode = true;
                        ImaAdsLoader = new ImaAdsLoader.Builder(ActivityContext)
                            .SetImaSdkSettings(imaSdkSettings).SetMediaLoadTimeoutMs(30000).SetVastLoadTimeoutMs(30000).BuildForAdTag(imAdsUri);
                        

                        // Ad media URIs are resolved through GetMediaSourceFromUrl, so ads get the
                        // same type detection and progressive fallback as content.
                        IMediaSourceFactory factory = new MediaSourceFactoryAnonymousInnerClass(this);
                        // PlayerView is passed as the ad view provider, which gives the ads loader
                        // the view's overlay for ad UI.
                        return new AdsMediaSource(videoSource, factory, ImaAdsLoader, PlayerView);
                    }
                }
            }
            catch (ClassNotFoundException e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
                return null;
            }

            return null;
        }

        /// <summary>
        /// Adapts GetMediaSourceFromUrl to ExoPlayer's IMediaSourceFactory so AdsMediaSource can
        /// build ad sources, tagged "ads".
        /// </summary>
        private class MediaSourceFactoryAnonymousInnerClass : Object, IMediaSourceFactory
        {
            private readonly VideoControllers OuterInstance;

            public MediaSourceFactoryAnonymousInnerClass(VideoControllers outerInstance)
            {
                OuterInstance = outerInstance;
                // C# runs field initializers before the constructor body, so the null initializer
                // below is replaced by this dummy manager.
                DrmSessionManager = IDrmSessionManager.DummyDrmSessionManager;
            }


            private IDrmSessionManager DrmSessionManager = null;

            public IMediaSource CreateMediaSource(Uri uri)
            {
                return OuterInstance.GetMediaSourceFromUrl(uri, uri?.Path?.Split('.')?.Last(), "ads");
            }

            /// <summary>
            /// Declares all four content types, matching the cases GetMediaSourceFromUrl handles.
            /// </summary>
            public int[] GetSupportedTypes()
            {
                return new[] { C.TypeDash, C.TypeSs, C.TypeHls, C.TypeOther };
            }

            /// <summary>
            /// A null argument falls back to the dummy manager, and the factory returns itself so
            /// calls can be chained.
            /// </summary>
            public IMediaSourceFactory SetDrmSessionManager(IDrmSessionManager drmSessionManager)
            {
                DrmSessionManager = drmSessionManager ?? IDrmSessionManager.DummyDrmSessionManager;
                return this;
            }
        }

        /// <summary>
        /// Passes the overlay views of the player view through to the ads loader.
        /// </summary>
        public View[] GetAdOverlayViews()
        {
            return PlayerView.GetAdOverlayViews();
        }

        public ViewGroup AdViewGroup { get; } 

        /// <summary>
        /// Flips between On and Off and does nothing without a player. Any other state is switched
        /// to On.
        /// </summary>
        private void ToggleVolume()
        {
            try
            {
                if (VideoPlayer == null)
                    return;

                switch (VolumeStateProvider)
                {
                    case VolumeState.Off:
                        SetVolumeControl(VolumeState.On);
                        break;
                    case VolumeState.On:
                        SetVolumeControl(VolumeState.Off);
                        break;
                    default:
                        SetVolumeControl(VolumeState.On);
                        break;
                }
            }
            catch (Exception exception)
            {
                 Methods.DisplayReportResultTrack(exception);
            }
        }

        private void SetVolumeControl(VolumeState state)
        {
            try
            {
                // Stored before VideoPlayer is touched, so the chosen state survives an exception
                // there and SetPlayer applies it to the next player.
                VolumeStateProvider = state;

                switch (state)
                {
                    case VolumeState.Off:
                        VolumeStateProvider = VolumeState.Off;
                        // Volume is set to 0 for muted and to 1 for full.
                        VideoPlayer.Volume = 0f;
                        AnimateVolumeControl();
                        break;
                    case VolumeState.On:
                        VolumeStateProvider = VolumeState.On;
                        VideoPlayer.Volume = 1f;
                        AnimateVolumeControl();
                        break;
                    default:
                        VolumeStateProvider = VolumeState.On;
                        VideoPlayer.Volume = 1f;
                        AnimateVolumeControl();
                        break;
                }
            }
            catch (Exception exception)
            {
                 Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Changes only the button icon, muted or voice, to match VolumeStateProvider, and brings
        /// the button to the front so it is drawn above its siblings.
        /// </summary>
        private void AnimateVolumeControl()
        {
            try
            {
                if (BtnVolume == null)
                    return;

                BtnVolume.BringToFront();

                switch (VolumeStateProvider)
                {
                    case VolumeState.Off:
                        BtnVolume.SetImageResource(Resource.Drawable.icon_mute);
                        break;
                    case VolumeState.On:
                        BtnVolume.SetImageResource(Resource.Drawable.icon_voice);
                        break;
                    default:
                        BtnVolume.SetImageResource(Resource.Drawable.icon_voice);
                        break;
                }
            }
            catch (Exception exception)
            {
                 Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Sets the speed factor on the current player; for example 1.5 plays one and a half times
        /// as fast with the pitch left at 1. A rebuilt player starts again at the default speed.
        /// </summary>
        public void PlaybackSpeed(float speed)
        {
            try
            {
                if (PlayerView?.Player != null)
                {
                    PlayerView.Player.PlaybackParameters = new PlaybackParameters(speed);
                }
            }
            catch (Exception exception)
            {
                 Methods.DisplayReportResultTrack(exception);
            }
        }

        #region Events 

        /// <summary>
        /// Resets all ten buttons to white, then tints the view that gained focus with MainColor.
        /// This also replaces the MainColor tint that PlayVideo and the like handlers put on
        /// BtnLike or BtnDislike.
        /// </summary>
        public void OnFocusChange(View v, bool hasFocus)
        {
            try
            {
                BtnPlay.SetColorFilter(Color.White);
                BtnResume.SetColorFilter(Color.White);
                BtnPrev.SetColorFilter(Color.White);
                BtnNext.SetColorFilter(Color.White);
                BtnChannel.SetColorFilter(Color.White);
                BtnLike.SetColorFilter(Color.White);
                BtnDislike.SetColorFilter(Color.White);
                BtnAddTo.SetColorFilter(Color.White);
                BtnSpeed.SetColorFilter(Color.White);
                BtnVolume.SetColorFilter(Color.White);

                if (v is ImageButton imageButton)
                { 
                    imageButton.SetColorFilter(hasFocus ? Color.ParseColor(AppSettings.MainColor) : Color.White);
                } 
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }
        
        /// <summary>
        /// Dispatches by view id to the handler for each registered button; ids with no match are
        /// ignored.
        /// </summary>
        public void OnClick(View v)
        {
            try
            {
                if (v.Id == BtnPrev.Id)
                {
                    BtnPrevOnClick();
                }
                else if (v.Id == BtnNext.Id)
                {
                    BtnNextOnClick();
                }
                else if (v.Id == BtnChannel.Id)
                {
                    BtnChannelOnClick();
                }
                else if (v.Id == BtnLike.Id)
                {
                    BtnLikeOnClick();
                }
                else if (v.Id == BtnDislike.Id)
                {
                    BtnDislikeOnClick();
                }
                else if (v.Id == BtnAddTo.Id)
                {
                    BtnAddToOnClick();
                }
                else if (v.Id == BtnSpeed.Id)
                {
                    BtnSpeedOnClick();
                }
                else if (v.Id == BtnVolume.Id)
                {
                    BtnVolumeOnClick();
                }
                else if (v.Id == BtnVisitAds.Id)
                {
                    VisitAdsOnClick();
                }
                else if (v.Id == BtnSkipAds.Id)
                {
                    BtnSkipIntroOnClick();
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Treats the history as a stack: it replays the most recently added entry and then removes
        /// it.
        /// </summary>
        private void BtnPrevOnClick()
        {
            try
            {
                if (ListUtils.PlayHistoryList.Count > 0)
                {
                    var data = ListUtils.PlayHistoryList.LastOrDefault();
                    if (data != null)
                    {
                        PlaybackActivity.GetInstance()?.StartPlayVideo(data); 
                        ListUtils.PlayHistoryList.Remove(data);
                    }
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Takes the head of the queue, moves it to the history and plays it. For example, queue
        /// [A, B] and empty history become queue [B] and history [A], with A playing.
        /// </summary>
        private void BtnNextOnClick()
        {
            try
            {
                if (ListUtils.ArrayListPlay.Count > 0)
                {
                    var data = ListUtils.ArrayListPlay.FirstOrDefault();
                    if (data != null)
                    {
                        ListUtils.PlayHistoryList.Add(data);
                        ListUtils.ArrayListPlay.Remove(data);
                        PlaybackActivity.GetInstance()?.StartPlayVideo(data);
                    }
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// A second press within 2000 ms seeks back 10 seconds and resumes playback. When the
        /// position is 10000 ms or less, only a toast is shown; for example at 8000 ms, 8000 -
        /// 10000 is not above 0.
        /// </summary>
        private void BtnBackwardOnClick()
        {
            try
            {
                if (BackwardPressed)
                {
                    PressedHandler.RemoveCallbacks(() => { BackwardPressed = false;});
                    BackwardPressed = false;

                    var minesTime = 10000; //10 sec 
                    if (PlayerView?.Player != null)
                    {
                        var currentPlayerPosition = PlayerView.Player.CurrentPosition; //2 min 00 sec = 120000 millisec
                        if (currentPlayerPosition - minesTime > 0)
                        {
                            //minesTime = 120000 - 10000 = 110000 millisec = 1 min 50 sec

                            currentPlayerPosition = currentPlayerPosition - minesTime;

                            PlayerView.Player.SeekTo(currentPlayerPosition);
                            if (!PlayerView.Player.PlayWhenReady)
                                PlayerView.Player.PlayWhenReady = true;
                        }
                        else
                        {
                            Toast.MakeText(ActivityContext, ActivityContext.GetString(Resource.String.Lbl_PlayerDuration), ToastLength.Short)?.Show();
                        }
                    }
                }
                else
                {
                    BackwardPressed = true;
                    // The delayed reset closes the double-press window after 2000 ms, so a single
                    // press on its own has no effect.
                    PressedHandler.PostDelayed(() => { BackwardPressed = false;},2000);
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// A second press within 2000 ms seeks forward 10 seconds and resumes playback. A toast is
        /// shown instead when the jump would pass the end, for example at 115000 ms of 120000.
        /// </summary>
        private void BtnForwardOnClick()
        {
            try
            {
                if (ForwardPressed)
                {
                    PressedHandler.RemoveCallbacks(() => { ForwardPressed = false;});
                    ForwardPressed = false;

                    var addTime = 10000; //10 sec

                    if (PlayerView?.Player != null)
                    {
                        var durationPlayer = PlayerView.Player.Duration; //2 min 00 sec = 120000 millisec
                        var currentPlayerPosition = PlayerView.Player.CurrentPosition; //1 min 00 sec = 60000 millisec

                        // While the duration is unknown, ExoPlayer reports C.TimeUnset, a large
                        // negative value, so this condition holds and only the toast is shown.
                        if (currentPlayerPosition + addTime > durationPlayer)
                        {
                            Toast.MakeText(ActivityContext, ActivityContext.GetString(Resource.String.Lbl_PlayerDurationForward), ToastLength.Short)?.Show();
                        }
                        else
                        {
                            //addTime = 60000 + 10000 = 70000 millisec = 1 min 10 sec

                            currentPlayerPosition = currentPlayerPosition + addTime;

                            PlayerView.Player.SeekTo(currentPlayerPosition);
                            if (!PlayerView.Player.PlayWhenReady)
                                PlayerView.Player.PlayWhenReady = true;
                        }
                    }
                }
                else
                {
                    ForwardPressed = true;
                    PressedHandler.PostDelayed(() => { ForwardPressed = false;}, 2000);
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Opens the owner's channel screen with the owner serialized to JSON and the channel id;
        /// nothing happens when the owner is unknown.
        /// </summary>
        private void BtnChannelOnClick()
        {
            try
            {
                if (VideoData?.Owner?.OwnerClass != null)
                {
                    var intent = new Intent(ActivityContext, typeof(ChannelProfileActivity));
                    intent.PutExtra("UserData", JsonConvert.SerializeObject(VideoData.Owner?.OwnerClass, UserDetails.JsonSettings)); 
                    intent.PutExtra("IdChannel", VideoData.Owner?.OwnerClass.Id); 
                    ActivityContext.StartActivity(intent); 
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }
        
        /// <summary>
        /// Needs connectivity, and shows a toast when there is none; a user who is not logged in
        /// gets no feedback. The icons and Tag change before the request is sent.
        /// </summary>
        private void BtnLikeOnClick()
        {
            try
            {
                if (Methods.CheckConnectivity())
                {
                    if (UserDetails.IsLogin)
                    {
                        try
                        { 
                            if (BtnLike.Tag?.ToString() == "0")
                            {
                                BtnLike.Tag = "1";
                                BtnLike.SetImageResource(Resource.Drawable.icon_like_white_line); 
                                BtnLike.SetColorFilter(Color.ParseColor(AppSettings.MainColor));
                                BtnDislike.SetImageResource(Resource.Drawable.icon_dislike_line); 
                                BtnDislike.SetColorFilter(Color.White);

                                if (BtnDislike.Tag?.ToString() == "1")
                                {
                                    BtnDislike.Tag = "0"; 
                                }

                                Toast.MakeText(ActivityContext, ActivityContext.GetString(Resource.String.Lbl_Liked), ToastLength.Short)?.Show();

                                // The request runs through PollyController's retry policy, so the
                                // button state does not wait for the server.
                                PollyController.RunRetryPolicyFunction(new List<Func<Task>> { () => RequestsAsync.Video.AddLikeDislikeVideosAsync(VideoData.Id, "like") });

                            }
                            else
                            {
                                BtnLike.Tag = "0";
                                BtnLike.SetImageResource(Resource.Drawable.icon_like_line); 
                                BtnLike.SetColorFilter(Color.White);
                                Toast.MakeText(ActivityContext, ActivityContext.GetString(Resource.String.Lbl_UnLiked), ToastLength.Short)?.Show();

                                // Both branches send the same "like" request for VideoData.Id.
                                PollyController.RunRetryPolicyFunction(new List<Func<Task>> { () => RequestsAsync.Video.AddLikeDislikeVideosAsync(VideoData.Id, "like") });
                            }
                        }
                        catch (Exception exception)
                        {
                            Methods.DisplayReportResultTrack(exception);
                        }
                    }
                }
                else
                {
                    Toast.MakeText(ActivityContext, ActivityContext.GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Mirrors the like handler: setting a dislike clears the like tag and icon, and clearing a
        /// dislike shows no toast. Both branches send the same "dislike" request.
        /// </summary>
        private void BtnDislikeOnClick()
        {
            try
            {
                if (Methods.CheckConnectivity())
                {
                    if (UserDetails.IsLogin)
                    {
                        if (BtnDislike.Tag?.ToString() == "0")
                        {
                            BtnDislike.Tag = "1";
                            BtnDislike.SetImageResource(Resource.Drawable.icon_dislike_white_line); 
                            BtnDislike.SetColorFilter(Color.ParseColor(AppSettings.MainColor));
                            BtnLike.SetImageResource(Resource.Drawable.icon_like_line); 
                            BtnLike.SetColorFilter(Color.White);

                            if (BtnLike.Tag?.ToString() == "1")
                            {
                                BtnLike.Tag = "0"; 
                            }

                            Toast.MakeText(ActivityContext, ActivityContext.GetString(Resource.String.Lbl_Disliked), ToastLength.Short)?.Show();

                            PollyController.RunRetryPolicyFunction(new List<Func<Task>> { () => RequestsAsync.Video.AddLikeDislikeVideosAsync(VideoData.Id, "dislike") });

                        }
                        else
                        {
                            BtnDislike.Tag = "0";
                            BtnDislike.SetImageResource(Resource.Drawable.icon_dislike_line); 
                            BtnDislike.SetColorFilter(Color.White); 
                            PollyController.RunRetryPolicyFunction(new List<Func<Task>> { () => RequestsAsync.Video.AddLikeDislikeVideosAsync(VideoData.Id, "dislike") });
                        } 
                    }
                }
                else
                {
                    Toast.MakeText(ActivityContext, ActivityContext.GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Opens OptionsActivity in its "AddTo" mode with the video id and the whole video
        /// serialized to JSON. It does nothing before a video is loaded.
        /// </summary>
        private void BtnAddToOnClick()
        {
            try
            {
                if (VideoData == null)
                    return;

                var intent = new Intent(ActivityContext, typeof(OptionsActivity));
                intent.PutExtra("TypeDialog", "AddTo");
                intent.PutExtra("VideoId", VideoData.VideoId);
                intent.PutExtra("VideoData", JsonConvert.SerializeObject(VideoData, UserDetails.JsonSettings));
                ActivityContext.StartActivity(intent);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Opens the same options screen in its "Speed" mode with the same extras.
        /// </summary>
        private void BtnSpeedOnClick()
        {
            try
            {
                if (VideoData == null)
                    return;

                var intent = new Intent(ActivityContext, typeof(OptionsActivity));
                intent.PutExtra("TypeDialog", "Speed");
                intent.PutExtra("VideoId", VideoData.VideoId);
                intent.PutExtra("VideoData", JsonConvert.SerializeObject(VideoData, UserDetails.JsonSettings));
                ActivityContext.StartActivity(intent);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }
        
        private void BtnVolumeOnClick()
        {
            try
            {
                ToggleVolume();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Next moves the player from the ad window of the concatenated playlist to the content
        /// window. The layouts and seek bar are then restored as for plain playback.
        /// </summary>
        private void BtnSkipIntroOnClick()
        {
            try
            {
                if (VideoPlayer != null)
                {
                    VideoPlayer.Next();

                    AdsLayout.Visibility = ViewStates.Gone;
                    ControlLayout.Visibility = ViewStates.Visible;
                    EventLayout.Visibility = ViewStates.Visible;
                    ProgressTimeBar.Enabled = true; 
                }
            }
            catch (Exception exception)
            {
                 Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Opens the selected ad's Url in a browser through IntentController; it does nothing
        /// before an ad has been picked.
        /// </summary>
        private void VisitAdsOnClick()
        {
            try
            {
                if (DataAdsVideo != null)
                {
                    var url = DataAdsVideo.Url;

                    IntentController intent = new IntentController(ActivityContext);
                    intent.OpenBrowserFromApp(url);
                }
            }
            catch (Exception exception)
            {
                 Methods.DisplayReportResultTrack(exception);
            }
        }
        #endregion

        #region Ads

        /// <summary>
        /// Local ads need a non-pro user, a non-empty AdsVideoList, connectivity and the
        /// monetization flag from PlayVideo. When the picked ad is a video that yields a source, ad
        /// and content play as one playlist; every other path prepares the content alone and shows
        /// the normal controls.
        /// </summary>
        private void RunVideoWithAds(IMediaSource videoSource, bool showAds)
        {
            try
            {
                var pro = ListUtils.MyChannelList?.FirstOrDefault()?.IsPro ?? "0";

                if (pro == "0" && ListUtils.AdsVideoList.Count > 0 && Methods.CheckConnectivity() && showAds)
                {
                    var r = new Random();
                    // The argument reduces to the list count, so the index is in range; for
                    // example with 3 ads, Next(3) returns 0, 1 or 2.
                    var index = r.Next(0 + ListUtils.AdsVideoList.Count - 1 + 1);

                    DataAdsVideo = ListUtils.AdsVideoList[index];
                    // Only media that Check_FileExtension classifies as "Video" is played as an
                    // ad.
                    var mediaType = Methods.Check_FileExtension(DataAdsVideo?.Media);
                    if (mediaType == "Video" && DataAdsVideo != null)
                    {
                        var videoAd = GetMediaSourceFromUrl(Uri.Parse(DataAdsVideo.Media), DataAdsVideo.Media?.Split('.')?.Last(), "Ads");
                        if (videoAd != null)
                        {
                            // The played ad is removed, so it is not picked again until the list
                            // is refilled.
                            ListUtils.AdsVideoList.Remove(DataAdsVideo);

                            // The ad is window 0 and the content window 1, which
                            // BtnSkipIntroOnClick relies on when it calls Next.
                            var videoPlaylist = new ConcatenatingMediaSource(videoAd, videoSource);

                            PlayerView.Player = VideoPlayer;
                            VideoPlayer.Prepare(videoPlaylist);
                            VideoPlayer.AddListener(PlayerListener);
                            VideoPlayer.PlayWhenReady = true;
                            VideoPlayer.AddVideoListener(this);

                            AdsLayout.Visibility = ViewStates.Visible;
                            ControlLayout.Visibility = ViewStates.Gone;
                            EventLayout.Visibility = ViewStates.Gone;

                            // Seeking is disabled during the ad, and the skip button shows the
                            // starting count while it stays disabled.
                            ProgressTimeBar.Enabled = false;
                            BtnSkipAds.Text = AppSettings.ShowButtonSkip.ToString();

                            BtnSkipAds.Enabled = false;
                            CountShow = AppSettings.ShowButtonSkip;
                            RunTimer();
                        }
                        else
                        {
                            PlayerView.Player = VideoPlayer;
                            VideoPlayer.Prepare(videoSource);
                            VideoPlayer.AddListener(PlayerListener);
                            VideoPlayer.AddVideoListener(this);
                            VideoPlayer.PlayWhenReady = true;

                            AdsLayout.Visibility = ViewStates.Gone;
                            ControlLayout.Visibility = ViewStates.Visible;
                            EventLayout.Visibility = ViewStates.Visible;
                            ProgressTimeBar.Enabled = true;
                        }
                    }
                    else
                    {
                        PlayerView.Player = VideoPlayer;
                        VideoPlayer.Prepare(videoSource);
                        VideoPlayer.AddListener(PlayerListener);
                        VideoPlayer.PlayWhenReady = true;
                        VideoPlayer.AddVideoListener(this);

                        AdsLayout.Visibility = ViewStates.Gone;
                        ControlLayout.Visibility = ViewStates.Visible;
                        EventLayout.Visibility = ViewStates.Visible;
                        ProgressTimeBar.Enabled = true;
                    }
                }
                else
                {
                    PlayerView.Player = VideoPlayer;
                    VideoPlayer.Prepare(videoSource);
                    VideoPlayer.AddListener(PlayerListener);
                    VideoPlayer.AddVideoListener(this);
                    VideoPlayer.PlayWhenReady = true;

                    AdsLayout.Visibility = ViewStates.Gone;
                    ControlLayout.Visibility = ViewStates.Visible;
                    EventLayout.Visibility = ViewStates.Visible;
                    ProgressTimeBar.Enabled = true;
                }

                // ResumeWindow is fixed at 0, which differs from C.IndexUnset, so after each
                // prepare the player is sought to window 0 at position 0.
                var haveResumePosition = ResumeWindow != C.IndexUnset;
                if (haveResumePosition)
                    VideoPlayer.SeekTo(ResumeWindow, ResumePosition);
            }
            catch (Exception exception)
            {
                 Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Creates a new one-second System.Timers.Timer for each ad. Its Elapsed event fires on a
        /// thread-pool thread, which is why the handler posts its work to the UI thread.
        /// </summary>
        private void RunTimer()
        {
            try
            {
                TimerAds = new Timer { Interval = 1000 };
                TimerAds.Elapsed += TimerAdsOnElapsed;
                TimerAds.Start();
            }
            catch (Exception exception)
            {
                 Methods.DisplayReportResultTrack(exception);
            }
        }
        
        private void TimerAdsOnElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Views can be changed only on the UI thread, so the whole countdown step runs
                // there.
                ActivityContext?.RunOnUiThread(() =>
                {
                    try
                    {
                        // CountShow is set to AppSettings.ShowButtonSkip when an ad's timer starts.
                        // For example, with a value of 5 each ad counts 4, 3, 2, 1, 0 and then
                        // shows the skip label.
                        switch (CountShow)
                        {
                            //Skip 
                            case > 0:
                                CountShow--;
                                BtnSkipAds.Text = CountShow.ToString();
                                break;
                            default:
                                // When the count reaches 0, the button shows the skip label,
                                // becomes clickable, and the timer is stopped and cleared so no
                                // further ticks change it.
                                SetTextSkipIntro();

                                BtnSkipAds.Enabled = true; 
                                TimerAds.Enabled = false;
                                TimerAds.Stop(); 
                                TimerAds = null;
                                break;
                        } 
                    }
                    catch (Exception exception)
                    {
                         Methods.DisplayReportResultTrack(exception);
                    }
                });
            }
            catch (Exception exception)
            {
                 Methods.DisplayReportResultTrack(exception);
            }
        }

        private void SetTextSkipIntro()
        {
            try
            {
                BtnSkipAds.Text = ActivityContext.GetString(Resource.String.Lbl_SkipAds);
            }
            catch (Exception exception)
            {
                 Methods.DisplayReportResultTrack(exception);
            }
        }

        #endregion

        /// <summary>
        /// Video Will be determined by types: Normal - AgeRestricted - GeoBlocked - Youtube - Vimeo - DailyMotion - Ok - Twitch - Facebook
        /// </summary>
        /// <param name="videoObject">VideoData</param>
        /// <returns>VideoType</returns>
        public static VideoEnumTypes SetVideoType(VideoDataObject videoObject)
        {
            try
            {
                var type = VideoEnumTypes.Normal;
                // Reads the age of the first channel in MyChannelList, or 0 when it is blank. A
                // non-numeric value makes Convert.ToInt32 throw, and the catch then returns
                // Normal.
                var age = !string.IsNullOrWhiteSpace(ListUtils.MyChannelList?.FirstOrDefault()?.Age) ? Convert.ToInt32(ListUtils.MyChannelList?.FirstOrDefault()?.Age) : 0;
                // True only for ages 1 through 17, so an unknown age of 0 does not trigger the age
                // restriction.
                bool ageResult = age is > 0 and < 18;

                // Checks run in order and the first match wins, so the external hosts come before
                // the age and geo rules. Contains is case-sensitive; for example a link holding
                // "youtu.be" matches "youtu". A null VideoLocation throws and leads to Normal.
                if ((videoObject.VideoLocation.Contains("Youtube") || videoObject.VideoLocation.Contains("youtu")) || videoObject.VideoType == "VideoObject/youtube")
                    type = VideoEnumTypes.Youtube; 
               
                else if (!string.IsNullOrEmpty(videoObject.Vimeo))
                    type = VideoEnumTypes.Vimeo;
                
                else if (!string.IsNullOrEmpty(videoObject.Daily))
                    type = VideoEnumTypes.DailyMotion;
                
                else if (!string.IsNullOrEmpty(videoObject.Ok))
                    type = VideoEnumTypes.Ok;
                
                else if (!string.IsNullOrEmpty(videoObject.Twitch))
                    type = VideoEnumTypes.Twitch;
                 
                else if (!string.IsNullOrEmpty(videoObject.Facebook))
                    type = VideoEnumTypes.Facebook;

                else if (videoObject.IsOwner != null && videoObject.AgeRestriction == "2" && !videoObject.IsOwner.Value && ageResult)
                    type = VideoEnumTypes.AgeRestricted;

                else if (!string.IsNullOrEmpty(videoObject.GeoBlocking) && videoObject.IsOwner != null && videoObject.IsOwner.Value == false)
                    type = VideoEnumTypes.GeoBlocked;
                
                // Writes the enum name back into the object, for example "Youtube", which replaces
                // a VideoType such as "VideoObject/youtube".
                videoObject.VideoType = type.ToString();

                return type;
            }
            catch (Exception exception)
            {
                 Methods.DisplayReportResultTrack(exception);
                // On any exception the method reports it and returns Normal without writing
                // VideoType.
                return VideoEnumTypes.Normal;
            }
        }
     
    }
}
