/*
 * Runs a TV search screen built on the Leanback search fragment. Typing only stores the query;
 * submitting clears the rows, adds a categories row when categories are loaded, and starts a video
 * search request. The reply's videos are filtered, de-duplicated into VideoList and shown as a
 * results row added on the UI thread. Clicking a category opens its browse screen, and clicking a
 * video opens its details screen. Selecting the first item of a row attaches a key listener that
 * gets the navigation menu callback.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Android;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Leanback.App;
using AndroidX.Leanback.Widget;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;
using PlayTubeClient.RestCalls;
using PlayTubeTv.Helpers.Controller;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Models.Classes;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.Ui.Activities.Details;
using PlayTubeTv.Ui.Activities.Video;
using PlayTubeTv.Ui.Presenters;
using PlayTubeTv.Widget;

namespace PlayTubeTv.Ui.Activities.Tab.Fragments
{
    public class SearchFragment : SearchSupportFragment, SearchSupportFragment.ISearchResultProvider, IOnItemViewClickedListener, IOnItemViewSelectedListener
    {

        /// <summary>
        /// The one rows adapter that Leanback reads through ResultsAdapter; LoadData clears it and
        /// never replaces it, so the fragment keeps showing the same instance.
        /// </summary>
        private ArrayObjectAdapter MRowsAdapter;
        private SearchCardPresenter MPresenter;
        private INavigationMenuCallback NavigationMenuListener;
        /// <summary>
        /// Holds the videos of the current search; it is used both to drop repeated VideoIds and as
        /// the source of the results row.
        /// </summary>
        private readonly ObservableCollection<VideoDataObject> VideoList = new ObservableCollection<VideoDataObject>();

        /// <summary>
        /// Both text change and submit overwrite this, and AddRow reads it when it runs, so the
        /// results header shows whatever text is current at that moment.
        /// </summary>
        private string SearchKey = "";

        #region Functions

        public override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);

                SetupUiElements();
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

        #endregion

        #region Events

        private void SetupUiElements()
        {
            try
            {
                MPresenter = new SearchCardPresenter(Activity);

                // ListRowPresenter draws each ListRow added here as a horizontal row of cards.
                MRowsAdapter = new ArrayObjectAdapter(new ListRowPresenter());

                // Registering this instance makes the fragment read ResultsAdapter and forward
                // query text changes and submits to the two methods below.
                SetSearchResultProvider(this);
                SetOnItemViewClickedListener(this);
                SetOnItemViewSelectedListener(this);

                var result = ContextCompat.CheckSelfPermission(Activity, Manifest.Permission.RecordAudio);
                // This reads as (result == Permission.Granted) == false, so the request runs only
                // when record-audio is not yet granted; request code is 1000.
                if (result == Permission.Granted == false)
                {
                    Activity.RequestPermissions(new[] { Manifest.Permission.RecordAudio, Manifest.Permission.ModifyAudioSettings }, 1000);
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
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

            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        public void OnItemClicked(Presenter.ViewHolder itemViewHolder, Java.Lang.Object item, RowPresenter.ViewHolder rowViewHolder, Row row)
        {
            try
            {
                System.Console.WriteLine("On Item Clicked");

                // Category items come from the categories row and videos from the results row; any
                // other item type is ignored.
                if (item is Category category)
                {
                    var intent = new Intent(Activity, typeof(BrowseCategoryActivity));
                    intent.PutExtra("CategoryId", category.Id);
                    Activity.StartActivity(intent);
                }
                else if (item is VideoDataObject video)
                {
                    var intent = new Intent(Activity, typeof(VideoDetailsActivity));
                    // The details screen gets the whole video as JSON, using
                    // UserDetails.JsonSettings, plus its id as a separate extra.
                    intent.PutExtra("VideoData", JsonConvert.SerializeObject(video, UserDetails.JsonSettings));
                    intent.PutExtra("VideoId", video.VideoId);
                    Activity.StartActivity(intent);
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        #endregion

        public void OnItemSelected(Presenter.ViewHolder itemViewHolder, Java.Lang.Object item, RowPresenter.ViewHolder rowViewHolder, Row row)
        {
            try
            {
                System.Console.WriteLine("On Item Selected");

                // Index of the item within its own row. If the row is not a ListRow backed by an
                // ArrayObjectAdapter, the index falls back to 0. An item the adapter does not
                // contain gives -1, so it gets no listener.
                var itemIndex = (row as ListRow)?.Adapter is ArrayObjectAdapter arrayObjectAdapter ? arrayObjectAdapter.IndexOf(item) : 0;

                // Only the first card of a row, index 0, gets the key listener built from
                // NavigationMenuListener and that index.
                if (itemIndex == 0)
                    itemViewHolder?.View?.SetOnKeyListener(new NavigationTabManager.OpenNavFromKey(NavigationMenuListener, itemIndex));
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        #region Search 

        public ObjectAdapter ResultsAdapter { get => MRowsAdapter; }

        public bool OnQueryTextChange(string newQuery)
        {
            System.Console.WriteLine(@"Search Query Text Change " + newQuery);

            SearchKey = newQuery;
            // Returning true marks the change as handled; no search starts until a submit.
            return true;
        }

        public bool OnQueryTextSubmit(string query)
        {
            System.Console.WriteLine(@"Search Query Text Submit " + query);

            SearchKey = query;
            LoadData();
            return true;
        }

        // Counts the submitted searches. A search started before the latest submit drops its
        // reply, so its videos never join the new results.
        private int SubmitCount;

        /// <summary>
        /// Order matters: rows and VideoList are cleared and the counter bumped before anything is
        /// added. The categories row is therefore placed first, and the results row is appended
        /// later when the reply arrives.
        /// </summary>
        private void LoadData()
        {
            try
            {
                MRowsAdapter.Clear();
                VideoList.Clear();
                // Bumped before the request starts, so the new request captures the new value.
                SubmitCount++;

                //Categories
                if (CategoriesController.ListCategories.Count > 0)
                {
                    var categoriesRowAdapter = new ArrayObjectAdapter(new CategoryStringPresenter());
                    categoriesRowAdapter.AddAll(0, CategoriesController.ListCategories);
                    MRowsAdapter.Add(new ListRow(new HeaderItem(GetText(Resource.String.Lbl_Categories)), categoriesRowAdapter));
                }

                //Search 
                StartApiService();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        private void StartApiService(string offset = "0")
        {
            // Connectivity is checked here and checked again inside LoadDataAsync before the
            // request is made.
            if (!Methods.CheckConnectivity())
                Toast.MakeText(Context, Context.GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
            else
                PollyController.RunRetryPolicyFunction(new List<Func<Task>> { () => LoadDataAsync(offset) }, 4, 4);
        }

        private async Task LoadDataAsync(string offset = "0")
        {
            GetVideosListDataObject result = null;
            if (Methods.CheckConnectivity())
            {
                // Snapshot of the counter. Example: submit "a" sets it to 1, then submit "b" sets
                // it to 2 before the first reply; that reply sees 1 != 2 and returns without
                // touching VideoList.
                var submitCount = SubmitCount;
                var (apiStatus, respond) = await RequestsAsync.Video.Search_VideosAsync(SearchKey, "20", offset);
                if (submitCount != SubmitCount) return;
                if (apiStatus == 200)
                {
                    result = respond as GetVideosListDataObject;
                }

                // A non-200 status, a reply of another type, or a null VideoList all leave result
                // without videos, so the raw reply is passed to DisplayReportResult.
                if (result?.VideoList == null)
                {
                    Methods.DisplayReportResult(Activity, respond);
                }
                else
                {
                    var respondList = result.VideoList.Count;
                    // An empty list shows no error and adds no results row.
                    if (respondList > 0)
                    {
                        result.VideoList = AppTools.ListFilter(result.VideoList, true);
                        // After ListFilter, each video whose VideoId is already in VideoList is
                        // skipped, and each remaining one goes through ItemFilter before being
                        // added. Every check scans VideoList from the start.
                        foreach (var item in result.VideoList.Select(item => new { item, check = VideoList.FirstOrDefault(a => a.VideoId == item.VideoId) }).Where(t => t.check == null).Select(t => AppTools.ItemFilter(t.item)))
                        {
                            VideoList.Add(item);
                        }

                        // If Activity is null, VideoList is still filled but no row is added.
                        Activity?.RunOnUiThread(AddRow);
                    }
                }
            }
            else
            {
                Toast.MakeText(Context, Context.GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
            }
        }

        #endregion

        void AddRow()
        {
            //Suggestions
            var suggestionsRow = new ArrayObjectAdapter(MPresenter);
            // The row holds VideoList, which each submit clears, so it lists this search's results.
            suggestionsRow.AddAll(0, VideoList);
            // The header is the results label, a space, and SearchKey, e.g. "<label> cats".
            MRowsAdapter.Add(new ListRow(new HeaderItem(GetText(Resource.String.Lbl_SearchResults) + " " + SearchKey), suggestionsRow));
        }
    }
}
