/*
 * Builds a leanback home screen of horizontal video rows from the server's video feed. OnCreate
 * creates the rows adapter and card presenter, then hands LoadVideos to the retry runner.
 * LoadVideos fetches the featured, top, latest and favourite lists and merges each into a per-type
 * group in MainVideoList on a background task. For each group it posts the matching row builder to
 * the UI thread, and a second request then fills the stock group the same way. Each row builder
 * reads its group and appends a ListRow to MRowsAdapter, while card clicks open the details
 * activity and selections update the title panel.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Leanback.Widget;
using Newtonsoft.Json;
using PlayTubeTv.Helpers.Controller;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Models.Classes;
using PlayTubeTv.Helpers.Utils;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;
using PlayTubeClient.RestCalls;
using PlayTubeTv.Ui.Presenters;
using PlayTubeTv.Ui.Activities.Details;
using PlayTubeTv.Widget;

namespace PlayTubeTv.Ui.Activities.Tab.Fragments
{
    /// <summary>
    /// Acts as its own click and selection listener; SetupUiElements registers this instance for
    /// both.
    /// </summary>
    public class HomeFragment : AndroidX.Leanback.App.RowsSupportFragment, IBaseOnItemViewClickedListener, IBaseOnItemViewSelectedListener
    {
        #region Variables Basic

        /// <summary>
        /// Top-level adapter whose items are ListRows; the row builders only append to it, so rows
        /// appear in the order their builders run on the UI thread.
        /// </summary>
        private ArrayObjectAdapter MRowsAdapter;
        /// <summary>
        /// One card presenter shared by every row's inner adapter, created in SetupUiElements from
        /// the hosting Activity.
        /// </summary>
        private Presenters.CardPresenter MPresenter;
        /// <summary>
        /// One entry per ItemType, found by Type. It is filled on the background task, and the row
        /// builders read it on the UI thread.
        /// </summary>
        // Groups are added from the background parse while the posted row builders look them up.
        private ConcurrentBag<MainVideoClass> MainVideoList = new ConcurrentBag<MainVideoClass>();

        /// <summary>
        /// Stays null until SetNavigationMenuCallback runs; OnItemSelected passes whatever it holds
        /// to each first-card key listener, so the callback should be set before focus moves onto
        /// the cards.
        /// </summary>
        private INavigationMenuCallback  NavigationMenuListener;

        #endregion

        #region General

        public override void OnCreate(Bundle savedInstanceState)
        {
            try 
            {
                base.OnCreate(savedInstanceState);
                // SetupUiElements must run before StartApiService, because the row builders posted
                // by the load use MRowsAdapter and MPresenter; with a null adapter they would
                // throw inside their catch and drop the row.
                SetupUiElements();
                // Returns as soon as the load is handed off; rows arrive later on the UI thread.
                StartApiService();
            }
            catch (Exception e)
            {
                // A failure in setup or in the hand-off is reported and swallowed, leaving the
                // fragment with whatever was created before it.
                Methods.DisplayReportResultTrack(e);
            }
        }

        public override void OnStop()
        {
            try
            {
                base.OnStop();
               
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        public override void OnDestroy()
        {
            try
            {
                // Runs the fragment's own cleanup before the base teardown.
                DestroyBasic();
                base.OnDestroy();
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        private void DestroyBasic()
        {
            try
            {
               
            }
            catch (Exception e) 
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        //##################################

        #endregion

        #region Main

        private void SetupUiElements()
        {
            try
            {
                // The outer presenter lays out each ListRow; the card presenter created next
                // renders the videos inside every row.
                MRowsAdapter = new ArrayObjectAdapter(new ListRowPresenter());
                MPresenter = new CardPresenter(Activity);

                Adapter = MRowsAdapter;
                OnItemViewClickedListener = this;
                OnItemViewSelectedListener = this;
                // Selects the first row without animation while the adapter is still empty.
                SetSelectedPosition(0, false);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        public void SetNavigationMenuCallback(INavigationMenuCallback listener)
        {
            NavigationMenuListener = listener;
        }
         
        public void RestoreSelection()
        {
            try
            {
                // Scrolls smoothly back to row 0 and runs a MyRowPresenterSelectItemViewHolderTask
                // built with 0 on that row's view holder once it is selected.
                SetSelectedPosition(0, true, new MyRowPresenterSelectItemViewHolderTask(0));
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        //########################################

        //Click
        public void OnItemClicked(Presenter.ViewHolder itemViewHolder, Java.Lang.Object item, RowPresenter.ViewHolder rowViewHolder, Java.Lang.Object row)
        {
            try
            {
                System.Console.WriteLine("On Item Clicked");

                // Only video cards react; clicks on any other item type are ignored.
                if (item is VideoDataObject mainItem)
                {
                    Intent intent = new Intent(Activity, typeof(VideoDetailsActivity));
                    // The whole video is serialized with the shared JSON settings, and its id is
                    // also sent as a separate extra.
                    intent.PutExtra("VideoData", JsonConvert.SerializeObject(mainItem, UserDetails.JsonSettings));
                    intent.PutExtra("VideoId", mainItem.VideoId);
                    Activity.StartActivity(intent);
                }
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        //Select
        public void OnItemSelected(Presenter.ViewHolder itemViewHolder, Java.Lang.Object item, RowPresenter.ViewHolder rowViewHolder, Java.Lang.Object row)
        {
            try
            {
                System.Console.WriteLine("On Item Selected");
                // Finds the focused card's index inside its row. Example: in a row holding A, B
                // and C, selecting A gives 0 and B gives 1. If the row is not a ListRow with an
                // ArrayObjectAdapter the index defaults to 0, and an item missing from the adapter
                // yields -1.
                int position = (row as ListRow)?.Adapter is ArrayObjectAdapter single ? single.IndexOf(item) : 0;

                // Only the card at index 0 gets the OpenNavFromKey listener, built with the stored
                // callback and that index; cards at other indexes, or at -1, keep whatever key
                // listener their view already had.
                if (position == 0)
                {
                    itemViewHolder?.View?.SetOnKeyListener(new NavigationTabManager.OpenNavFromKey(NavigationMenuListener, position));
                }

                // Non-video items leave the title panel as it was.
                if (item is VideoDataObject information)
                {
                    // Joins the formatted view count, the watch label, the category name and the
                    // time-ago text with bullet separators; if converting Views fails, the catch
                    // runs and the title panel is not updated.
                    string infoText = Methods.FunString.FormatCount(Convert.ToInt32(information.Views)) + " " + GetText(Resource.String.video_watch) + "  • " + CategoriesController.GetCategoryName(information) + "  •  " + information.TimeAgo;
                    // Reaches the title fragment through the static TabbedMainActivity.Instance,
                    // so that activity must be alive whenever a card is selected.
                    TabbedMainActivity.Instance.MainTitleFragment.SetData(information.Title, information.Description, infoText, information.Thumbnail);
                }
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        //##################################

        #endregion

        #region Rest

        private void StartApiService(string featuredOffset = "0", string topOffset = "0", string latestOffset = "0", string favOffset = "0", string liveOffset = "0")
        {
            if (Methods.CheckConnectivity())
            {
                // Wraps LoadVideos in a one-item list for PollyController.RunRetryPolicyFunction;
                // nothing is awaited here, so this method returns at once and any further handling
                // of the task belongs to that runner.
                var list = new List<Func<Task>> { () => LoadVideos(featuredOffset, topOffset, latestOffset, favOffset, liveOffset) };
                PollyController.RunRetryPolicyFunction(list);
            }
            else
            {
                // With no connection nothing is requested, and only a short toast is shown.
                Toast.MakeText(Context, GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
            }
        }

        /// <summary>
        /// Fetches the home feed with the given string offsets, all "0" by default, merges it and
        /// queues row builders; exceptions from the request itself or from GetStockVideosAsync are
        /// not caught here and reach the caller.
        /// </summary>
        private async Task LoadVideos(string featuredOffset = "0", string topOffset = "0", string latestOffset = "0", string favOffset = "0", string liveOffset = "0")
        {
            // Checked here as well as in StartApiService, since this is the method the runner
            // executes.
            if (Methods.CheckConnectivity())
            {
                var (apiStatus, respond) = await RequestsAsync.Video.GetVideosAsync(featuredOffset, topOffset, latestOffset, favOffset, liveOffset);
                // Parsing happens only for status 200; any other status is reported, and the stock
                // request below still runs.
                if (apiStatus == 200)
                {
                    // The merge runs on a thread-pool task and is awaited, so the stock request
                    // starts only after every main-group row builder has been posted.
                    await Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            if (respond is GetVideosObject result)
                            {
                                //Featured  
                                if (result.DataResult.Featured?.Count > 0) // Check Api Is correct Or not correct  
                                {
                                    // Filtering happens before grouping; if it leaves nothing, an
                                    // empty group is still stored and its row builder then adds no
                                    // row.
                                    result.DataResult.Featured = AppTools.ListFilter(result.DataResult.Featured);

                                    // Looks for an existing group so a repeated load merges into
                                    // it instead of storing a second group of the same type.
                                    var checkList = MainVideoList.FirstOrDefault(q => q.Type == ItemType.FeaturedVideos);
                                    if (checkList == null)
                                    {
                                        var featuredVideos = new MainVideoClass
                                        {
                                            Id = 104,
                                            FeaturedVideoList = new List<VideoDataObject>(),
                                            Type = ItemType.FeaturedVideos
                                        };

                                        // The query runs lazily, so each raw item is compared by
                                        // VideoId with the list as it grows, including items added
                                        // earlier in this loop. Example: raw ids 5, 7, 5 into an
                                        // empty list give 5 and 7, and the second 5 finds a match
                                        // and is skipped. Kept items pass through
                                        // AppTools.ItemFilter before being added.
                                        foreach (var item in result.DataResult.Featured.Select(item => new { item, check = featuredVideos.FeaturedVideoList.FirstOrDefault(a => a.VideoId == item.VideoId) }).Where(t => t.check == null).Select(t => AppTools.ItemFilter(t.item)))
                                        {
                                            featuredVideos.FeaturedVideoList.Add(item);
                                        }

                                        // The group is stored only after it is filled, so the row
                                        // builder posted below finds it complete.
                                        MainVideoList.Add(featuredVideos);

                                    }
                                    else
                                    {
                                        // Same duplicate check against the stored list; only
                                        // videos whose ids are not there yet are appended.
                                        foreach (var item in result.DataResult.Featured.Select(item => new { item, check = checkList.FeaturedVideoList.FirstOrDefault(a => a.VideoId == item.VideoId) }).Where(t => t.check == null).Select(t => AppTools.ItemFilter(t.item)))
                                        {
                                            checkList.FeaturedVideoList.Add(item);
                                        }
                                    }

                                    // Activity is null once the fragment is detached, and then no
                                    // row builder is posted.
                                    Activity?.RunOnUiThread(AddFeaturedRow);
                                }

                                //Top  
                                var groupCount = result.DataResult.Top?.Count;
                                // groupCount is a nullable int reused by the following groups;
                                // null means the list was missing from the response.
                                if (groupCount != null && groupCount > 0)
                                {
                                     result.DataResult.Top = AppTools.ListFilter(result.DataResult.Top);

                                    var checkList = MainVideoList.FirstOrDefault(q => q.Type == ItemType.TopVideos);
                                    if (checkList == null)
                                    {
                                        var topVideos = new MainVideoClass
                                        {
                                            Id = 101,
                                            TopVideoList = new List<VideoDataObject>(),
                                            Type = ItemType.TopVideos
                                        };

                                        foreach (var item in result.DataResult.Top.Select(item => new { item, check = topVideos.TopVideoList.FirstOrDefault(a => a.VideoId == item.VideoId) }).Where(t => t.check == null).Select(t => AppTools.ItemFilter(t.item)))
                                        {
                                            topVideos.TopVideoList.Add(item);
                                        }

                                        MainVideoList.Add(topVideos);
                                    }
                                    else
                                    {
                                        foreach (var item in result.DataResult.Top.Select(item => new { item, check = checkList.TopVideoList.FirstOrDefault(a => a.VideoId == item.VideoId) }).Where(t => t.check == null).Select(t => AppTools.ItemFilter(t.item)))
                                        {
                                            checkList.TopVideoList.Add(item);
                                        }
                                    }

                                    // Builders are posted in feed order, featured, top, latest and
                                    // favourite, which is also the order the rows are appended.
                                    Activity?.RunOnUiThread(AddTopRow);
                                }

                                //Latest    
                                groupCount = result.DataResult.Latest?.Count;
                                if (groupCount != null && groupCount > 0)
                                {
                                   result.DataResult.Latest = AppTools.ListFilter(result.DataResult.Latest);

                                    var checkList = MainVideoList.FirstOrDefault(q => q.Type == ItemType.LatestVideos);
                                    if (checkList == null)
                                    {
                                        var latestVideos = new MainVideoClass
                                        {
                                            Id = 102,
                                            LatestVideoList = new List<VideoDataObject>(),
                                            Type = ItemType.LatestVideos
                                        };

                                        foreach (var item in result.DataResult.Latest.Select(item => new { item, check = latestVideos.LatestVideoList.FirstOrDefault(a => a.VideoId == item.VideoId) }).Where(t => t.check == null).Select(t => AppTools.ItemFilter(t.item)))
                                        {
                                            latestVideos.LatestVideoList.Add(item);
                                        }

                                        MainVideoList.Add(latestVideos);
                                    }
                                    else
                                    {
                                        foreach (var item in result.DataResult.Latest.Select(item => new { item, check = checkList.LatestVideoList.FirstOrDefault(a => a.VideoId == item.VideoId) }).Where(t => t.check == null).Select(t => AppTools.ItemFilter(t.item)))
                                        {
                                            checkList.LatestVideoList.Add(item);
                                        }
                                    }

                                    Activity?.RunOnUiThread(AddLatestRow);
                                }

                                //Fav 
                                groupCount = result.DataResult.Fav?.Count;
                                if (groupCount != null && groupCount > 0)
                                {
                                    result.DataResult.Fav = AppTools.ListFilter(result.DataResult.Fav);

                                    var checkList = MainVideoList.FirstOrDefault(q => q.Type == ItemType.FavVideos);
                                    if (checkList == null)
                                    {
                                        var favVideos = new MainVideoClass
                                        {
                                            Id = 103,
                                            FavVideoList = new List<VideoDataObject>(),
                                            Type = ItemType.FavVideos
                                        };

                                        foreach (var item in result.DataResult.Fav.Select(item => new { item, check = favVideos.FavVideoList.FirstOrDefault(a => a.VideoId == item.VideoId) }).Where(t => t.check == null).Select(t => AppTools.ItemFilter(t.item)))
                                        {
                                            favVideos.FavVideoList.Add(item);
                                        }

                                        MainVideoList.Add(favVideos);
                                    }
                                    else
                                    {
                                        foreach (var item in result.DataResult.Fav.Select(item => new { item, check = checkList.FavVideoList.FirstOrDefault(a => a.VideoId == item.VideoId) }).Where(t => t.check == null).Select(t => AppTools.ItemFilter(t.item)))
                                        {
                                            checkList.FavVideoList.Add(item);
                                        }
                                    }

                                    Activity?.RunOnUiThread(AddFavRow);
                                }
                            }

                            // Posted once after all groups and again from the catch, so it runs on
                            // the UI thread even when the parse fails partway.
                            Activity?.RunOnUiThread(ShowEmptyPage);
                        }
                        catch (Exception e)
                        {
                            // Rows posted before the failure stay; later groups in this response
                            // are not processed.
                            Methods.DisplayReportResultTrack(e);
                            Activity?.RunOnUiThread(ShowEmptyPage);
                        }
                    });
                }
                else
                {
                    // The shared reporter receives the raw response for any non-200 status.
                    Methods.DisplayReportResult(Activity, respond);
                }

                // Runs after both the success and the error branch, so the stock row can appear
                // even when the main feed failed.
                await GetStockVideosAsync();
            }
            else
            {
                Toast.MakeText(Context, GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
                // Without connectivity only the toast and the empty-page check run; the stock
                // request is not tried.
                Activity?.RunOnUiThread(ShowEmptyPage);
            }
        }

        /// <summary>
        /// Requests stock videos with the argument "15" and merges them into the StockVideos group
        /// as the main groups are merged, but without a background task or try/catch.
        /// </summary>
        private async Task GetStockVideosAsync()
        {
            if (Methods.CheckConnectivity())
            {
                var (apiStatus, respond) = await RequestsAsync.Video.GetStockVideosAsync("15");
                // A non-200 status, an unexpected response type and a null list are all reported
                // as errors; an empty list falls through and does nothing.
                if (apiStatus != 200 || !(respond is GetVideosListObject result) || result.VideoList == null)
                {
                    Methods.DisplayReportResult(Activity, respond);
                }
                else
                {
                    var respondList = result.VideoList.Count;
                    if (respondList > 0)
                    {
                        result.VideoList = AppTools.ListFilter(result.VideoList);

                        var checkList = MainVideoList.FirstOrDefault(q => q.Type == ItemType.StockVideos);
                        if (checkList == null)
                        {
                            var stockVideos = new MainVideoClass
                            {
                                Id = 106,
                                StockVideoList = new List<VideoDataObject>(),
                                Type = ItemType.StockVideos
                            };

                            foreach (var item in result.VideoList.Select(item => new { item, check = stockVideos.StockVideoList.FirstOrDefault(a => a.VideoId == item.VideoId) }).Where(t => t.check == null).Select(t => AppTools.ItemFilter(t.item)))
                            {
                                stockVideos.StockVideoList.Add(item);
                            }

                            // Stored once; a later call merges into this group instead.
                            MainVideoList.Add(stockVideos);
                        }
                        else
                        {
                            foreach (var item in result.VideoList.Select(item => new { item, check = checkList.StockVideoList.FirstOrDefault(a => a.VideoId == item.VideoId) }).Where(t => t.check == null).Select(t => AppTools.ItemFilter(t.item)))
                            {
                                checkList.StockVideoList.Add(item);
                            }
                        }

                        // Posted after the main rows' builders, so the stock row is appended last.
                        Activity?.RunOnUiThread(AddStockRow);
                    }
                }
            }
        }

        private void ShowEmptyPage()
        {
            try
            {
                // MainVideoList counts groups, not videos, so a load that stored only empty groups
                // still counts above zero.
                if (MainVideoList.Count <= 0)
                {
                }
                else
                {
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }


        private void AddFeaturedRow()
        {
            try
            {
                var featuredVideos = MainVideoList.FirstOrDefault(q => q.Type == ItemType.FeaturedVideos)?.FeaturedVideoList;
                // Each call wraps the group's current list in a new adapter and appends a new row;
                // it does not update an existing row. A missing or empty group adds no row.
                if (featuredVideos?.Count > 0)
                {
                    // A fresh inner adapter per call, using the shared card presenter; AddAll at
                    // index 0 adds the group's videos in order, so later additions to the group
                    // list do not show in this row.
                    ArrayObjectAdapter adapter = new ArrayObjectAdapter(MPresenter);
                    adapter.AddAll(0, featuredVideos);

                    // The row header text comes from a string resource.
                    MRowsAdapter.Add(new ListRow(new HeaderItem(GetText(Resource.String.Lbl_FeaturedVideo)), adapter));
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        private void AddTopRow()
        {
            try
            {
                // Same pattern as the featured row: the group's current top list becomes one new
                // row, and a missing or empty group adds none.
                var topVideos = MainVideoList.FirstOrDefault(q => q.Type == ItemType.TopVideos)?.TopVideoList;
                if (topVideos?.Count > 0)
                {
                    ArrayObjectAdapter adapter = new ArrayObjectAdapter(MPresenter);
                    adapter.AddAll(0, topVideos);

                    MRowsAdapter.Add(new ListRow(new HeaderItem(GetText(Resource.String.Lbl_TopVideo)), adapter));
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        private void AddLatestRow()
        {
            try
            {
                // Builds the latest row from the LatestVideos group in the same way.
                var latestVideos = MainVideoList.FirstOrDefault(q => q.Type == ItemType.LatestVideos)?.LatestVideoList;
                if (latestVideos?.Count > 0)
                {
                    ArrayObjectAdapter adapter = new ArrayObjectAdapter(MPresenter);
                    adapter.AddAll(0, latestVideos);

                    MRowsAdapter.Add(new ListRow(new HeaderItem(GetText(Resource.String.Lbl_LatestVideo)), adapter));
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        private void AddFavRow()
        {
            try
            {
                // Builds the favourite row from the FavVideos group in the same way.
                var favVideos = MainVideoList.FirstOrDefault(q => q.Type == ItemType.FavVideos)?.FavVideoList;
                if (favVideos?.Count > 0)
                {
                    ArrayObjectAdapter adapter = new ArrayObjectAdapter(MPresenter);
                    adapter.AddAll(0, favVideos);

                    MRowsAdapter.Add(new ListRow(new HeaderItem(GetText(Resource.String.Lbl_FavoriteVideo)), adapter));
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        private void AddStockRow()
        {
            try
            {
                // Builds the stock row from the group filled by GetStockVideosAsync, not by the
                // background parse.
                var stockVideos = MainVideoList.FirstOrDefault(q => q.Type == ItemType.StockVideos)?.StockVideoList;
                if (stockVideos?.Count > 0)
                {
                    ArrayObjectAdapter adapter = new ArrayObjectAdapter(MPresenter);
                    adapter.AddAll(0, stockVideos);

                    MRowsAdapter.Add(new ListRow(new HeaderItem(GetText(Resource.String.Lbl_StockVideo)), adapter));
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }
        #endregion

    }
}
