/*
 * Shows a TV screen of subscribed content. A one-column side list starts with an "All" entry and
 * then lists subscribed channels, and a three-column grid shows videos for the chosen entry. Once
 * the view exists, both adapters are built, and then channels and the combined subscription feed
 * are requested through a retry policy. Clicking a side entry empties the grid and loads either
 * the combined feed or one channel's videos. Focusing a video fills the header fragment, and
 * clicking one opens its details. A click counter, shared by the click handler and both video
 * loaders, makes loads begun before the latest click discard their replies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using AndroidX.Fragment.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Leanback.Widget;
using AndroidX.RecyclerView.Widget;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;
using PlayTubeClient.RestCalls;
using PlayTubeTv.Helpers.CacheLoaders;
using PlayTubeTv.Helpers.Controller;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.Ui.Activities.Details;
using PlayTubeTv.Ui.Activities.Library.Adapters;
using PlayTubeTv.Ui.Activities.Tab;
using PlayTubeTv.Ui.Activities.Video.Adapters;
using PlayTubeTv.Widget;

namespace PlayTubeTv.Ui.Activities.Tab.Fragments
{
    public class SubscriptionsFragment : AndroidX.Fragment.App.Fragment
    {
        #region Variables Basic

        /// <summary>
        /// Built over the whole inflated view in OnViewCreated; the video focus handler pushes the
        /// focused video's title, description, stats line and thumbnail into it.
        /// </summary>
        public MainTitleFragment MainTitleFragment;

        /// <summary>
        /// Side list adapter; entry 0 is the "All" category, and channel entries are appended after
        /// it by LoadDataChannelAsync.
        /// </summary>
        private LibraryAdapter MAdapter;
        /// <summary>
        /// Grid adapter; its list is cleared on every side-list click and refilled by whichever
        /// video loader runs next.
        /// </summary>
        private VideoHorizontalAdapter MVideoAdapter;
        private TextView TitleGrid;
        private VerticalGridView GridView, ContentGridView;
        /// <summary>
        /// Set from the clicked channel entry just before the channel load is queued;
        /// LoadDataVideoByChannelAsync reads this field rather than taking the id as an argument.
        /// </summary>
        private string ChannelId;
        private INavigationMenuCallback NavigationMenuListener;

        #endregion

        #region General

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                base.OnCreateView(inflater, container, savedInstanceState);
                // Inflated without attaching to the container; the fragment host attaches the
                // returned view. On failure null is returned, leaving the fragment without a view.
                View view = inflater.Inflate(Resource.Layout.MainHome_Layout, container, false);
                return view;
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
                return null;
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            try
            {
                base.OnViewCreated(view, savedInstanceState);

                // Order matters below: views are looked up and adapters created in SetupUiElements
                // before StartApiService, because the loaders write into MAdapter and
                // MVideoAdapter.
                MainTitleFragment = new MainTitleFragment(view);

                TitleGrid = view.FindViewById<TextView>(Resource.Id.title);
                GridView = view.FindViewById<VerticalGridView>(Resource.Id.gridView);
                ContentGridView = view.FindViewById<VerticalGridView>(Resource.Id.contentGridView);

                TitleGrid.Text = GetText(Resource.String.Lbl_Subscriptions);
                SetupUiElements();

                StartApiService();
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
                // DestroyBasic runs before the base call so its work happens while the fragment is
                // still in its pre-destroy state.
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
        #endregion

        #region Functions

        private void SetupUiElements()
        {
            try
            {
                MAdapter = new LibraryAdapter(Activity)
                {
                    LibraryList = new System.Collections.ObjectModel.ObservableCollection<Helpers.Models.Classes.LibraryItem>()
                };

                // SectionId "0" and ItemType Category mark the combined-feed entry; the click
                // handler sends every Category entry to LoadDataAsync. Because channel entries are
                // de-duplicated by SectionId, a channel whose Id is "0" would not be added.
                MAdapter.LibraryList.Add(new Helpers.Models.Classes.LibraryItem
                {
                    SectionId = "0",
                    SectionText = GetText(Resource.String.Lbl_All),
                    VideoCount = 0,
                    BackgroundImage = "blackdefault",
                    ItemType = Helpers.Models.ItemType.Category
                });

                MAdapter.ItemClick += MAdapterOnItemClick;
                GridView.SetAdapter(MAdapter);
                GridView.SetNumColumns(1);
                GridView.Focusable = true;
                GridView.FocusableInTouchMode = true;
                // The side list takes initial focus, so remote navigation starts on "All" and the
                // channels rather than on the empty grid.
                GridView.RequestFocus();

                MVideoAdapter = new VideoHorizontalAdapter(Activity) { VideoList = new System.Collections.ObjectModel.ObservableCollection<VideoDataObject>() };
                MVideoAdapter.SetVerticalGridView(GridView);
                MVideoAdapter.ItemClick += MVideoAdapterOnItemClick;
                MVideoAdapter.ItemFocusChange += MVideoAdapterOnItemFocusChange;
                ContentGridView.SetAdapter(MVideoAdapter);
                // Three columns with 15 spacing; videos arrive in pages of 15 from both loaders,
                // which fills five rows.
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

        public void RestoreSelection()
        {
            try
            {
                // Moves focus back to the side list, the same place SetupUiElements puts it at
                // start.
                GridView.RequestFocus();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        #region Video

        private void MVideoAdapterOnItemFocusChange(object sender, VideoAdapterClickEventArgs e)
        {
            try
            {
                // A negative position means the event carries no adapter position, so nothing is
                // updated.
                if (e.Position < 0) return;

                var item = MVideoAdapter.GetItem(e.Position);
                if (item == null) return;

                // A view that is not an ImageCardView throws here, and the catch reports it, so
                // the header is not updated for that event.
                ImageCardView cardView = (ImageCardView)e.View;
                if (cardView != null)
                    cardView.SetInfoAreaBackgroundColor(AndroidX.Core.Content.ContextCompat.GetColor(Context, e.HasFocus ? Resource.Color.liteGrayA : Resource.Color.cardview_dark));

                // Builds a stats line like "<formatted views> Views  • <category>  •  <time ago>".
                // Views is parsed with Convert.ToInt32, so a non-numeric value throws, and the
                // header keeps its previous content.
                var multiValue = Methods.FunString.FormatCount(Convert.ToInt32(item.Views)) + " Views  • " + CategoriesController.GetCategoryName(item) + "  •  " + item.TimeAgo;
                MainTitleFragment.SetData(item.Title, item.Description, multiValue, item.Thumbnail);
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
                if (e.Position < 0) return;

                var item = MVideoAdapter.GetItem(e.Position);
                if (item == null) return;

                Intent intent = new Intent(Activity, typeof(VideoDetailsActivity));
                // Both the full serialized video and its id are passed, so the details screen
                // receives the video data along with the id.
                intent.PutExtra("VideoData", JsonConvert.SerializeObject(item, UserDetails.JsonSettings));
                intent.PutExtra("VideoId", item.VideoId);
                Activity.StartActivity(intent);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }
        #endregion

        #region Library

        // Counts the side list's clicks. A video load started before the latest click drops its
        // reply, so another entry's videos never join the cleared grid.
        private int SectionClickCount;

        private void MAdapterOnItemClick(object sender, LibraryAdapterClickEventArgs e)
        {
            try
            {
                if (e.Position < 0) return;

                var item = MAdapter.GetItem(e.Position);
                if (item == null) return;

                // Clearing and notifying at once empties the grid before the new request returns,
                // so the previous entry's videos do not stay visible.
                MVideoAdapter.VideoList.Clear();
                MVideoAdapter.NotifyDataSetChanged();
                // Incremented after clearing, so any load still awaiting a reply holds an older
                // value and discards its reply when it resumes.
                SectionClickCount++;

                // A Category entry loads the combined subscription feed from offset "0"; any other
                // entry is treated as a channel and loads that channel's videos.
                if (item.ItemType == Helpers.Models.ItemType.Category)
                    PollyController.RunRetryPolicyFunction(new List<Func<Task>> { () => LoadDataAsync("0") }, 4, 4);

                else
                {
                    ChannelId = item.SectionId;
                    PollyController.RunRetryPolicyFunction(new List<Func<Task>> { () => LoadDataVideoByChannelAsync("0") }, 4, 4);
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }
        #endregion
        #endregion


        #region Get Data
        private void StartApiService()
        {
            // When offline, a toast is shown and neither the channels nor the feed are requested.
            if (!Methods.CheckConnectivity())
            {
                Toast.MakeText(Context, Context.GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
                return;
            }

            // Both the channel list load and the combined feed load are handed to the same retry
            // policy call.
            PollyController.RunRetryPolicyFunction(new List<Func<Task>>() { LoadDataChannelAsync, () => LoadDataAsync("0") }, 4, 4);
        }
        private async Task LoadDataAsync(string offset = "0")
        {
            if (Methods.CheckConnectivity())
            {
                // Size before the request, kept to choose between a range insert and a full
                // refresh. Example: with 15 videos shown and 10 new ones kept, it notifies
                // NotifyItemRangeInserted(15, 10).
                var countList = MVideoAdapter.VideoList.Count;

                // Snapshot of the click counter; if a side entry is clicked while the request is
                // pending, the reply is dropped instead of filling the newly cleared grid.
                var clickCount = SectionClickCount;
                // Type "0" asks for videos; the reply must then be a GetVideosListDataObject,
                // whereas LoadDataChannelAsync passes "1" and expects a channel list.
                var (apiStatus, respond) = await RequestsAsync.Video.GetSubscriptionsVideosOrChannelAsync("0", offset, "15");
                if (clickCount != SectionClickCount) return;
                // A non-200 status, an unexpected reply type or a null list is reported, and the
                // grid is left unchanged.
                if (apiStatus != 200 || !(respond is GetVideosListDataObject result) || result.VideoList == null) Methods.DisplayReportResult(Activity, respond);
                else
                {
                    var respondList = result.VideoList.Count;
                    // An empty page adds nothing and sends no notification.
                    if (respondList > 0)
                    {
                        result.VideoList = AppTools.ListFilter(result.VideoList, true);
                        // After ListFilter, a video is kept only if its VideoId is not already in
                        // the grid, and each kept video is passed through ItemFilter before being
                        // added.
                        foreach (var item in from item in result.VideoList let check = MVideoAdapter.VideoList.FirstOrDefault(a => a.VideoId == item.VideoId) where check == null select AppTools.ItemFilter(item))
                            MVideoAdapter.VideoList.Add(item);

                        if (countList > 0)
                        {
                            // The count is taken inside the lambda, so the range covers exactly
                            // the items appended above.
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

          /// <summary>
          /// Loads at most the first 20 subscribed channels from offset "0". It does not check the
          /// click counter, because clicks clear only the grid, never the side list.
          /// </summary>
          private async Task LoadDataChannelAsync()
        {
            if (Methods.CheckConnectivity())
            {
                var (apiStatus, respond) = await RequestsAsync.Video.GetSubscriptionsVideosOrChannelAsync("1", "0", "20");
                if (apiStatus != 200 || !(respond is GetSubscriptionsChannelObject result) || result.ChannelsList == null) Methods.DisplayReportResult(Activity, respond);
                else
                {
                    // After setup the list already holds the "All" entry, so this starts at 1.
                    // Example: with 5 new channels it notifies NotifyItemRangeInserted(1, 5).
                    var countList = MAdapter.LibraryList.Count;
                    var respondList = result.ChannelsList.Count;
                    if (respondList > 0)
                    {
                        // Channels already present under the same SectionId are skipped; each new
                        // entry keeps the channel object and uses its avatar as the background
                        // image.
                        foreach (var item in from item in result.ChannelsList let check = MAdapter.LibraryList.FirstOrDefault(a => a.SectionId == item.Id) where check == null select item)
                            MAdapter.LibraryList.Add(new Helpers.Models.Classes.LibraryItem { SectionId = item.Id, SectionText = item.Name, VideoCount = 0, BackgroundImage = item.Avatar, ItemType = Helpers.Models.ItemType.Channel, Channel = item });

                        if (countList > 0)
                        {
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
                Toast.MakeText(Context, Context.GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
            }
        }

        /// <summary>
        /// Fetches 15 videos of the channel in ChannelId. This request passes the limit before the
        /// offset, the reverse of the order used by LoadDataAsync.
        /// </summary>
        private async Task LoadDataVideoByChannelAsync(string offset = "0")
        {
            if (Methods.CheckConnectivity())
            {
                var countList = MVideoAdapter.VideoList.Count;

                var clickCount = SectionClickCount;
                var (apiStatus, respond) = await RequestsAsync.Video.GetVideosByChannelAsync(ChannelId, "15", offset);
                // Same stale-reply guard as in LoadDataAsync: a click on another entry during the
                // request discards this reply.
                if (clickCount != SectionClickCount) return;
                if (apiStatus != 200 || !(respond is GetVideosListDataObject result) || result.VideoList == null) Methods.DisplayReportResult(Activity, respond);
                else
                {
                    var respondList = result.VideoList.Count;
                    if (respondList > 0)
                    {
                        result.VideoList = AppTools.ListFilter(result.VideoList, true);
                        foreach (var item in from item in result.VideoList let check = MVideoAdapter.VideoList.FirstOrDefault(a => a.VideoId == item.VideoId) where check == null select AppTools.ItemFilter(item))
                            MVideoAdapter.VideoList.Add(item);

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
                // Offline at call time: only a toast is shown, and the grid stays empty after the
                // click that cleared it.
                Toast.MakeText(Context, Context.GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
            }
        }
        #endregion

    }
}
