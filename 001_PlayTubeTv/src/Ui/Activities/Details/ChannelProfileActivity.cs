/*
 * Shows a channel's profile on a TV screen: name, subscriber count, avatar, cover, a subscribe
 * button and a four-column grid of the channel's videos. OnCreate reads the channel id and a JSON
 * user object from the intent, binds the views, builds the video adapter, and then GetDataUser
 * renders the passed data at once and again after fetching fresh channel data. Each render sets
 * the button state from the subscription price and the IsSubscribedToChannel flag. Unless the
 * channel is paid and not subscribed, it then starts a video load that runs under a retry policy,
 * appends only videos whose ids are not already listed, and shows or hides the video section. The
 * button's Tag string carries the displayed subscription state between rendering and the click
 * handler.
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
using Bumptech.Glide.Request;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;
using PlayTubeClient.RestCalls;
using PlayTubeTv.Helpers.CacheLoaders;
using PlayTubeTv.Helpers.Controller;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.Ui.Activities.Base;
using PlayTubeTv.Ui.Activities.Video.Adapters;
using AndroidX.Fragment.App;
using Bumptech.Glide;


namespace PlayTubeTv.Ui.Activities.Details
{
    /// <summary>
    /// The activity is locked to landscape, matching the TV layout it inflates.
    /// </summary>
    [Activity(Icon = "@drawable/logo_banner", Theme = "@style/MyTheme", Logo = "@drawable/logo_banner",
        ScreenOrientation = ScreenOrientation.Landscape)]
    public class ChannelProfileActivity : BaseActivity
    {
        #region Variables Basic

        private ImageView ImageCover;
        private ImageView ImageAvatar;
        private TextView TxtName, TxtSubscribersCount, VideoTitle;
        private Button SubscribeButton;
        private VerticalGridView VideoListGrid;
        private VideoHorizontalAdapter MVideoAdapter;

        /// <summary>
        /// Starts as the object deserialized from the intent, which Newtonsoft returns as null for
        /// an empty string, and is replaced by the fetched channel data in GetDataUser.
        /// </summary>
        private UserDataObject UserData;
        /// <summary>
        /// Empty string when the extra is absent; the same value drives the channel fetch and the
        /// video requests, and is compared with the signed-in user's id.
        /// </summary>
        private string IdChannel;
        #endregion

        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.ChannelProfileLayout);

                IdChannel = Intent?.GetStringExtra("IdChannel") ?? "";
                
                UserData = JsonConvert.DeserializeObject<UserDataObject>(
                    Intent?.GetStringExtra("UserData") ?? "", UserDetails.JsonSettingsDeserialize);

                // Order matters: SetupUiElements uses VideoListGrid found by InitComponent, and
                // GetDataUser writes into the views and the adapter that both earlier steps
                // create.
                InitComponent();
                SetupUiElements();
                GetDataUser();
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
                ImageCover = FindViewById<ImageView>(Resource.Id.imageCover);
                ImageAvatar = FindViewById<ImageView>(Resource.Id.imageAvatar);
                TxtName = FindViewById<TextView>(Resource.Id.txt_name);
                TxtSubscribersCount = FindViewById<TextView>(Resource.Id.followersCount);
                SubscribeButton = FindViewById<Button>(Resource.Id.Subscribe_button);
                VideoTitle = FindViewById<TextView>(Resource.Id.videoTitle);
                VideoListGrid = FindViewById<VerticalGridView>(Resource.Id.videoListGrid);
                SubscribeButton.Click += SubscribeButtonOnClick;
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
                // The list starts empty rather than null, because LoadDataVideoAsync reads its
                // Count and appends to it.
                MVideoAdapter = new VideoHorizontalAdapter(this)
                {
                    VideoList = new ObservableCollection<VideoDataObject>()
                };

                MVideoAdapter.ItemClick += MVideoAdapterOnItemClick;
                MVideoAdapter.ItemFocusChange += MVideoAdapterOnItemFocusChange;
                // Four columns with 15 pixels of spacing; the grid is made focusable so D-pad
                // navigation can enter it.
                VideoListGrid.SetAdapter(MVideoAdapter);
                VideoListGrid.SetNumColumns(4);
                VideoListGrid.Focusable = true;
                VideoListGrid.FocusableInTouchMode = true;
                VideoListGrid.SetItemSpacing(15);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }
       
        /// <summary>
        /// Nothing happens unless there is connectivity and a signed-in user; offline gives a
        /// toast, signed-out gives no feedback at all.
        /// </summary>
        private void SubscribeButtonOnClick(object sender, EventArgs e)
        {
            try
            {
                if (Methods.CheckConnectivity())
                {
                    if (UserDetails.IsLogin)
                    {
                        // A paid channel is one whose price string is non-empty and not "0", the
                        // same test SetupDetails uses to pick the button state.
                        if (!string.IsNullOrEmpty(UserData.SubscriberPrice) && UserData.SubscriberPrice != "0")
                        {
                            if (SubscribeButton.Tag?.ToString() == "PaidSubscribe")
                            {
                            }
                            else
                            {
                                // On a paid channel whose button is not in the "PaidSubscribe"
                                // state (set by SetupDetails as "Subscribed"), a click flips the
                                // button back to Subscribe and sends the channel request, without
                                // a toast.
                                SubscribeButton.Tag = "Subscribe";
                                SubscribeButton.Text = GetString(Resource.String.Lbl_Subscribe);
                                SubscribeButton.SetTextColor(Color.ParseColor("#efefef"));
                                // The same endpoint is called for subscribing and unsubscribing,
                                // with an empty second argument. The request runs through the
                                // retry controller without being awaited, so the button changes
                                // before the server answers.
                                List<Func<Task>> taskList = new List<Func<Task>> { () => RequestsAsync.Global.AddSubscribeToChannelAsync(UserData.Id, "") };
                                PollyController.RunRetryPolicyFunction(taskList);
                            }
                        }
                        else
                        {
                            // On a free channel the Tag toggles: "Subscribe" becomes "Subscribed"
                            // with a success toast, and any other Tag value becomes "Subscribe".
                            if (SubscribeButton.Tag?.ToString() == "Subscribe")
                            {
                                SubscribeButton.Tag = "Subscribed";
                                SubscribeButton.Text = GetString(Resource.String.Lbl_Subscribed);
                                SubscribeButton.SetTextColor(Color.ParseColor("#efefef"));
                                List<Func<Task>> taskList = new List<Func<Task>> { () => RequestsAsync.Global.AddSubscribeToChannelAsync(UserData.Id, "") };
                                PollyController.RunRetryPolicyFunction(taskList);
                                Toast.MakeText(this, GetString(Resource.String.Lbl_Subscribed_successfully), ToastLength.Short)?.Show();
                            }
                            else
                            {
                                SubscribeButton.Tag = "Subscribe";
                                SubscribeButton.Text = GetString(Resource.String.Lbl_Subscribe);
                                SubscribeButton.SetTextColor(Color.ParseColor("#efefef"));
                                List<Func<Task>> taskList = new List<Func<Task>> { () => RequestsAsync.Global.AddSubscribeToChannelAsync(UserData.Id, "") };
                                PollyController.RunRetryPolicyFunction(taskList);
                            }
                        }
                    }
                }
                else
                {
                    Toast.MakeText(this, GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Highlights the focused card by switching the info-area background between the focus
        /// color and the normal card color.
        /// </summary>
        private void MVideoAdapterOnItemFocusChange(object sender, VideoAdapterClickEventArgs e)
        {
            try
            {
                if (e.Position < 0)
                    return;

                var item = MVideoAdapter.GetItem(e.Position);
                if (item == null)
                    return;

                // A hard cast: a view that is not an ImageCardView throws, and the catch below
                // reports it rather than letting it crash.
                var rootSubCardView = (ImageCardView)e.View;
                if (rootSubCardView == null)
                    return;

                rootSubCardView.SetInfoAreaBackgroundColor(ContextCompat.GetColor(this, e.HasFocus ? Resource.Color.focus_color_card : Resource.Color.primary_card));
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        private void MVideoAdapterOnItemClick(object sender, VideoAdapterClickEventArgs e)
        {
            try
            {
                //Click Event_Card
                if (e.Position < 0)
                    return;

                var item = MVideoAdapter.GetItem(e.Position);
                if (item == null)
                    return;

                // The details screen receives both the serialized video and its id, using the
                // serializer settings from UserDetails.
                var intent = new Intent(this, typeof(VideoDetailsActivity));
                intent.PutExtra("VideoData", JsonConvert.SerializeObject(item, UserDetails.JsonSettings));
                intent.PutExtra("VideoId", item.VideoId);
                StartActivity(intent);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Wraps LoadDataVideoAsync in the retry policy; the shown code only ever calls it with
        /// offset "0", so just the first page of ten is requested.
        /// </summary>
        private void StartApiService(string offset = "0")
        {
            if (Methods.CheckConnectivity())
            {
                List<Func<Task>> taskList = new List<Func<Task>> { () => LoadDataVideoAsync(offset) };
                PollyController.RunRetryPolicyFunction(taskList);
            }
            else
                Toast.MakeText(this, GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
        }

        // Load User Video From Server
        private async  Task LoadDataVideoAsync(string offset = "0")
        {
            if (Methods.CheckConnectivity())
            {
                // The count is taken before the await so the insert range can be computed
                // afterwards: with 10 videos already listed and 6 new ones added, the adapter is
                // told about 6 items inserted from position 10.
                int countList = MVideoAdapter.VideoList.Count;
                var (apiStatus, respond) = await RequestsAsync.Video.GetVideosByChannelAsync(IdChannel, "10", offset);
                // A status other than 200, a response of another type or a null list is handed to
                // DisplayReportResult instead of touching the adapter.
                if (apiStatus != 200 || !(respond is GetVideosListDataObject result) || result.VideoList == null)
                {
                    Methods.DisplayReportResult(this, respond);
                }
                else
                {
                    int respondList = result.VideoList.Count;
                    if (respondList > 0)
                    {
                        // ListFilter runs on the whole page before the de-duplication below.
                        result.VideoList = AppTools.ListFilter(result.VideoList);

                        // The duplicate check runs lazily inside the foreach, so it also sees
                        // items added earlier in the same loop. This keeps the second render in
                        // GetDataUser, which starts another load, from listing the same videos
                        // twice.
                        var newVideos = result.VideoList.Select(item => new { item, check = MVideoAdapter.VideoList.FirstOrDefault(a => a.VideoId == item.VideoId) }).Where(a => a.check == null).Select(a => AppTools.ItemFilter(a.item));
                        foreach (var item in newVideos)
                        {
                            MVideoAdapter.VideoList.Add(item);
                        }

                        // The first fill of an empty list uses a full refresh; later pages notify
                        // only the appended range.
                        if (countList > 0)
                        {
                            // Adapter notifications and view changes are posted to the UI thread,
                            // since this code runs after an await inside the retry policy.
                            RunOnUiThread(() =>
                            {
                                MVideoAdapter.NotifyItemRangeInserted(countList, MVideoAdapter.VideoList.Count - countList);
                            });
                        }
                        else
                        {
                            RunOnUiThread(() => { MVideoAdapter.NotifyDataSetChanged(); });
                        }

                    }

                    // Runs after every successful response, even an empty page, so a channel
                    // without videos hides both the title and the grid.
                    RunOnUiThread(() =>
                    {
                        try
                        {
                            if (MVideoAdapter.VideoList.Count > 0)
                            {
                                VideoTitle.Visibility = ViewStates.Visible;
                                VideoListGrid.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                VideoTitle.Visibility = ViewStates.Gone;
                                VideoListGrid.Visibility = ViewStates.Gone;
                            }
                        }
                        catch (Exception exception)
                        {
                            Methods.DisplayReportResultTrack(exception);
                        }
                    });
                }
            }
            else
                Toast.MakeText(this, GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
        }

        /// <summary>
        /// async void, so the try block is the only place its exceptions are caught. A null result
        /// from the fetch leaves the intent data shown.
        /// </summary>
        private async void GetDataUser()
        {
            try
            {
                // The first render uses the intent data so the screen fills before the network
                // call returns; the second render overwrites it with the fetched data.
                SetupDetails();

                UserDataObject data = await ApiRequest.GetChannelData(this, IdChannel);
                if (data != null)
                {
                    UserData = data;
                    SetupDetails();
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        private void SetupDetails()
        {
            try
            {
                // With no data from either source the views stay empty and no video load starts.
                if (UserData != null)
                {
                    TxtName.Text = AppTools.GetNameFinal(UserData);
                    
                    // A missing count is normalized to "0" on the object itself, so later renders
                    // see the same value.
                    if (string.IsNullOrEmpty(UserData.SubscribeCount))
                        UserData.SubscribeCount = "0";
                    // Commas are stripped before parsing, so "1,234" becomes 1234 for FormatCount.
                    // Any other non-numeric text fails the parse and shows "0" subscribers.
                    bool isParsed = int.TryParse(UserData.SubscribeCount.Replace(",", ""), out var number);

                    TxtSubscribersCount.Text = isParsed ? Methods.FunString.FormatCount(number) + " " + GetString(Resource.String.Lbl_Subscribers) : "0 " + GetString(Resource.String.Lbl_Subscribers);

                    GlideImageLoader.LoadImage(this, UserData.Avatar, ImageAvatar, ImageStyle.CircleCrop, ImagePlaceholders.Drawable);

                    Glide.With(this)
                        .Load(UserData.Cover)
                        .Apply(new RequestOptions().FitCenter())
                        .Into(ImageCover);

                    // The button is hidden on the user's own channel, but the state below is still
                    // assigned.
                    if (IdChannel == UserDetails.UserId) SubscribeButton.Visibility = ViewStates.Gone;


                    if (!string.IsNullOrEmpty(UserData.SubscriberPrice) && UserData.SubscriberPrice != "0")
                    {
                        // A paid channel the user has not joined shows the priced label, hides the
                        // video section and starts no load. The toast explains that membership is
                        // needed to view the channel.
                        if (UserData.IsSubscribedToChannel == "0")
                        {
                            SubscribeButton.Tag = "PaidSubscribe";
                            SubscribeButton.SetTextColor(Color.ParseColor("#efefef"));
                            var currency = ListUtils.MySettingsList?.PaymentCurrency;
                            var (currencyCode, currencySymbol) = AppTools.GetCurrency(currency);
                            Console.WriteLine(currencyCode);
                            // The label is built from the currency symbol and the raw price string,
                            // for example "Subscribe" + " " + "$" + "5".
                            SubscribeButton.Text = GetString(Resource.String.Lbl_Subscribe) + " " + currencySymbol + UserData.SubscriberPrice;

                            VideoTitle.Visibility = ViewStates.Gone;
                            VideoListGrid.Visibility = ViewStates.Gone;

                            Toast.MakeText(this, GetString(Resource.String.Lbl_Must_be_member_to_display_cannel), ToastLength.Short)?.Show();
                        }
                        else
                        {
                            // A subscribed paid channel behaves like a subscribed free one: the
                            // label reads Subscribed and the videos load.
                            SubscribeButton.Tag = "Subscribed";
                            SubscribeButton.Text = GetString(Resource.String.Lbl_Subscribed);
                            SubscribeButton.SetTextColor(Color.ParseColor("#efefef"));
                            StartApiService("0");
                        }
                    }
                    else
                    {
                        // Free channel: any flag value other than "0" counts as subscribed, and
                        // the switch picks the matching label.
                        SubscribeButton.Tag = UserData.IsSubscribedToChannel == "0" ? "Subscribe" : "Subscribed";
                        switch (SubscribeButton.Tag?.ToString())
                        {
                            case "Subscribed":
                                SubscribeButton.Text = GetString(Resource.String.Lbl_Subscribed);
                                SubscribeButton.SetTextColor(Color.ParseColor("#efefef"));
                                break;
                            case "Subscribe":
                                SubscribeButton.Text = GetString(Resource.String.Lbl_Subscribe);
                                SubscribeButton.SetTextColor(Color.ParseColor("#efefef"));
                                break;
                        }

                        // Free channels always load the first page of videos, whatever the
                        // subscription state.
                        StartApiService("0");
                    }


                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }


    }
}
