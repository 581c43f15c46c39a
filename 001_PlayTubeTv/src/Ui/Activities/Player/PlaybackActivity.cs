/*
 * An Android activity that plays one video, read from the launching intent as a JSON video object,
 * on one of three surfaces: the player view owned by VideoControllers, a Facebook embedded player
 * view, or a fragment for iframe-based third-party players. StartPlayVideo chooses the surface
 * from the video type. GlobalVideosRelease hides or releases the other surfaces, and
 * BringFragmentToTop shows or hides the fragments tracked in VideoFrameLayoutFragments. A static
 * Instance gives other code the live activity; OnCreate sets it and OnDestroy clears it.
 * Remote-control keys show the controller, and Back either hides it or closes the activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using FacebookPlayerAndroidX.Player;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PlayTubeClient.Classes.Global;
using PlayTubeTv.Helpers.Controller;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.Library.Anjo.YoutubeExtractor;
using PlayTubeTv.Ui.Activities.Base;
using PlayTubeTv.Ui.Activities.Player.MediaPlayers;
using static Android.Views.View;
using Fragment = AndroidX.Fragment.App.Fragment;
using FragmentTransaction = AndroidX.Fragment.App.FragmentTransaction;

namespace PlayTubeTv.Ui.Activities.Player
{
    /// <summary>
    /// ScreenOrientation.Unspecified leaves the orientation to the system instead of locking it.
    /// </summary>
    [Activity(Icon = "@drawable/logo_banner", Theme = "@style/MyTheme", Logo = "@drawable/logo_banner", ScreenOrientation = ScreenOrientation.Unspecified)]
    public class PlaybackActivity : BaseActivity
    {
        #region Variables Basic

        /// <summary>
        /// Holds the most recently created activity. OnDestroy clears it only when it still points
        /// at the instance being destroyed.
        /// </summary>
        private static PlaybackActivity Instance;
        private FrameLayout MainVideoRoot;
        public VideoControllers VideoActionsController;
        public ThirdPartyPlayersFragment ThirdPartyPlayersFragment;
        /// <summary>
        /// BringFragmentToTop shows or hides only the fragments in this list, so any fragment that
        /// should take part in that switching must be added here.
        /// </summary>
        public readonly List<Fragment> VideoFrameLayoutFragments = new List<Fragment>();
        /// <summary>
        /// Deserialized once in OnCreate. ExtractYoutubeUrl passes this field to the controller,
        /// not the object given to StartPlayVideo.
        /// </summary>
        private VideoDataObject VideoData;
        private string VideoId;
        /// <summary>
        /// The text after the last "v=" in the YouTube location, passed to the extractor.
        /// </summary>
        private string VideoIdYoutube;
        private VideoEnumTypes VideoType;
        private FacebookPlayerView FacebookPlayerView;
        private FacebookPlayerEvent FacebookPlayerEvent;

        #endregion

        #region General

        /// <summary>
        /// The order matters: the layout must be set before InitComponent looks up views, and
        /// InitComponent must create VideoActionsController before StartPlayVideo uses it.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.activity_playerAndroidX);

                //Get values 
                Instance = this;
                // A missing extra becomes an empty string rather than null.
                VideoId = Intent?.GetStringExtra("VideoId") ?? "";
                // If this yields null, StartPlayVideo does nothing and the screen stays empty.
                VideoData = JsonConvert.DeserializeObject<VideoDataObject>(Intent?.GetStringExtra("VideoData") ?? "", UserDetails.JsonSettingsDeserialize);

                //Set Style 
                InitComponent();
                SetupUiElements();
                // Start play video
                StartPlayVideo(VideoData);
            }
            catch (Exception exception)
            {
                // A failure is only reported, so the activity stays open with whatever was set up
                // before the exception.
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Returns null before any instance has been created and after the current one is
        /// destroyed.
        /// </summary>
        public static PlaybackActivity GetInstance()
        {
            try
            {
                return Instance;
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
                return null;
            }
        }

        /// <summary>
        /// Stopping only halts playback. The player is released later, in OnDestroy.
        /// </summary>
        protected override void OnStop()
        {
            try
            {
                VideoActionsController?.StopVideo();
                base.OnStop();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// The Instance check keeps a newer activity, created before this one is destroyed, from
        /// losing its static reference.
        /// </summary>
        protected override void OnDestroy()
        {
            try
            {
                VideoActionsController?.ReleaseVideo();
                if (Instance == this)
                    Instance = null;
                base.OnDestroy();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        #endregion

        #region Functions

        //Declaration Variables
        private void InitComponent()
        {
            try
            {
                MainVideoRoot = FindViewById<FrameLayout>(Resource.Id.main_fragment_container);
                // The controller is built with this activity and owns the player view that the key
                // handling and the release logic use.
                VideoActionsController = new VideoControllers(this);

                // GlobalVideosRelease checks this view for null before touching it.
                FacebookPlayerView = FindViewById<FacebookPlayerView>(Resource.Id.facebook_player);

                //Load third party players
                if (ThirdPartyPlayersFragment == null)
                {
                    FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
                    ThirdPartyPlayersFragment = new ThirdPartyPlayersFragment();
                    transaction.Add(Resource.Id.ThirdPartyFrameLayout, ThirdPartyPlayersFragment, ThirdPartyPlayersFragment.Tag)?.Commit();

                    // Registering the fragment here is what lets BringFragmentToTop toggle it.
                    if (!VideoFrameLayoutFragments.Contains(ThirdPartyPlayersFragment))
                        VideoFrameLayoutFragments.Add(ThirdPartyPlayersFragment);
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        //Design Style
        private void SetupUiElements()
        {
            try
            {

            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// The base handler runs first. Arrow and centre keys only show the controller if it is
        /// hidden. Home and Escape change nothing.
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            try
            {
                base.OnKeyDown(keyCode, e);
                switch (keyCode)
                {
                    case Keycode.MoveHome:
                        break;
                    case Keycode.DpadUp:
                        {
                            if (!VideoActionsController.PlayerView.IsControllerVisible)
                            {
                                VideoActionsController.PlayerView.ShowController();
                            }
                        }
                        break;
                    case Keycode.DpadDown:
                        {
                            System.Console.WriteLine("RemoteKey : DPAD_DOWN");
                            if (!VideoActionsController.PlayerView.IsControllerVisible)
                            {
                                VideoActionsController.PlayerView.ShowController();
                            }
                        }
                        break;
                    case Keycode.DpadRight:
                        {
                            System.Console.WriteLine("RemoteKey : DPAD_RIGHT");
                            if (!VideoActionsController.PlayerView.IsControllerVisible)
                            {
                                VideoActionsController.PlayerView.ShowController();
                            }
                        }
                        break;
                    case Keycode.DpadLeft:
                        {
                            System.Console.WriteLine("RemoteKey : DPAD_LEFT");
                            if (!VideoActionsController.PlayerView.IsControllerVisible)
                            {
                                VideoActionsController.PlayerView.ShowController();
                            }
                        }
                        break;
                    case Keycode.DpadCenter:
                        {
                            System.Console.WriteLine("RemoteKey : DPAD_CENTER");
                            if (!VideoActionsController.PlayerView.IsControllerVisible)
                            {
                                VideoActionsController.PlayerView.ShowController();
                            }
                        }
                        break;
                    case Keycode.Back:
                        {
                            System.Console.WriteLine("RemoteKey : DPAD_BACK");
                            // Back works in two steps: the first press hides a visible controller,
                            // and a second press finishes the activity.
                            if (VideoActionsController.PlayerView.IsControllerVisible)
                            {
                                VideoActionsController.PlayerView.HideController();
                            }
                            else
                            {
                                Finish();
                            }

                        }
                        break;
                    case Keycode.Escape:
                        {
                            System.Console.WriteLine("RemoteKey : DPAD_ESCAPE");
                            break;
                        }
                }

                // Returns false for every key, so the key is never reported as consumed here.
                return false;
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
                return false;
            }
        }

        /// <summary>
        /// With a fragment given, it shows that fragment and hides every other fragment that is
        /// both attached to the manager and tracked in the list, then returns true. With null, it
        /// hides all tracked fragments and returns false. For example, null hides the third-party
        /// fragment so the player view or the Facebook view beneath it can be seen.
        /// </summary>
        private static bool BringFragmentToTop(AndroidX.Fragment.App.Fragment fragmentToShow, AndroidX.Fragment.App.FragmentManager fragmentManager, List<Fragment> videoFrameLayoutFragments)
        {
            try
            {
                FragmentTransaction transaction;
                if (fragmentToShow != null)
                {
                    transaction = fragmentManager.BeginTransaction();
                    foreach (AndroidX.Fragment.App.Fragment fragment in fragmentManager.Fragments)
                    {
                        if (videoFrameLayoutFragments.Contains(fragment))
                        {
                            if (fragment == fragmentToShow)
                                transaction.Show(fragment);
                            else
                                transaction.Hide(fragment);
                        }
                    }
                    transaction?.Commit();
                    return true;
                }
                transaction = fragmentManager.BeginTransaction();
                foreach (var fragment in videoFrameLayoutFragments)
                {
                    transaction.Hide(fragment);
                }
                transaction?.Commit();
                return false;
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
                return false;
            }
        }

        /// <summary>
        /// A null video object is ignored. Otherwise the video type decides which surface is
        /// released, shown and fed.
        /// </summary>
        public void StartPlayVideo(VideoDataObject videoObject)
        {
            try
            {
                if (videoObject != null)
                {
                    // The type is stored in the field as well as used for the switch below.
                    VideoType = VideoControllers.SetVideoType(videoObject);

                    // Paid content stops here with every player released. This happens only when
                    // IsOwner is explicitly false (null skips the check) and at least one of these
                    // holds: a sale price other than "0"; a rent price other than "0" while the
                    // rent system is on; or a channel subscriber price other than "0" while
                    // IsSubscribedToChannel is "0". For example, IsOwner false with SellVideo "5"
                    // plays nothing.
                    if (videoObject.IsOwner != null && videoObject.IsOwner == false && ((!string.IsNullOrEmpty(videoObject.SellVideo) && videoObject.SellVideo != "0") || (!string.IsNullOrEmpty(videoObject.RentPrice) && videoObject.RentPrice != "0" && AppSettings.RentVideosSystem) || (!string.IsNullOrEmpty(videoObject.Owner?.OwnerClass?.SubscriberPrice) && videoObject.Owner?.OwnerClass?.SubscriberPrice != "0" && videoObject.Owner?.OwnerClass?.IsSubscribedToChannel == "0")))
                    {
                        GlobalVideosRelease("All");
                        return;
                    }

                    switch (VideoType)
                    {
                        // Age-restricted and geo-blocked videos only tear down the players;
                        // nothing is shown in their place.
                        case VideoEnumTypes.AgeRestricted:
                            GlobalVideosRelease("All");
                            break;
                        case VideoEnumTypes.GeoBlocked:
                            GlobalVideosRelease("All");
                            break;
                        case VideoEnumTypes.Youtube:
                            ExtractYoutubeUrl(videoObject.VideoLocation);
                            break;
                        case VideoEnumTypes.Facebook:
                            // Keeps the text after the last of "v=", "%2Fvideos%2F" or "/videos/"
                            // and rebuilds a canonical URL from it. For example, "…/watch/?v=123"
                            // gives "…/facebook/videos/123". With no separator, the whole value is
                            // appended.
                            string facebookUrl = "https://www.facebook.com/facebook/videos/" + videoObject.Facebook.Split(new string[] { "v=", "%2Fvideos%2F", "/videos/" }, StringSplitOptions.None).LastOrDefault();

                            // This hides and releases the controller's player and shows the
                            // Facebook view. The fragments are then hidden, and only after that is
                            // the Facebook player sized and initialized.
                            GlobalVideosRelease("Facebook");

                            BringFragmentToTop(null, SupportFragmentManager, VideoFrameLayoutFragments);

                            FacebookPlayerView.SetAutoPlayerHeight(this);
                            FacebookPlayerEvent = new FacebookPlayerEvent(FacebookPlayerView, facebookUrl, "Normal");
                            FacebookPlayerView.Initialize(GetText(Resource.String.facebook_app_id), facebookUrl, FacebookPlayerEvent);
                            break;
                        // These sources play inside the third-party fragment, which is brought to
                        // the front before it is given the video.
                        case VideoEnumTypes.DailyMotion:
                        case VideoEnumTypes.Vimeo:
                        case VideoEnumTypes.Ok:
                        case VideoEnumTypes.Twitch:
                            GlobalVideosRelease("All");
                            BringFragmentToTop(ThirdPartyPlayersFragment, SupportFragmentManager, VideoFrameLayoutFragments);
                            ThirdPartyPlayersFragment.SetVideoIframe(videoObject);
                            break;
                        // Any other type is played directly by the controller from VideoLocation,
                        // with the Facebook player paused and the fragments hidden.
                        default:
                            GlobalVideosRelease("exo");
                            BringFragmentToTop(null, SupportFragmentManager, VideoFrameLayoutFragments);
                            VideoActionsController.PlayVideo(videoObject.VideoLocation, videoObject);
                            break;
                    }

                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// exceptType names the surface to keep. "exo" pauses and hides the Facebook view and makes
        /// the controller's view visible. "Facebook" hides and releases the controller's player and
        /// shows the Facebook view. "All" hides and releases both. Any other string changes
        /// nothing. The Facebook view is paused and hidden only while IsPlay is true.
        /// </summary>
        private void GlobalVideosRelease(string exceptType)
        {
            try
            {
                switch (exceptType)
                {
                    case "exo":
                        if (FacebookPlayerView != null && FacebookPlayerView.IsPlay)
                        {
                            FacebookPlayerView?.Pause();
                            FacebookPlayerView.Visibility = ViewStates.Gone;
                        }
                        if (VideoActionsController.PlayerView.Visibility == ViewStates.Gone)
                            VideoActionsController.PlayerView.Visibility = ViewStates.Visible;

                        break;
                    case "Facebook":
                        VideoActionsController.PlayerView.Visibility = ViewStates.Gone;
                        VideoActionsController.ReleaseVideo(); if (FacebookPlayerView != null) FacebookPlayerView.Visibility = ViewStates.Visible;
                        break;
                    case "All":
                        if (FacebookPlayerView != null && FacebookPlayerView.IsPlay)
                        {
                            FacebookPlayerView?.Pause();
                            FacebookPlayerView.Visibility = ViewStates.Gone;
                        }
                        VideoActionsController.PlayerView.Visibility = ViewStates.Gone;
                        VideoActionsController.ReleaseVideo();
                        break;
                }

            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Because this is async void, StartPlayVideo returns before a link is found, and every
        /// exception is handled inside. The extraction server comes from AppSettings. Each server
        /// is tried for itag 22 first, then itag 18.
        /// </summary>
        private async void ExtractYoutubeUrl(string url)
        {
            try
            {
                // The id is the text after the last "v=". If the URL has no "v=", the whole URL is
                // used.
                VideoIdYoutube = url.Split(new[] { "v=" }, StringSplitOptions.None).LastOrDefault();

                // The controller's view is made visible and the fragments are hidden before the
                // await, so the player surface is already in place when the link arrives.
                GlobalVideosRelease("exo");

                BringFragmentToTop(null, SupportFragmentManager, VideoFrameLayoutFragments);

                if (AppSettings.NumberServerYoutube == NumberServerYoutube.Server1) // Server1
                {
                    YouTubeInfoVideo1 info = await YouTubeExtractor.GetLinkYouTube1(VideoIdYoutube);
                    if (info != null)
                    {
                        // Server 1 matches an itag by searching for it as text in each URL. If
                        // neither 22 nor 18 is found, the first listed stream is played. If none
                        // of the three links is found, nothing plays.
                        string link22 = info.Videos.Items.FirstOrDefault(a => a.Url.Contains("itag=22"))?.Url;
                        string link18 = info.Videos.Items.FirstOrDefault(a => a.Url.Contains("itag=18"))?.Url;
                        string link = info.Videos.Items.FirstOrDefault()?.Url;
                        if (!string.IsNullOrEmpty(link22))
                            VideoActionsController.PlayVideo(link22, VideoData);
                        else if (!string.IsNullOrEmpty(link18))
                            VideoActionsController.PlayVideo(link18, VideoData);
                        else if (!string.IsNullOrEmpty(link))
                            VideoActionsController.PlayVideo(link, VideoData);
                    }
                }
                else if (AppSettings.NumberServerYoutube == NumberServerYoutube.Server2) // Server2
                {
                    List<YouTubeInfoVideo2> info = await YouTubeExtractor.GetLinkYouTube2(VideoIdYoutube);
                    if (info != null)
                    {
                        // Server 2 compares the numeric Itag property. It uses the same fallback
                        // from 22 to 18 to the first entry.
                        string link22 = info.FirstOrDefault(a => a.Itag == 22)?.Url;
                        string link18 = info.FirstOrDefault(a => a.Itag == 18)?.Url;
                        string link = info.FirstOrDefault()?.Url;
                        if (!string.IsNullOrEmpty(link22))
                            VideoActionsController.PlayVideo(link22, VideoData);
                        else if (!string.IsNullOrEmpty(link18))
                            VideoActionsController.PlayVideo(link18, VideoData);
                        else if (!string.IsNullOrEmpty(link))
                            VideoActionsController.PlayVideo(link, VideoData);
                    }
                }
                else if (AppSettings.NumberServerYoutube == NumberServerYoutube.Server3) // Server3 
                {
                    YouTubeInfoVideo3 info = await YouTubeExtractor.GetLinkYouTube3(VideoIdYoutube);
                    if (info != null)
                    {
                        // Server 3 keys its links by the itag as a string and takes the first URL
                        // under that key. It falls back only from 22 to 18, and whatever link
                        // results is handed to the controller.
                        var link = info.Link.FirstOrDefault(a => a.Key == "22").Value?.FirstOrDefault();
                        if (string.IsNullOrEmpty(link))
                        {
                            link = info.Link.FirstOrDefault(a => a.Key == "18").Value?.FirstOrDefault();
                        }

                        VideoActionsController.PlayVideo(link, VideoData);
                    }
                }

            }
            catch (Exception exception)
            {
                // Extraction or network failures end up here and are only reported. The player
                // view stays visible with nothing playing.
                Methods.DisplayReportResultTrack(exception);
            }
        }
        #endregion

    }
}
