/*
 * Shows movies from the API in a four-column Leanback vertical grid. OnCreate builds the grid
 * presenter and card adapter first, then starts one load: LoadDataAsync fetches a page of movies
 * using the filter values in UserDetails, drops repeats by VideoId into MoviesList and copies that
 * list into the adapter on the UI thread. Selecting a card writes its details into
 * TabbedMainActivity's MainTitleFragment. Selecting a card in the first column also attaches a key
 * listener that opens the navigation menu through the callback given to SetNavigationMenuCallback.
 * Clicking a card opens VideoDetailsActivity with the video serialized as JSON.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Leanback.App;
using AndroidX.Leanback.Widget;
using Newtonsoft.Json;
using PlayTubeClient;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;
using PlayTubeClient.RestCalls;
using PlayTubeTv.Helpers.Controller;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.Ui.Activities.Details;
using PlayTubeTv.Ui.Presenters;
using PlayTubeTv.Widget;

namespace PlayTubeTv.Ui.Activities.Tab.Fragments
{
    public class MoviesFragment : VerticalGridSupportFragment, IOnItemViewClickedListener, IOnItemViewSelectedListener
    {
        #region Variables Basic

        /// <summary>
        /// Four columns, also used by the first-column test in OnItemSelected.
        /// </summary>
        private static int NUM_COLUMNS = 4;
        /// <summary>
        /// Holds every video added so far, in the order it was added. It is used for the duplicate
        /// check and for computing a selected card's index, so the column test in OnItemSelected
        /// depends on the adapter having the same order.
        /// </summary>
        private ObservableCollection<VideoDataObject> MoviesList = new ObservableCollection<VideoDataObject>();
        private ArrayObjectAdapter MRowsAdapter;
        private CardPresenter MPresenter;
        private INavigationMenuCallback NavigationMenuListener;

        #endregion


        #region General

        public override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                // SetupUiElements must come before StartApiService, because LoadDataAsync writes
                // into MRowsAdapter.
                base.OnCreate(savedInstanceState);
                SetupUiElements();
                StartApiService();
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

        #endregion

        #region Functions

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
                // Setting GridPresenter before Adapter gives the grid its column count before any
                // rows are bound.
                VerticalGridPresenter gridPresenter = new VerticalGridPresenter { NumberOfColumns = NUM_COLUMNS };
                GridPresenter = gridPresenter;

                MPresenter = new CardPresenter(Activity);

                MRowsAdapter = new ArrayObjectAdapter(MPresenter);

                Adapter = MRowsAdapter;

                OnItemViewClickedListener = this;
                SetOnItemViewSelectedListener(this);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Stores the listener that OnItemSelected hands to OpenNavFromKey. If this is not called
        /// before a first-column card is selected, a null listener is passed.
        /// </summary>
        public void SetNavigationMenuCallback(INavigationMenuCallback listener)
        {
            NavigationMenuListener = listener;
        }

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

        #endregion

        #region Events

        //Clicked
        public void OnItemClicked(Presenter.ViewHolder itemViewHolder, Java.Lang.Object item, RowPresenter.ViewHolder rowViewHolder, Row row)
        {
            try
            {
                // handle click event here
                Console.WriteLine("On Item Clicked");

                if (item is VideoDataObject movies)
                {
                    Intent intent = new Intent(Activity, typeof(VideoDetailsActivity));
                    // Two extras are sent: the whole object as JSON under "VideoData" and the id
                    // under "VideoId".
                    intent.PutExtra("VideoData", JsonConvert.SerializeObject(movies, UserDetails.JsonSettings));
                    intent.PutExtra("VideoId", movies.VideoId);
                    Activity.StartActivity(intent);
                }

            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        //Selected
        public void OnItemSelected(Presenter.ViewHolder itemViewHolder, Java.Lang.Object item, RowPresenter.ViewHolder rowViewHolder, Row row)
        {
            try
            {
                Console.WriteLine("On Item Selected");

                if (item is VideoDataObject video)
                {
                    // A video not found in MoviesList gives -1, and -1 % 4 is -1 in C#, so it gets
                    // no key listener. For example, index 8 gives 8 % 4 = 0, which is the first
                    // column of the third row, so that card gets the listener.
                    int index = MoviesList.IndexOf(video);
                    if (index % NUM_COLUMNS == 0)
                    {
                        //An item in the first column is selected
                        itemViewHolder?.View?.SetOnKeyListener(new NavigationTabManager.OpenNavFromKey(NavigationMenuListener, (int) NavigationTabManager.Direction.Left));
                    }

                    //Main >> Set data
                    string infoText = Methods.FunString.FormatCount(Convert.ToInt32(video.Views)) + " " + GetText(Resource.String.Lbl_Views) + "  • " + CategoriesController.GetCategoryName(video) + "  •  " + video.TimeAgo;
                    // If building infoText throws, for example when Convert.ToInt32 fails on the
                    // views value, the catch reports it and the title pane keeps its previous
                    // content.
                    TabbedMainActivity.Instance.MainTitleFragment.SetData(video.Title, video.Description, infoText, video.Thumbnail);

                }
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        #endregion

        #region Load Data

        /// <summary>
        /// With no connection this only shows a toast, and nothing loads until StartApiService is
        /// called again. Otherwise the load is wrapped in a Func&lt;Task&gt; list and handed to
        /// PollyController.RunRetryPolicyFunction.
        /// </summary>
        private void StartApiService(string offset = "0")
        {
            if (!Methods.CheckConnectivity())
                Toast.MakeText(Context, Context.GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
            else
            {
                var list = new List<Func<Task>> { () => LoadDataAsync(offset) };
                PollyController.RunRetryPolicyFunction(list);
            }
        }

        private async Task LoadDataAsync(string offset = "0")
        {
            // Connectivity is checked again here because this runs through the controller rather
            // than directly from StartApiService.
            if (Methods.CheckConnectivity())
            {
                // Requests 10 items from the given offset, filtered by the stored search term,
                // country, category, rating and release values.
                var (apiStatus, respond) = await RequestsAsync.Video.GetMoviesAsync("10", offset, UserDetails.MoviesSearchTerm, UserDetails.MoviesCountry, UserDetails.MoviesCategory, UserDetails.MoviesRating, UserDetails.MoviesRelease);
                // A non-200 status, a response of another type or a null Channels list is reported
                // through DisplayReportResult. An empty list falls through silently.
                if (apiStatus != 200 || !(respond is MoviesObject result) || result.Channels == null)
                {
                    Methods.DisplayReportResult(Activity, respond);
                }
                else
                {
                    int respondList = result.Channels.Count;
                    if (respondList > 0)
                    {
                        result.Channels = AppTools.ListFilter(result.Channels);

                        // The query runs lazily while items are added, so repeats within the same
                        // response are also skipped. For example, with "a" already stored and a
                        // response of "a", "b", "b", only the first "b" is added, after
                        // ItemFilter.
                        foreach (var item in from item in result.Channels
                            let check = MoviesList.FirstOrDefault(a => a.VideoId == item.VideoId)
                            where check == null select item)
                            MoviesList.Add(AppTools.ItemFilter(item));

                        // If the fragment is no longer attached, Activity is null and the adapter
                        // is not updated, though MoviesList still holds the new items.
                        Activity?.RunOnUiThread(() =>
                        {
                            // Inserts the whole of MoviesList at position 0, not just the items
                            // added by this response.
                            MRowsAdapter.AddAll(0, MoviesList);
                        });
                    }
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
