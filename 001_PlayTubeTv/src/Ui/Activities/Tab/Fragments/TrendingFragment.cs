/*
 * Shows trending videos as cards in a four-column Leanback vertical grid on a TV tab. OnCreate
 * builds the grid and its card adapter, then fetches the first page through a retry policy.
 * LoadDataAsync filters the returned videos, drops any whose VideoId is already in VideoList, and
 * hands the list to the adapter on the UI thread. Selecting a card fills the main title area with
 * its details, and cards in the first column get a key listener that can open the navigation menu.
 * Clicking a card opens the details activity with that video.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Leanback.App;
using AndroidX.Leanback.Widget;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;
using PlayTubeClient.RestCalls;
using PlayTubeTv.Helpers.Controller;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.Ui.Activities.Details;
using PlayTubeTv.Ui.Activities.Tab;
using PlayTubeTv.Ui.Presenters;
using PlayTubeTv.Widget;
using static PlayTubeTv.Widget.NavigationTabManager;

namespace PlayTubeTv.Ui.Activities.Tab.Fragments
{
    public class TrendingFragment : VerticalGridSupportFragment, IOnItemViewClickedListener, IOnItemViewSelectedListener
    {
        /// <summary>
        /// Sets both the grid width and the test in OnItemSelected that finds first-column cards,
        /// so changing it changes both.
        /// </summary>
        private static int NUM_COLUMNS = 4;
        /// <summary>
        /// Holds every video added so far; it is used to skip duplicates by VideoId and to find a
        /// selected card's position.
        /// </summary>
        private ObservableCollection<VideoDataObject> VideoList = new ObservableCollection<VideoDataObject>();
        private ArrayObjectAdapter MRowsAdapter;
        private CardPresenter MPresenter;
        private INavigationMenuCallback NavigationMenuListener;

        //##############################  INITIALIZATION  ##############################

        #region INITIALIZATION

        public override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                // The UI must be set up before the request starts, because LoadDataAsync writes
                // into MRowsAdapter.
                SetupUiElements();
                StartApiService("0");
            }
            catch (Exception e)
            {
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

        private void SetupUiElements()
        {
            try
            {
                var gridPresenter = new VerticalGridPresenter { NumberOfColumns = NUM_COLUMNS };
                GridPresenter = gridPresenter;
                MPresenter = new CardPresenter(Activity);
                MRowsAdapter = new ArrayObjectAdapter(MPresenter);
                Adapter = MRowsAdapter;
                OnItemViewClickedListener = this;
                SetOnItemViewSelectedListener(this);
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

        /// <summary>
        /// Moves the grid selection back to the first card, at position 0.
        /// </summary>
        public void RestoreSelection()
        {
            try
            {
                SetSelectedPosition(0);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        public void OnItemClicked(Presenter.ViewHolder itemViewHolder, Java.Lang.Object item, RowPresenter.ViewHolder rowViewHolder, Row row)
        {
            try
            {
                Console.WriteLine("On Item Clicked");
                // Only VideoDataObject items open details; any other item is ignored.
                if (item is VideoDataObject video)
                {
                    Intent intent = new Intent(Activity, typeof(VideoDetailsActivity));
                    // The details activity gets the whole video as JSON under "VideoData" and its
                    // id under "VideoId".
                    intent.PutExtra("VideoData", JsonConvert.SerializeObject(video, PlayTubeTv.Helpers.Models.UserDetails.JsonSettings));
                    intent.PutExtra("VideoId", video.VideoId);
                    Activity.StartActivity(intent);
                }
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        public void OnItemSelected(Presenter.ViewHolder itemViewHolder, Java.Lang.Object item, RowPresenter.ViewHolder rowViewHolder, Row row)
        {
            try
            {
                Console.WriteLine("On Item Selected");
                if (item is VideoDataObject video)
                {
                    // IndexOf gives -1 for a video not in VideoList, and -1 % 4 is -1 in C#, so
                    // such a card never matches. Indexes 0, 4 and 8 match, while 5 gives 1 and is
                    // skipped.
                    var index = VideoList.IndexOf(video);
                    if (index % NUM_COLUMNS == 0)
                        itemViewHolder?.View?.SetOnKeyListener(new OpenNavFromKey(NavigationMenuListener, (int)NavigationTag.Trending));

                    // Builds a line such as formatted views, the views label, category name and
                    // time ago, with bullets between them.
                    var body = $"{MainSettings.FormatViewCount(video.Views)} {GetText(Resource.String.Lbl_Views)}  • {CategoriesController.GetCategoryName(video)}  •  {video.TimeAgo}";
                    // Reaches the title fragment through the static TabbedMainActivity.Instance.
                    TabbedMainActivity.Instance.MainTitleFragment.SetData(video.Title, video.Description, body, video.Thumbnail);
                }
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        #endregion

        //##############################  SERVER  ##############################


        #region SERVER

        private void StartApiService(string offset = "0")
        {
            // With no connection, only a short toast is shown and no request is made.
            if (!Methods.CheckConnectivity())
                Toast.MakeText(Context, Context.GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
            else
            {
                // The load is wrapped as a function in a list so PollyController can run it under
                // its retry policy.
                var list = new List<Func<Task>> { () => LoadDataAsync(offset) };
                PollyController.RunRetryPolicyFunction(list);
            }
        }

        private async Task LoadDataAsync(string offset = "0")
        {
            GetVideosListDataObject result = null;

            if (Methods.CheckConnectivity())
            {
                // Asks for up to 20 videos starting at the given offset; both values are passed as
                // strings.
                var (apiStatus, respond) = await RequestsAsync.Video.GetTrendingVideosAsync(offset, "20");
                // Any status other than 200 leaves result null, which sends the response to the
                // error report below.
                if (apiStatus == 200)
                {
                    result = respond as GetVideosListDataObject;
                }

                // A string response, a null result or a missing video list is passed to
                // DisplayReportResult instead of changing the grid.
                if (result?.VideoList == null || respond is string || result == null)
                {
                    Methods.DisplayReportResult(Activity, respond);
                }
                else
                {
                    int respondList = result.VideoList.Count;
                    if (respondList > 0)
                    {
                        // ListFilter runs on the whole page first, and then ItemFilter runs on
                        // each video that is kept.
                        result.VideoList = AppTools.ListFilter(result.VideoList);
                        // The query is lazy, so each lookup sees the videos added earlier in this
                        // loop. A VideoId repeated within the same page is therefore dropped too.
                        foreach (var item in result.VideoList.Select(item => new { item, check = VideoList.FirstOrDefault(a => a.VideoId == item.VideoId) }).Where(t => t.check == null).Select(t => AppTools.ItemFilter(t.item)))
                        {
                            VideoList.Add(item);
                        }

                        // If the fragment has no Activity, the adapter is not updated, although
                        // VideoList still holds the new videos.
                        Activity?.RunOnUiThread(() =>
                        {
                            // Specify the index to add the object at (0 for the beginning)
                            MRowsAdapter.AddAll(0, VideoList);
                        });
                    }
                }
            }
            else
            {
                // This toast covers a connection lost after StartApiService made its own check.
                Toast.MakeText(Context, Context.GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
            }
        }

        #endregion
    }
}
