using System;
using Android.OS;
using Android.Views;
using Android.Webkit;
using PlayTubeClient.Classes.Global;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Utils;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace PlayTubeTv.Ui.Activities.Player.MediaPlayers
{
    /// <summary>
    /// Plays Vimeo, DailyMotion, OK and Twitch videos in their sites' embedded players, shown in a
    /// WebView that fills the fragment.
    /// </summary>
    public class ThirdPartyPlayersFragment : Fragment
    {
        private WebView WebView;

        /// <summary>
        /// The embed address asked for before the view exists (the add is committed just before the
        /// first video is set); OnCreateView loads it.
        /// </summary>
        private string EmbedUrl;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                WebView = new WebView(Activity)
                {
                    LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
                };
                // The embedded players run on JavaScript and start playing without a tap.
                WebView.Settings.JavaScriptEnabled = true;
                WebView.Settings.DomStorageEnabled = true;
                WebView.Settings.MediaPlaybackRequiresUserGesture = false;

                if (!string.IsNullOrEmpty(EmbedUrl))
                    WebView.LoadUrl(EmbedUrl);

                return WebView;
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
                return null;
            }
        }

        /// <summary>
        /// Loads the embedded player of the video's site. The kind is decided as the player decides
        /// it (VideoControllers.SetVideoType); a video of another kind loads nothing.
        /// </summary>
        public void SetVideoIframe(VideoDataObject videoObject)
        {
            try
            {
                EmbedUrl = VideoControllers.SetVideoType(videoObject) switch
                {
                    VideoEnumTypes.Vimeo => "https://player.vimeo.com/video/" + videoObject.Vimeo,
                    VideoEnumTypes.DailyMotion => "https://www.dailymotion.com/embed/video/" + videoObject.Daily,
                    VideoEnumTypes.Ok => "https://ok.ru/videoembed/" + videoObject.Ok,
                    // A Twitch entry is a past broadcast (video) unless its type names a channel.
                    VideoEnumTypes.Twitch => videoObject.TwitchType?.Contains("channel") == true
                        ? "https://player.twitch.tv/?channel=" + videoObject.Twitch
                        : "https://player.twitch.tv/?video=" + videoObject.Twitch,
                    _ => null
                };

                if (WebView != null && !string.IsNullOrEmpty(EmbedUrl))
                    WebView.LoadUrl(EmbedUrl);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }
    }
}
