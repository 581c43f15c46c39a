/*
 * Shows the user's library as two grids: a one-column list of library sections and playlists, and
 * a three-column grid with the videos of whichever entry is clicked. On view creation it wires
 * both adapters, hides one of two banner views, and starts loading the playlists into the section
 * list and the watch history into the video grid. A section click clears the video grid and starts
 * one page load for that section. Each video load records SectionClickCount before its request and
 * discards the reply if another click happened meanwhile. Loaded videos are deduplicated by
 * VideoId, appended to the adapter's list, and the adapter is notified on the UI thread. Focusing
 * a video card fills the title area with that video's details, and clicking it opens the detail
 * activity with the video serialized as JSON.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Gms.Ads;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.Leanback.Widget;
using AndroidX.RecyclerView.Widget;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Playlist;
using PlayTubeClient.Classes.Video;
using PlayTubeClient.RestCalls;
using PlayTubeTv.Helpers.Controller;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Models.Classes;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.Ui.Activities.Details;
using PlayTubeTv.Ui.Activities.Library.Adapters;
using PlayTubeTv.Ui.Activities.Tab.Fragments;
using PlayTubeTv.Ui.Activities.Video.Adapters;
using Exception = System.Exception;
using String = System.String;

namespace PlayTubeTv.Ui.Activities.Library
{
    /// <summary>
    /// Data reaches the grids only through the load methods below, and they all expect
    /// SetupUiElements to have created both adapters first.
    /// </summary>
    public class LibraryListFragment : Fragment
    {
        #region Variables Basic

        /// <summary>
        /// Built from the inflated view in OnViewCreated. The video focus handler pushes the
        /// focused video's title, description, stats line and thumbnail into it.
        /// </summary>
        private MainTitleFragment MainTitleFragment;
        /// <summary>
        /// Adapter for the section list. Its LibraryList starts with whatever
        /// AddLibrarySectionViews adds and grows with playlists from LoadDataPlaylistAsync.
        /// </summary>
        private LibraryAdapter MAdapter;
        /// <summary>
        /// Adapter for the video grid. Every video load appends to its VideoList, and a section
        /// click empties it.
        /// </summary>
        private VideoHorizontalAdapter MVideoAdapter;

        private TextView TitleGrid;
        /// <summary>
        /// GridView holds the section list and ContentGridView holds the videos of the chosen
        /// section.
        /// </summary>
        private VerticalGridView GridView, ContentGridView;

        #endregion

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                base.OnCreateView(inflater, container, savedInstanceState);

                //Create your view here
                View view = inflater.Inflate(Resource.Layout.FragmentLibraryList, container, false);
                return view;
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
                // Returning null leaves the fragment without a view, so OnViewCreated is not
                // called and no setup or loading happens.
                return null;
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            try
            {
                base.OnViewCreated(view, savedInstanceState);
                // The views must be found before SetupUiElements sets adapters on both grids. A
                // missing id leaves a null field, and the resulting exception is reported by the
                // catch below.
                MainTitleFragment = new MainTitleFragment(view);
                TitleGrid = view.FindViewById<TextView>(Resource.Id.textView3);
                GridView = view.FindViewById<VerticalGridView>(Resource.Id.gridView);
                ContentGridView = view.FindViewById<VerticalGridView>(Resource.Id.contentGridView);

                TitleGrid.Text = GetText(Resource.String.Lbl_Library);

                SetupUiElements();

                ShowBannerAds(view);

                // Both first loads use offset "0": playlists go into the section list and watch
                // history into the video grid, which matches the starting value of
                // SectionSelected. Each load is passed as a lambda, so PollyController receives a
                // factory that starts a new request each time it is invoked, not a task that is
                // already running.
                PollyController.RunRetryPolicyFunction(new List<Func<Task>>
                {
                    () => LoadDataPlaylistAsync("0"),
                    () => LoadDataRecentlyWatchedAsync("0")
                });
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        public override void OnStop()
        {
            try
            {
                base.OnStop();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        public override void OnDestroy()
        {
            try
            {
                DestroyBasic();
                base.OnDestroy();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        private void DestroyBasic()
        {
            try
            {

            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        #region  RecyclerView

        private void SetupUiElements()
        {
            try
            {
                // The library adapter gets an empty collection before AddLibrarySectionViews runs.
                // Whatever that call adds comes first, and playlists appended later by
                // LoadDataPlaylistAsync follow it.
                MAdapter = new LibraryAdapter(Activity)
                {
                    LibraryList = new ObservableCollection<LibraryItem>()
                };
                MAdapter.AddLibrarySectionViews();
                MAdapter.ItemClick += MAdapterOnItemClick;
                GridView.SetAdapter(MAdapter);
                GridView.SetNumColumns(1);
                GridView.Focusable = true;
                GridView.FocusableInTouchMode = true;
                // Initial focus goes to the section list, so remote navigation starts there and
                // not in the video grid, which is still empty.
                GridView.RequestFocus();

                MVideoAdapter = new VideoHorizontalAdapter(Activity)
                {
                    VideoList = new ObservableCollection<VideoDataObject>()
                };
                // The video adapter is handed the section grid, not its own ContentGridView.
                MVideoAdapter.SetVerticalGridView(GridView);
                MVideoAdapter.ItemClick += MVideoAdapterOnItemClick;
                MVideoAdapter.ItemFocusChange += MVideoAdapterOnItemFocusChange;
                ContentGridView.SetAdapter(MVideoAdapter);
                // Videos are laid out three per row with a spacing of 15 between items, while the
                // section list above uses a single column.
                ContentGridView.SetNumColumns(3);
                ContentGridView.Focusable = true;
                ContentGridView.FocusableInTouchMode = true;
                ContentGridView.SetItemSpacing(15);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        #endregion

        #region Show Ads

        private void ShowBannerAds(View view)
        {
            try
            {
                // When AdMob banners are off, the AdView is hidden. When they are on, the view
                // with id linear is hidden instead, so each setting hides a different one of the
                // two views.
                if (!AppSettings.ShowAdMobBanner)
                {
                    var adView = view.FindViewById<AdView>(Resource.Id.adView);
                    adView.Visibility = ViewStates.Gone;
                }
                else
                {
                    var frameAd = view.FindViewById<LinearLayout>(Resource.Id.linear);
                    frameAd.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        #endregion

        #region Function

        public void RestoreSelection()
        {
            try
            {
                // Focus returns to the section list as a whole, not to the video card that was
                // last focused.
                GridView.RequestFocus();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        #endregion

        #region Events

        //video item click 
        private void MVideoAdapterOnItemFocusChange(object sender, VideoAdapterClickEventArgs e)
        {
            try
            {
                // A negative position or a missing item ends the handler without touching the
                // title area.
                if (e.Position < 0) return;
                var videoItem = MVideoAdapter.GetItem(e.Position);
                if (videoItem == null) return;

                // e.View is cast directly, so a view that is not an ImageCardView throws and the
                // catch reports it. A null view skips only the colour change.
                var cardView = (ImageCardView)e.View;
                if (cardView != null)
                {
                    // A focused card gets a white info area and an unfocused one gets the
                    // secondary card colour, so the card under the remote cursor stands out.
                    var colorRes = e.HasFocus ? Resource.Color.white : Resource.Color.secondary_video_card;
                    cardView.SetInfoAreaBackgroundColor(AndroidX.Core.Content.ContextCompat.GetColor(Context, colorRes));
                }

                // Views is parsed with Convert.ToInt32, so a value that is not a whole number
                // throws. The catch reports it, and the title area keeps its previous data. The
                // stats line joins the formatted count, the views label, the category name and
                // TimeAgo with bullet separators.
                string text = Methods.FunString.FormatCount(Convert.ToInt32(videoItem.Views)) + " " + GetText(Resource.String.Lbl_Views)
                    + "  • " + CategoriesController.GetCategoryName(videoItem) + "  •  " + videoItem.TimeAgo;
                MainTitleFragment.SetData(videoItem.Title, videoItem.Description, text, videoItem.Thumbnail);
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
                // A negative position or a missing item means nothing is opened.
                if (e.Position < 0) return;
                var videoItem = MVideoAdapter.GetItem(e.Position);
                if (videoItem == null) return;

                var intent = new Intent(Activity, typeof(VideoDetailsActivity));
                // The whole item is sent as JSON under the key VideoData, using
                // UserDetails.JsonSettings, and its id is sent separately under VideoId.
                intent.PutExtra("VideoData", JsonConvert.SerializeObject(videoItem, UserDetails.JsonSettings));
                intent.PutExtra("VideoId", videoItem.VideoId);
                Activity.StartActivity(intent);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        //library item click
        // Counts the section clicks. A grid load started before the latest click drops its
        // reply, so an earlier section's videos never join the cleared grid.
        private int SectionClickCount;
        /// <summary>
        /// Name of the section whose videos the grid shows. It starts as RecentlyWatched because
        /// OnViewCreated loads the watch history first.
        /// </summary>
        private string SectionSelected = "RecentlyWatched";
        private void MAdapterOnItemClick(object sender, LibraryAdapterClickEventArgs e)
        {
            try
            {
                // Clicks with no valid position or item return before the grid is cleared, so the
                // current videos stay on screen.
                if (e.Position < 0) return;
                var libraryItem = MAdapter.GetItem(e.Position);
                if (libraryItem == null) return;

                //Item Click
                MVideoAdapter.VideoList.Clear();
                MVideoAdapter.NotifyDataSetChanged();
                SectionClickCount++;

                if (libraryItem.ItemType == ItemType.Library)
                {
                    // Section ids "1" to "5" map to the five API sections. Any other id on a
                    // Library item leaves the grid empty and starts no load.
                    switch (libraryItem.SectionId)
                    {
                        //RecentlyWatched
                        case "1":
                            SectionSelected = "RecentlyWatched";
                            StartApiService("0", "RecentlyWatched");
                            break;
                        //Your Videos
                        case "2":
                            SectionSelected = "YourVideo";
                            StartApiService("0", "YourVideo");
                            break;
                        //WatchLater
                        case "3":
                            SectionSelected = "WatchLater";
                            StartApiService("0", "WatchLater");
                            break;
                        //Like
                        case "4":
                            SectionSelected = "Like";
                            StartApiService("0", "Like");
                            break;
                        //Paid
                        case "5":
                            SectionSelected = "Paid";
                            StartApiService("0", "Paid");
                            break;
                    }
                }
                else if (libraryItem.ItemType == ItemType.Playlist)
                {
                    // Playlist items carry the playlist id in SectionId. It is stored in ListId
                    // before the load starts because LoadDataVideoByPlaylistAsync reads the field
                    // and takes no id parameter. This path skips StartApiService and its toast,
                    // but the load checks connectivity itself.
                    SectionSelected = "Playlist";
                    ListId = libraryItem.SectionId;
                    PollyController.RunRetryPolicyFunction(new List<Func<Task>> { () => LoadDataVideoByPlaylistAsync("0") });
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        #endregion

        #region Load Data

        /// <summary>
        /// Dispatches a section name to its load method. With no connection it only shows a toast,
        /// and a type not listed here does nothing. Each load checks connectivity again when it
        /// actually runs.
        /// </summary>
        private void StartApiService(string offset = "0", string type = "")
        {
            if (!Methods.CheckConnectivity())
                Toast.MakeText(Context, Context.GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
            else
            {
                if (type == "Like")
                {
                    PollyController.RunRetryPolicyFunction(new List<Func<Task>> { () => LoadDataLikeAsync(offset) });
                }
                else if (type == "RecentlyWatched")
                {
                    PollyController.RunRetryPolicyFunction(new List<Func<Task>> { () => LoadDataRecentlyWatchedAsync(offset) });
                }
                else if (type == "WatchLater")
                {
                    PollyController.RunRetryPolicyFunction(new List<Func<Task>> { () => LoadDataWatchLaterAsync(offset) });
                }
                else if (type == "Paid")
                {
                    PollyController.RunRetryPolicyFunction(new List<Func<Task>> { () => LoadDataPaidAsync(offset) });
                }
                else if (type == "YourVideo")
                {
                    PollyController.RunRetryPolicyFunction(new List<Func<Task>> { () => LoadDataYourVideoAsync(offset) });
                }
            }
        }

        //<---------------- Like ------------------->
        private async Task LoadDataLikeAsync(string offset = "0")
        {
            GetVideosListDataObject result = default;
            if (Methods.CheckConnectivity())
            {
                // countList is the grid size before the request, and new cards are appended after
                // it. Example: 10 cards are shown and 7 new ones arrive, so the adapter gets
                // NotifyItemRangeInserted(10, 7). If the grid was empty, the whole grid is
                // refreshed instead.
                int countList = MVideoAdapter.VideoList.Count;
                var clickCount = SectionClickCount;
                var (apiStatus, respond) = await RequestsAsync.Video.GetLikedVideosAsync("10", offset);
                // Example: this load captured 3, then the user clicked another section and the
                // count became 4. The reply is discarded silently, including any error it carries.
                if (clickCount != SectionClickCount) return;
                if (apiStatus == 200)
                {
                    result = respond as GetVideosListDataObject;
                    // A 200 reply that does not cast to GetVideosListDataObject, or that has no
                    // VideoList, is reported like a failed status. An empty list changes nothing
                    // and shows no message.
                    if (result?.VideoList == null)
                    {
                        Methods.DisplayReportResult(Activity, respond);
                    }
                    else
                    {
                        var respondList = result.VideoList.Count;
                        if (respondList > 0)
                        {
                            result.VideoList = AppTools.ListFilter(result.VideoList, true);

                            // Only videos whose VideoId is not already in the grid are added, each
                            // after passing through ItemFilter, so a repeated page adds nothing
                            // twice. If every item is a duplicate, the insert notification has a
                            // count of zero.
                            foreach (var item in result.VideoList.Where(item => MVideoAdapter.VideoList.FirstOrDefault(a => a.VideoId == item.VideoId) == null).Select(item => AppTools.ItemFilter(item)))
                            {
                                MVideoAdapter.VideoList.Add(item);
                            }

                            if (countList > 0)
                            {
                                // The list is changed on whichever thread resumes after the await,
                                // but the adapter notification is posted to the UI thread. With no
                                // Activity attached, the notification is skipped while the items
                                // stay in the list.
                                Activity?.RunOnUiThread(() => { MVideoAdapter.NotifyItemRangeInserted(countList, MVideoAdapter.VideoList.Count - countList); });
                            }
                            else
                            {
                                Activity?.RunOnUiThread(() => { MVideoAdapter.NotifyDataSetChanged(); });
                            }
                        }

                    }
                }
                else
                {
                    Methods.DisplayReportResult(Activity, respond);
                }
            }
            else
            {
                Toast.MakeText(Context, Context.GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
            }
        }

        //<---------------- Paid Video ------------------->
        private async Task LoadDataPaidAsync(string offset = "0")
        {
            GetVideosListObject result = default;
            if (Methods.CheckConnectivity())
            {
                int countList = MVideoAdapter.VideoList.Count;
                var clickCount = SectionClickCount;
                // Same paging, guard and dedupe as the liked videos. The paid endpoint replies
                // with GetVideosListObject, though, so the cast below uses that type and not the
                // one used by the other sections.
                var (apiStatus, respond) = await RequestsAsync.Video.PaidVideosAsync("10", offset, "videos");
                if (clickCount != SectionClickCount) return;
                if (apiStatus == 200)
                {
                    result = respond as GetVideosListObject;
                    if (result?.VideoList == null)
                    {
                        Methods.DisplayReportResult(Activity, respond);
                    }
                    else
                    {
                        var respondList = result.VideoList.Count;
                        if (respondList > 0)
                        {
                            result.VideoList = AppTools.ListFilter(result.VideoList, true);

                            foreach (var item in result.VideoList.Where(item => MVideoAdapter.VideoList.FirstOrDefault(a => a.VideoId == item.VideoId) == null).Select(item => AppTools.ItemFilter(item)))
                            {
                                MVideoAdapter.VideoList.Add(item);
                            }

                            if (countList > 0)
                            {
                                Activity?.RunOnUiThread(() => { MVideoAdapter.NotifyItemRangeInserted(countList, MVideoAdapter.VideoList.Count - countList); });
                            }
                            else
                            {
                                Activity?.RunOnUiThread(() => { MVideoAdapter.NotifyDataSetChanged(); });
                            }
                        }

                    }
                }
                else
                {
                    Methods.DisplayReportResult(Activity, respond);
                }
            }
            else
            {
                Toast.MakeText(Context, Context.GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
            }
        }

        //<---------------- Your Video ------------------->
        private async Task LoadDataYourVideoAsync(string offset = "0")
        {
            GetVideosListDataObject result = default;
            if (Methods.CheckConnectivity())
            {
                int countList = MVideoAdapter.VideoList.Count;
                var clickCount = SectionClickCount;
                // Your videos are fetched as the channel of UserDetails.UserId, with the same
                // paging, guard and dedupe as the other sections.
                var (apiStatus, respond) = await RequestsAsync.Video.GetVideosByChannelAsync(UserDetails.UserId, "10", offset);
                if (clickCount != SectionClickCount) return;
                if (apiStatus == 200)
                {
                    result = respond as GetVideosListDataObject;
                    if (result?.VideoList == null)
                    {
                        Methods.DisplayReportResult(Activity, respond);
                    }
                    else
                    {
                        var respondList = result.VideoList.Count;
                        if (respondList > 0)
                        {
                            result.VideoList = AppTools.ListFilter(result.VideoList, true);

                            foreach (var item in result.VideoList.Where(item => MVideoAdapter.VideoList.FirstOrDefault(a => a.VideoId == item.VideoId) == null).Select(item => AppTools.ItemFilter(item)))
                            {
                                MVideoAdapter.VideoList.Add(item);
                            }

                            if (countList > 0)
                            {
                                Activity?.RunOnUiThread(() => { MVideoAdapter.NotifyItemRangeInserted(countList, MVideoAdapter.VideoList.Count - countList); });
                            }
                            else
                            {
                                Activity?.RunOnUiThread(() => { MVideoAdapter.NotifyDataSetChanged(); });
                            }
                        }

                    }
                }
                else
                {
                    Methods.DisplayReportResult(Activity, respond);
                }
            }
            else
            {
                Toast.MakeText(Context, Context.GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
            }
        }

        //<---------------- Watch History ------------------->
        private async Task LoadDataRecentlyWatchedAsync(string offset = "0")
        {
            GetVideosListDataObject result = default;
            if (Methods.CheckConnectivity())
            {
                int countList = MVideoAdapter.VideoList.Count;
                // This load also runs at startup with the count still at 0, so a section click
                // made before its reply arrives discards that reply.
                var clickCount = SectionClickCount;
                var (apiStatus, respond) = await RequestsAsync.Video.GetHistoryVideosAsync("10", offset);
                if (clickCount != SectionClickCount) return;
                // Unlike the other loads, a non-200 status is not reported here. result stays
                // null, and the error handling below covers both a failed status and an empty
                // reply.
                if (apiStatus == 200)
                    result = respond as GetVideosListDataObject;

                if (result?.VideoList == null)
                {
                    // An ErrorObject whose ErrorText equals that exact string is not shown to the
                    // user. Any other error object, or a reply that is not an ErrorObject, is
                    // reported.
                    var errorMessage = respond as ErrorObject;
                    if (errorMessage != null)
                    {
                        if (errorMessage.errors.ErrorText != "Bad Request, Invalid or missing parameter")
                            Methods.DisplayReportResult(Activity, respond);
                    }
                    else
                        Methods.DisplayReportResult(Activity, respond);
                }
                else
                {
                    var respondList = result.VideoList.Count;
                    if (respondList > 0)
                    {
                        result.VideoList = AppTools.ListFilter(result.VideoList, true);

                        foreach (var item in result.VideoList.Where(item => MVideoAdapter.VideoList.FirstOrDefault(a => a.VideoId == item.VideoId) == null).Select(item => AppTools.ItemFilter(item)))
                        {
                            MVideoAdapter.VideoList.Add(item);
                        }

                        if (countList > 0)
                        {
                            Activity?.RunOnUiThread(() => { MVideoAdapter.NotifyItemRangeInserted(countList, MVideoAdapter.VideoList.Count - countList); });
                        }
                        else
                        {
                            Activity?.RunOnUiThread(() => { MVideoAdapter.NotifyDataSetChanged(); });
                        }
                    }

                }
            }
            else
            {
                Toast.MakeText(Context, Context.GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
            }
        }

        //<---------------- Watch Later ------------------->
        private async Task LoadDataWatchLaterAsync(string offset = "0")
        {
            WatchLaterVideosListObject result = default;
            if (Methods.CheckConnectivity())
            {
                int countList = MVideoAdapter.VideoList.Count;
                var clickCount = SectionClickCount;
                // Watch later replies come as WatchLaterVideosListObject, with the entries in Data
                // and not in VideoList, so the null check and count below read Data.
                var (apiStatus, respond) = await RequestsAsync.Video.WatchLaterVideosAsync("10", offset);
                if (clickCount != SectionClickCount) return;
                if (apiStatus == 200)
                {
                    result = respond as WatchLaterVideosListObject;
                    if (result?.Data == null)
                    {
                        Methods.DisplayReportResult(Activity, respond);
                    }
                    else
                    {
                        var respondList = result.Data.Count;
                        if (respondList > 0)
                        {
                            // Watch later entries wrap the video. The card is built from
                            // item.Videos?.VideoClass, so an entry without a video passes null
                            // to ItemFilter. This list is not run through ListFilter, unlike the
                            // other sections.
                            foreach (var item in result.Data.Where(item => MVideoAdapter.VideoList.FirstOrDefault(a => a.VideoId == item.VideoId) == null).Select(item => AppTools.ItemFilter(item.Videos?.VideoClass)))
                            {
                                MVideoAdapter.VideoList.Add(item);
                            }

                            if (countList > 0)
                            {
                                Activity?.RunOnUiThread(() => { MVideoAdapter.NotifyItemRangeInserted(countList, MVideoAdapter.VideoList.Count - countList); });
                            }
                            else
                            {
                                Activity?.RunOnUiThread(() => { MVideoAdapter.NotifyDataSetChanged(); });
                            }
                        }

                    }
                }
                else
                {
                    Methods.DisplayReportResult(Activity, respond);
                }
            }
            else
            {
                Toast.MakeText(Context, Context.GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
            }
        }

        //<---------------- Playlist ------------------->
        private async Task LoadDataPlaylistAsync(string offset = "0")
        {
            GetPlaylistObject result = default;
            if (Methods.CheckConnectivity())
            {
                // This load fills the section list, not the video grid, so it has no click guard:
                // a section click does not make its reply stale.
                int countList = MAdapter.LibraryList.Count;
                var (apiStatus, respond) = await RequestsAsync.Playlist.GetMyPlaylistAsync(UserDetails.UserId, offset, "25");
                if (apiStatus == 200)
                {
                    result = respond as GetPlaylistObject;
                    if (result?.AllPlaylist == null)
                    {
                        Methods.DisplayReportResult(Activity, respond);
                    }
                    else
                    {
                        var respondList = result.AllPlaylist.Count;
                        if (respondList > 0)
                        {
                            // A playlist is skipped when any entry already in LibraryList has a
                            // SectionId equal to its ListId, built-in entries included. Each new
                            // entry keeps the playlist object in PlayList and its id in SectionId,
                            // which the click handler later copies to ListId.
                            foreach (var item in result.AllPlaylist.Where(item => MAdapter.LibraryList.FirstOrDefault(a => a.SectionId == item.ListId) == null).Select(item => item))
                            {
                                MAdapter.LibraryList.Add(new LibraryItem()
                                {
                                    SectionId = item.ListId,
                                    SectionText = item.Name,
                                    VideoCount = 0,
                                    BackgroundImage = item.Thumbnail,
                                    ItemType = ItemType.Playlist,
                                    PlayList = item,
                                });
                            }

                            if (countList > 0)
                            {
                                // Example: 6 entries were listed and 4 new playlists were added,
                                // so the adapter gets NotifyItemRangeInserted(6, 4).
                                Activity?.RunOnUiThread(() => { MAdapter.NotifyItemRangeInserted(countList, MAdapter.LibraryList.Count - countList); });
                            }
                            else
                            {
                                Activity?.RunOnUiThread(() => { MAdapter.NotifyDataSetChanged(); });
                            }
                        }

                    }
                }
                else
                {
                    Methods.DisplayReportResult(Activity, respond);
                }
            }
            else
            {
                Toast.MakeText(Context, Context.GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
            }
        }

        //<---------------- Video By Playlist ------------------->
        private string ListId;
        /// <summary>
        /// ListId is read when the request is built, so the load uses the playlist id stored by the
        /// latest playlist click.
        /// </summary>
        private async Task LoadDataVideoByPlaylistAsync(string offset = "0")
        {
            GetVideoPlaylistObject result = default;
            if (Methods.CheckConnectivity())
            {
                int countList = MVideoAdapter.VideoList.Count;
                var clickCount = SectionClickCount;
                var (apiStatus, respond) = await RequestsAsync.Playlist.GetVideoByPlaylistAsync(ListId, offset, "10");
                if (clickCount != SectionClickCount) return;
                if (apiStatus == 200)
                {
                    result = respond as GetVideoPlaylistObject;
                    if (result?.DataVideo == null)
                    {
                        Methods.DisplayReportResult(Activity, respond);
                    }
                    else
                    {
                        var respondList = result.DataVideo.Count;
                        if (respondList > 0)
                        {
                            // Playlist entries wrap the video. The dedupe compares the entry's own
                            // VideoId, while the card is built from item.Video through ItemFilter.
                            // As with watch later, this list is not run through ListFilter.
                            foreach (var item in result.DataVideo.Where(item => MVideoAdapter.VideoList.FirstOrDefault(a => a.VideoId == item.VideoId) == null).Select(item => AppTools.ItemFilter(item.Video)))
                            {
                                MVideoAdapter.VideoList.Add(item);
                            }

                            if (countList > 0)
                            {
                                Activity?.RunOnUiThread(() => { MVideoAdapter.NotifyItemRangeInserted(countList, MVideoAdapter.VideoList.Count - countList); });
                            }
                            else
                            {
                                Activity?.RunOnUiThread(() => { MVideoAdapter.NotifyDataSetChanged(); });
                            }
                        }

                    }
                }
                else
                {
                    Methods.DisplayReportResult(Activity, respond);
                }
            }
            else
            {
                Toast.MakeText(Context, Context.GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
            }
        }

        #endregion
    }
}
