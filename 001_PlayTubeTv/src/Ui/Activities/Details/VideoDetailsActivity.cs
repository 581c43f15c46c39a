/*
 * Shows one video's detail screen in a landscape layout. It reads a video id and a JSON copy of
 * the video from the launching intent and fills the header from that copy at once. It then runs
 * the details request and the comments request through PollyController. The fresh details replace
 * VideoData and rerun the header setup, which also decides again whether the play button starts
 * playback or shows a price. Suggested videos fill a one-row list whose clicks open a new instance
 * of this same screen, and comments fill a second row that is hidden while empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Leanback.Widget;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Comment;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;
using PlayTubeClient.RestCalls;
using PlayTubeTv.Helpers.Ads;
using PlayTubeTv.Helpers.CacheLoaders;
using PlayTubeTv.Helpers.Controller;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.Library.Anjo.SuperTextLibrary;
using PlayTubeTv.Ui.Activities.Base;
using PlayTubeTv.Ui.Activities.Details.Adapters;
using PlayTubeTv.Ui.Activities.Player;
using PlayTubeTv.Ui.Activities.Player.MediaPlayers;
using PlayTubeTv.Ui.Activities.Video.Adapters;
using Methods = PlayTubeTv.Helpers.Utils.Methods;

namespace PlayTubeTv.Ui.Activities.Details
{
    [Activity(Icon = "@drawable/logo_banner", Theme = "@style/MyTheme", Logo = "@drawable/logo_banner",
        ScreenOrientation = ScreenOrientation.Landscape)]
    public class VideoDetailsActivity : BaseActivity
    {
        #region Variables Basic

        private FrameLayout MainLayout;
        private ImageView ImageBackground;
        private ImageView ImageVideo;
        private TextView TitleVideo;
        private TextView InfoCat;
        private TextView InfoViews;
        private SuperTextView DescriptionVideo;
        private Button PlayButton;
        private TextView VideoTitle;
        private TextView CommentsTitle;
        private ListRowView VideoRow;
        private ListRowView CommentsRow;
        private VideoHorizontalAdapter MAdapter;
        private CommentAdapter MCommentAdapter;
        /// <summary>
        /// Starts as the copy deserialized from the intent and is replaced by the server response
        /// once details arrive. SetupDetails does nothing while it is null.
        /// </summary>
        private VideoDataObject VideoData;
        /// <summary>
        /// Empty string when the intent has no "VideoId" extra. It is passed unchanged to the
        /// details request.
        /// </summary>
        private string VideoId;
        /// <summary>
        /// Built once in InitComponent and reused each time SetupDetails writes a description.
        /// </summary>
        public StReadMoreOption ReadMoreOption;
        /// <summary>
        /// Written only by CheckCanPlayVideo and false until that check passes. While it is false,
        /// a click on the play button reruns the check instead of opening the player.
        /// </summary>
        private bool CanPlayVideo;

        #endregion

        #region General

        /// <summary>
        /// The order matters. InitComponent must bind the views and build ReadMoreOption before
        /// SetupUiElements and SetupDetails use them. The adapters must exist before
        /// SetupRelatedMovieListRow starts the requests that write into them.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);

                SetContentView(Resource.Layout.VideoDetailsLayout);

                // Add data from previously activity
                VideoId = Intent?.GetStringExtra("VideoId") ?? "";
                // Uses the same extras format that this screen and PlayButtonOnClick write, so a
                // video can be handed from screen to screen as JSON.
                VideoData = JsonConvert.DeserializeObject<VideoDataObject>(
                    Intent?.GetStringExtra("VideoData") ?? "",
                    UserDetails.JsonSettingsDeserialize);

                // Get Value And Set Toolbar
                InitComponent();
                SetupUiElements();
                SetupDetails();
                SetupRelatedMovieListRow();

                // Add Banner_Ads
                ShowBannerAds(MainLayout);

                // Add Rewarded Video Ad
                AdsGoogle.Ad_RewardedVideo(this);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }
         
        private void InitComponent()
        {
            try
            {
                MainLayout = FindViewById<FrameLayout>(Resource.Id.mainLayout);
                ImageBackground = FindViewById<ImageView>(Resource.Id.imageBackground);
                ImageVideo = FindViewById<ImageView>(Resource.Id.image);

                TitleVideo = FindViewById<TextView>(Resource.Id.title);
                InfoCat = FindViewById<TextView>(Resource.Id.infoCat);
                InfoViews = FindViewById<TextView>(Resource.Id.infoViews);
                DescriptionVideo = FindViewById<SuperTextView>(Resource.Id.text);

                PlayButton = FindViewById<Button>(Resource.Id.button);
                // This starting tag is overwritten with "purchaseVideo", "RentVideo" or
                // "Subscriber" when a price blocks playback. No code in this class reads the tag
                // back.
                PlayButton.Tag =
                    "Play";
                PlayButton.Click += PlayButtonOnClick;

                CommentsTitle = FindViewById<TextView>(Resource.Id.CommentsTitle);
                CommentsRow = FindViewById<ListRowView>(Resource.Id.CommentsRow);

                VideoTitle = FindViewById<TextView>(Resource.Id.VideoTitle);
                VideoRow = FindViewById<ListRowView>(Resource.Id.VideoRow);

                // Descriptions longer than 350 characters are collapsed, with underlined read-more
                // and read-less labels in the app's main color.
                ReadMoreOption = new StReadMoreOption.Builder()
                    .TextLength(350, StReadMoreOption.TypeCharacter)
                    .MoreLabel(GetString(Resource.String.Lbl_ReadMore))
                    .LessLabel(GetString(Resource.String.Lbl_ReadLess))
                    .MoreLabelColor(Color.ParseColor(AppSettings.MainColor)) // Optional  
                    .LessLabelColor(Color.ParseColor(AppSettings.MainColor))
                    .LabelUnderLine(true) // Optional  
                    .Build();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        private void SetupUiElements()
        {
            try
            {
                // video list
                MAdapter = new VideoHorizontalAdapter(this)
                {
                    VideoList = new ObservableCollection<VideoDataObject>()
                };
                MAdapter.ItemClick += MAdapterOnItemClick;
                MAdapter.ItemFocusChange += MAdapterOnItemFocusChange;
                VideoRow.GridView.SetAdapter(MAdapter);
                VideoRow.GridView.SetNumRows(1);
                // The related row can take focus so remote D-pad navigation can reach its cards.
                // Touch mode does not take focus.
                VideoRow.Focusable = true;
                VideoRow.FocusableInTouchMode = false;
                VideoRow.ClearFocus();

                // comment list
                MCommentAdapter = new CommentAdapter(this)
                {
                    CommentList = new ObservableCollection<CommentDataObject>()
                };
                CommentsRow.GridView.SetAdapter(MCommentAdapter);
                CommentsRow.GridView.SetNumRows(1);
                // The comments row cannot take focus, so D-pad navigation passes over it.
                CommentsRow.Focusable = false;
                CommentsRow.FocusableInTouchMode = false;
                CommentsRow.ClearFocus();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// When playback is allowed, the id and the serialized VideoData go to PlaybackActivity in
        /// the same extras format that OnCreate reads. Otherwise the check runs again, which shows
        /// the reason toast again and refreshes the button label.
        /// </summary>
        private void PlayButtonOnClick(object sender, EventArgs e)
        {
            try
            {
                if (CanPlayVideo)
                {
                    Intent intent = new Intent(this, typeof(PlaybackActivity));
                    intent.PutExtra("VideoId", VideoData.VideoId);
                    intent.PutExtra("VideoData", JsonConvert.SerializeObject(VideoData, UserDetails.JsonSettings));
                    StartActivity(intent);
                }
                else
                {
                    CheckCanPlayVideo();
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        // Event Menu >> VideoItem Click
        private void MAdapterOnItemClick(object sender, VideoAdapterClickEventArgs e)
        {
            try
            {
                // Negative positions, which mark no valid item, are ignored.
                if (e.Position >= 0)
                {
                    var item = MAdapter.GetItem(e.Position);
                    if (item != null)
                    {
                        // Opens another instance of this screen on top of the current one, for the
                        // clicked suggestion.
                        Intent intent = new Intent(this, typeof(VideoDetailsActivity));
                        intent.PutExtra("VideoData", JsonConvert.SerializeObject(item, UserDetails.JsonSettings));
                        intent.PutExtra("VideoId", item.VideoId);
                        StartActivity(intent);
                    }
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        // Event Menu >> VideoItem FocusChange
        private void MAdapterOnItemFocusChange(object sender, VideoAdapterClickEventArgs e)
        {
            try
            {
                if (e.Position >= 0)
                {
                    var item = MAdapter.GetItem(e.Position);
                    if (item != null)
                    {
                        // Only the null case is guarded. If the view is not an ImageCardView, the
                        // cast throws and the catch below reports it. A focused card's info area
                        // turns gray_dark and goes back to ic_card_bg when focus leaves.
                        var card = (ImageCardView)e.View;
                        card?.SetInfoAreaBackgroundColor(e.HasFocus
                            ? ContextCompat.GetColor(this, Resource.Color.gray_dark)
                            : ContextCompat.GetColor(this, Resource.Color.ic_card_bg));
                    }
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        #endregion

        #region Load Data

        private void SetupRelatedMovieListRow()
        {
            try
            {
                // Without connectivity, neither request runs and the header keeps the copy that
                // came with the intent.
                if (Methods.CheckConnectivity())
                {
                    // The comments request reads VideoData.Id, not the VideoId string, so it uses
                    // whichever VideoData is current when that request runs.
                    List<Func<Task>> functions = new List<Func<Task>>()
                    {
                        () => GetVideosInfoAsJson(VideoId),
                        () => LoadCommentsAsync()
                    };
                    PollyController.RunRetryPolicyFunction(functions);
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Fetches full details for the id and filters the suggested videos. It publishes them
        /// through ListUtils and updates the UI on the main thread. It also collects any video ad
        /// attached to the response.
        /// </summary>
        private async Task GetVideosInfoAsJson(string videoId)
        {
            var (apiStatus, respond) =
                await RequestsAsync.Video.GetVideosDetailsAsync(videoId, UserDetails.AndroidId);
            if (apiStatus == 200)
            {
                if (respond is GetVideosDetailsObject result)
                {
                    // The filtered list is written back into the response, so the VideoData that
                    // replaces the current one also holds only the filtered suggestions.
                    result.DataResult.SuggestedVideos =
                        AppTools.ListFilter(result.DataResult.SuggestedVideos, true);
                    // A new collection replaces the static list, and the adapter later receives
                    // this same instance.
                    ListUtils.ArrayListPlay =
                        new ObservableCollection<VideoDataObject>(result.DataResult.SuggestedVideos);

                    // Set Data
                    RunOnUiThread(() =>
                    {
                        try
                        {
                            // The fresh details replace VideoData and the header is refreshed. The
                            // related row shows only when at least one suggested video survives
                            // filtering.
                            VideoData = result.DataResult;
                            SetupDetails();

                            if (ListUtils.ArrayListPlay.Count > 0)
                            {
                                MAdapter.VideoList = ListUtils.ArrayListPlay;
                                MAdapter.NotifyDataSetChanged();

                                VideoTitle.Visibility = ViewStates.Visible;
                                VideoRow.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                VideoTitle.Visibility = ViewStates.Gone;
                                VideoRow.Visibility = ViewStates.Gone;
                            }
                        }
                        catch (Exception exception)
                        {
                            Methods.DisplayReportResultTrack(exception);
                        }
                    });

                    // The static ad list grows across detail screens. It is recreated only when it
                    // is empty, and a null ad is never added.
                    if (ListUtils.AdsVideoList.Count > 0)
                    {
                        if (result.DataResult.VideoAd.VideoAdClass != null)
                            ListUtils.AdsVideoList.Add(result.DataResult.VideoAd.VideoAdClass);
                    }
                    else
                    {
                        ListUtils.AdsVideoList = new ObservableCollection<VideoAdDataObject>();
                        if (result.DataResult.VideoAd.VideoAdClass != null)
                            ListUtils.AdsVideoList.Add(result.DataResult.VideoAd.VideoAdClass);
                    }
                }
            }
            else
            {
                // Any status other than 200 is reported through Methods.DisplayReportResult, and
                // the screen keeps its intent data.
                Methods.DisplayReportResult(this, respond);
            }
        }

        /// <summary>
        /// Loads one page of up to 20 comments from the given offset, and only for logged-in users.
        /// countList is captured before the request, so the range notification can count only what
        /// this page added. For example, with 5 comments shown and a page whose 3 ids are new, the
        /// list reaches 8 and positions 0 to 2 are reported.
        /// </summary>
        private async Task LoadCommentsAsync(string offset = "0")
        {
            if (Methods.CheckConnectivity())
            {
                if (UserDetails.IsLogin)
                {
                    var countList = MCommentAdapter.CommentList.Count;
                    var (apiStatus, respond) =
                        await RequestsAsync.Comments.GetVideoCommentsAsync(VideoData.Id, "20", offset);
                    if (apiStatus != 200 || !(respond is GetCommentsObject) || !(respond is GetCommentsObject)
                        || ((GetCommentsObject)respond).ListComments == null)
                    {
                        Methods.DisplayReportResult(this, respond);
                    }
                    else
                    {
                        var respondList = ((GetCommentsObject)respond).ListComments.Count;
                        if (respondList > 0)
                        {
                            // When comments already exist, only ids not yet present are added, and
                            // each one goes to the front. A page of new items therefore ends up in
                            // reverse order at the top, and the range notification reports them
                            // from position 0.
                            if (countList > 0)
                            {
                                foreach (var item in from item in ((GetCommentsObject)respond).ListComments
                                         let check = MCommentAdapter.CommentList.FirstOrDefault(a => a.Id == item.Id)
                                         where check == null
                                         select item)
                                {
                                    MCommentAdapter.CommentList.Insert(0, item);
                                }

                                RunOnUiThread(() =>
                                {
                                    MCommentAdapter.NotifyItemRangeInserted(0,
                                        MCommentAdapter.CommentList.Count - countList);
                                });
                            }
                            else
                            {
                                // The first page replaces the adapter's collection wholesale
                                // instead of inserting into it.
                                MCommentAdapter.CommentList =
                                    new ObservableCollection<CommentDataObject>(
                                        ((GetCommentsObject)respond).ListComments);

                                RunOnUiThread(() => { MCommentAdapter.NotifyDataSetChanged(); });
                            }
                        }
                    }

                    // Runs after every logged-in attempt, including failed ones, so the comments
                    // row stays hidden while the list is empty.
                    RunOnUiThread(() => CheckItemList());
                }
            }
            else
            {
                // Offline, only this toast appears, and the comment row visibility is not updated.
                Toast.MakeText(this, GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)
                    ?.Show();
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Called from OnCreate with the intent copy and again after fresh details arrive. It ends
        /// with CheckCanPlayVideo, so the button always reflects the VideoData just shown.
        /// </summary>
        private void SetupDetails()
        {
            try
            {
                if (VideoData == null) return;
                // Show Data
                GlideImageLoader.LoadImage(this, VideoData.Thumbnail, ImageBackground, ImageStyle.CenterCrop,
                    ImagePlaceholders.Drawable);
                GlideImageLoader.LoadImage(this, VideoData.Thumbnail, ImageVideo, ImageStyle.RoundedCrop,
                    ImagePlaceholders.Drawable);
                TitleVideo.Text = Methods.FunString.DecodeString(VideoData.Title);

                // Builds one info line in the form "date  •  duration  •  category", with the date
                // passed through ConvertToSpanishFormatIfNeeded.
                InfoCat.Text = Methods.Time.ConvertToSpanishFormatIfNeeded(VideoData.TimeDate) + "  •  " +
                               Methods.Time.SplitStringDurationText(VideoData.Duration) + "  •  " +
                               CategoriesController.GetCategoryName(VideoData);
                // If Convert.ToInt32 throws on the Views value, the catch skips the description
                // and the play check below.
                InfoViews.Text = Methods.FunString.FormatCount(Convert.ToInt32(VideoData.Views)) + " " +
                                 GetString(Resource.String.Lbl_Views);

                ReadMoreOption.AddReadMoreTo(DescriptionVideo,
                    new Java.Lang.String(Methods.FunString.DecodeString(VideoData.Description)));

                CheckCanPlayVideo();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Price gates are checked before the video type, and only for viewers who are not the
        /// owner. A sale price wins over a rent price, which wins over a channel subscription
        /// price. A price of "0" or an empty value counts as free. For example, SellVideo "5" gives
        /// the button the Buy label, a space, the currency symbol and "5", and playback stays
        /// blocked.
        /// </summary>
        private void CheckCanPlayVideo()
        {
            try
            {
                //Check if this video is allowed to play or not
                var type = VideoControllers.SetVideoType(VideoData);
                // This outer condition is the OR of the three inner branches, so exactly one of
                // them runs whenever it holds. Rent counts only when AppSettings.RentVideosSystem
                // is on, and a subscription price counts only while IsSubscribedToChannel is "0".
                if (VideoData.IsOwner == false && ((!string.IsNullOrEmpty(VideoData.SellVideo) &&
                                                    VideoData.SellVideo != "0") || (!string.IsNullOrEmpty(VideoData.RentPrice) && VideoData.RentPrice != "0" && AppSettings.RentVideosSystem) || (!string.IsNullOrEmpty(VideoData.Owner?.OwnerClass?.SubscriberPrice) && VideoData.Owner?.OwnerClass?.SubscriberPrice != "0" && VideoData.Owner?.OwnerClass?.IsSubscribedToChannel == "0")))
                {

                    if (!string.IsNullOrEmpty(VideoData.SellVideo) && VideoData.SellVideo != "0")
                    {
                        CanPlayVideo = false;
                        var currency = ListUtils.MySettingsList?.PaymentCurrency;
                        // Only the currency symbol is used in the label. The code is just written
                        // to the console.
                        var (newCurrencyCode, newCurrency) = AppTools.GetCurrency(currency);
                        Console.WriteLine(newCurrencyCode);
                        PlayButton.Text = GetText(Resource.String.Lbl_Buy) + " " + newCurrency + VideoData.SellVideo;
                        PlayButton.Tag = "purchaseVideo";
                        Toast.MakeText(this, GetString(Resource.String.Lbl_NotAvailable), ToastLength.Short)?.Show();
                    }
                    else if (!string.IsNullOrEmpty(VideoData.RentPrice) && VideoData.RentPrice != "0" && AppSettings.RentVideosSystem)
                    {
                        CanPlayVideo = false;
                        var currency = ListUtils.MySettingsList?.PaymentCurrency;
                        var (newCurrencyCode, newCurrency) = AppTools.GetCurrency(currency);
                        Console.WriteLine(newCurrencyCode);
                        PlayButton.Text = GetText(Resource.String.Lbl_Rent) + " " + newCurrency + VideoData.RentPrice;
                        PlayButton.Tag = "RentVideo";
                        Toast.MakeText(this, GetString(Resource.String.Lbl_NotAvailable), ToastLength.Short)?.Show();
                    }
                    else if (!string.IsNullOrEmpty(VideoData.Owner?.OwnerClass?.SubscriberPrice) &&
                             VideoData.Owner?.OwnerClass?.SubscriberPrice != "0" &&
                             VideoData.Owner?.OwnerClass?.IsSubscribedToChannel == "0")
                    {
                        CanPlayVideo = false;
                        var currency = ListUtils.MySettingsList?.PaymentCurrency;
                        var (newCurrencyCode, newCurrency) = AppTools.GetCurrency(currency);
                        Console.WriteLine(newCurrencyCode);
                        PlayButton.Text = GetText(Resource.String.Lbl_Subscribe) + " " + newCurrency +
                                          VideoData.Owner?.OwnerClass?.SubscriberPrice;
                        PlayButton.Tag = "Subscriber";
                        Toast.MakeText(this,
                            GetString(Resource.String.Lbl_NotAvailable),
                            ToastLength.Short)?.Show();
                    }

                }
                else
                {
                    // Reached only when no price gate applies. Age-restricted and geo-blocked
                    // videos stay blocked with their own toast, and every other type, including
                    // unlisted ones through default, may play.
                    switch (type)
                    {
                        case VideoEnumTypes.AgeRestricted:
                            CanPlayVideo = false;
                            Toast.MakeText(this, GetString(Resource.String.Lbl_AgeRestricted), ToastLength.Short)
                                ?.Show();
                            break;
                        case VideoEnumTypes.GeoBlocked:
                            CanPlayVideo = false;
                            Toast.MakeText(this, GetString(Resource.String.Lbl_GEORestricted), ToastLength.Short)?.Show();
                            break;
                        case VideoEnumTypes.Youtube:
                        case VideoEnumTypes.DailyMotion:
                        case VideoEnumTypes.Vimeo:
                        case VideoEnumTypes.Ok:
                        case VideoEnumTypes.Twitch:
                        case VideoEnumTypes.Facebook:
                        default:
                            CanPlayVideo = true;
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure, such as a null VideoData, leaves playback blocked, so a click only
                // runs the check again.
                CanPlayVideo = false;
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Touches views, so callers reach it through RunOnUiThread.
        /// </summary>
        private void CheckItemList()
        {
            try
            {
                if (MCommentAdapter.CommentList.Count > 0)
                {
                    CommentsTitle.Visibility = ViewStates.Visible;
                    CommentsRow.Visibility = ViewStates.Visible;
                }
                else
                {
                    CommentsTitle.Visibility = ViewStates.Gone;
                    CommentsRow.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        #endregion
    }
}
