/*
 * Shows a category browser made of three parts: a one-column list of category sections, a
 * three-column grid of that category's videos, and a title area describing the focused video. The
 * starting category comes from the CategoryId intent extra and is preselected in the list when a
 * section's id matches it. Each load asks the API for videos of the current CategoryId through a
 * controller and appends only videos not already shown. Clicking a section clears the grid and
 * reloads it, with a click counter discarding replies from earlier loads. Clicking a video opens
 * the details screen with the video passed as JSON and by id.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Leanback.Widget;
using AndroidX.RecyclerView.Widget;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;
using PlayTubeClient.RestCalls;
using PlayTubeTv.Helpers.Ads;
using PlayTubeTv.Helpers.Controller;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Models.Classes;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.Ui.Activities.Base;
using PlayTubeTv.Ui.Activities.Details;
using PlayTubeTv.Ui.Activities.Library.Adapters;
using PlayTubeTv.Ui.Activities.Tab.Fragments;
using PlayTubeTv.Ui.Activities.Video.Adapters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace PlayTubeTv.Ui.Activities.Video
{
    [Activity(Icon = "@drawable/logo_banner", Theme = "@style/MyTheme", Logo = "@drawable/logo_banner", ScreenOrientation = ScreenOrientation.Landscape)]
    public class BrowseCategoryActivity : BaseActivity
    {
        #region Variables Basic

        private MainTitleFragment MainTitleFragment;

        private LibraryAdapter MAdapter;
        private VideoHorizontalAdapter MVideoAdapter;

        private TextView TitleGrid;

        /// <summary>
        /// GridView holds the category sections and ContentGridView holds the videos. A left press
        /// from the leftmost column of video cards moves focus back to GridView.
        /// </summary>
        private VerticalGridView GridView, ContentGridView;

        /// <summary>
        /// The category used by every load. It is set from the intent, replaced on each section
        /// click, and read by LoadDataAsync before its request.
        /// </summary>
        private string CategoryId;

        #endregion

        #region General

        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);

                SetContentView(Resource.Layout.Style1024_6);

                // A missing extra becomes an empty string, so the lookup in SetupUiElements only
                // preselects a section whose id equals it.
                CategoryId = Intent?.GetStringExtra("CategoryId") ?? "";

                // Order matters here. SetupUiElements uses the views found by InitComponent, the
                // banner goes into ContentGridView, and StartApiService must follow
                // SetupUiElements because the load reads MVideoAdapter.VideoList.
                InitComponent();
                SetupUiElements();

                ShowBannerAds(ContentGridView);

                StartApiService();

                AdsGoogle.Ad_Interstitial(this);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        #endregion

        #region Functions

        private void InitComponent()
        {
            try
            {
                TitleGrid = FindViewById<TextView>(Resource.Id.titleTypeGrid);
                GridView = FindViewById<VerticalGridView>(Resource.Id.gridView);
                ContentGridView = FindViewById<VerticalGridView>(Resource.Id.contentGridView);

                TitleGrid.Text = GetText(Resource.String.Lbl_Channels);

                var title = FindViewById<View>(Resource.Id.title);
                MainTitleFragment = new MainTitleFragment(title);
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
                // The list starts empty and AddCategorySectionViews fills it, so the selection
                // lookup below sees the sections.
                MAdapter = new LibraryAdapter(this) { LibraryList = new System.Collections.ObjectModel.ObservableCollection<LibraryItem>() };

                MAdapter.AddCategorySectionViews();
                 
                MAdapter.ItemClick += MAdapterOnItemClick;
                GridView.SetAdapter(MAdapter);
                
                GridView.SetNumColumns(1);
                GridView.Focusable = true;
                GridView.FocusableInTouchMode = true;
                GridView.RequestFocus();

                // When no section matches, FirstOrDefault yields null and IndexOf returns -1, so
                // the grid keeps its default selection.
                var indexSelect = MAdapter.LibraryList.IndexOf(MAdapter.LibraryList.FirstOrDefault(a => a.SectionId == CategoryId));
                if (indexSelect > -1)
                    GridView.SelectedPosition = indexSelect;


                MVideoAdapter = new VideoHorizontalAdapter(this) { VideoList = new System.Collections.ObjectModel.ObservableCollection<VideoDataObject>() };
                // This is set before the adapter is attached so every card holder captures the
                // category grid for its left-key handoff.
                MVideoAdapter.SetVerticalGridView(GridView);
                MVideoAdapter.ItemClick += MVideoAdapterOnItemClick;
                MVideoAdapter.ItemFocusChange += MVideoAdapterOnItemFocusChange;
                ContentGridView.SetAdapter(MVideoAdapter);

                // Three columns match the modulo-three check in the card holder that decides which
                // cards hand focus back to the categories.
                ContentGridView.SetNumColumns(3);
                ContentGridView.Focusable = true;
                ContentGridView.FocusableInTouchMode = true;
                ContentGridView.SetItemSpacing(15);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        private void MVideoAdapterOnItemFocusChange(object sender, VideoAdapterClickEventArgs e)
        {
            try
            {
                // A negative position means the holder was unbound when focus changed, and GetItem
                // would throw on it.
                if (e.Position < 0) return;

                var item = MVideoAdapter.GetItem(e.Position);
                if (item != null)
                {
                    var cardView = e.View as ImageCardView;
                    // The card's info area is highlighted on focus and reverts to the row color
                    // when focus leaves. The title area is refreshed from the event's card in both
                    // cases.
                    cardView?.SetInfoAreaBackgroundColor(ContextCompat.GetColor(this, e.HasFocus ? Resource.Color.defaultFocusHighlightColor : Resource.Color.defaultInfoRowsBackgroundColor));

                    var categoryName = CategoriesController.GetCategoryName(item);
                    // The subtitle is the formatted views, the views label, the category name and
                    // the time ago, separated by bullets. If Convert.ToInt32 cannot parse Views,
                    // it throws and the error is reported, leaving the title area unchanged.
                    var text = Methods.FunString.FormatCount(Convert.ToInt32(item.Views)) + " " + GetText(Resource.String.Lbl_Views) + "  • " + categoryName + "  •  " + item.TimeAgo;

                    MainTitleFragment.SetData(item.Title, item.Description, text, item.Thumbnail);
                }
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
                if (item != null)
                {
                    Intent intent = new Intent(this, typeof(VideoDetailsActivity));
                    // The details screen receives both the full video, serialized with the shared
                    // JSON settings, and its id.
                    intent.PutExtra("VideoData", JsonConvert.SerializeObject(item, UserDetails.JsonSettings));
                    intent.PutExtra("VideoId", item.VideoId);
                    StartActivity(intent);
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        // Counts the category clicks. A load started before the latest click drops its reply,
        // so an earlier category's videos never join the cleared grid.
        private int CategoryClickCount;

        private void MAdapterOnItemClick(object sender, LibraryAdapterClickEventArgs e)
        {
            try
            {
                if (e.Position < 0) return;

                var item = MAdapter.GetItem(e.Position);
                if (item != null)
                {
                    // Clearing and notifying first empties the grid right away, so the old
                    // category's cards disappear before the new request returns.
                    MVideoAdapter.VideoList.Clear();
                    MVideoAdapter.NotifyDataSetChanged();
                    // Incrementing here invalidates any load still awaiting its reply. Example: a
                    // click on section A sets the count to 1 and starts a load that remembers 1. A
                    // click on B raises it to 2, so when A's reply arrives, 1 differs from 2 and
                    // the reply is dropped.
                    CategoryClickCount++;

                    CategoryId = item.SectionId;
                    StartApiService();
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Without a connection, only a toast is shown and nothing is loaded. Both callers in this
        /// activity use the default offset, so each load asks for the first page.
        /// </summary>
        private void StartApiService(string offset = "0")
        {
            if (!Methods.CheckConnectivity())
                Toast.MakeText(this, GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
            else
            {
                // The load is wrapped in a lambda so the controller receives a function it can
                // start itself rather than an already running task.
                var list = new List<Func<Task>>()
                {
                    () => LoadDataAsync(offset)
                };
                PollyController.RunRetryPolicyFunction(list);
            }
        }

        /// <summary>
        /// start Load Data_Async
        /// </summary>
        /// <param name="offset"> last video id on list view recyclerView_Api or 0</param>
        private async Task LoadDataAsync(string offset = "0")
        {
            GetVideosListDataObject result = null;

            // Connectivity is checked again because this may run later than the check in
            // StartApiService.
            if (Methods.CheckConnectivity())
            {
                // Both snapshots are taken before the await. The count marks where newly added
                // items begin, and the click count ties this request to the category whose
                // CategoryId it sent.
                var countList = MVideoAdapter.VideoList.Count;
                var clickCount = CategoryClickCount;
                (int apiStatus, object respond) = await RequestsAsync.Video.GetVideosByCategoryAsync(CategoryId,"", "15", offset);
                // A newer section click happened while waiting, so the reply is dropped without
                // touching the list.
                if (clickCount != CategoryClickCount) return;
                if (apiStatus == 200)
                {
                    result = respond as GetVideosListDataObject;
                    // A 200 reply without a usable list is reported the same way as an error
                    // status. An empty list adds nothing and sends no notification.
                    if (result?.VideoList == null)
                        Methods.DisplayReportResult(this, respond);
                    else
                    {
                        var respondList = result.VideoList.Count;
                        if (respondList > 0)
                        {
                            result.VideoList = AppTools.ListFilter(result.VideoList);

                            // After AppTools.ListFilter, items whose VideoId is already in the
                            // grid are skipped, and each remaining one passes through
                            // AppTools.ItemFilter before being appended. Example: with ids 1 and 2
                            // shown and a reply of 2 and 3, only 3 is added.
                            foreach (var item in result.VideoList.Select(item => new { item, check = MVideoAdapter.VideoList.FirstOrDefault(a => a.VideoId == item.VideoId) })
                                .Where(t => t.check == null)
                                .Select(t => AppTools.ItemFilter(t.item)))
                            {
                                MVideoAdapter.VideoList.Add(item);
                            }

                            // Example: 15 shown and 10 new gives NotifyItemRangeInserted(15, 10).
                            // Starting from an empty grid, the whole set is refreshed instead. The
                            // count inside the lambda is read when it runs on the UI thread.
                            if (countList > 0)
                            {
                                RunOnUiThread(() => { MVideoAdapter.NotifyItemRangeInserted(countList, MVideoAdapter.VideoList.Count - countList); });
                            }
                            else
                            {
                                RunOnUiThread(() => { MVideoAdapter.NotifyDataSetChanged(); });
                            }
                        }
                    }
                }
                else Methods.DisplayReportResult(this, respond);
            }
            else
            {
                Toast.MakeText(this, GetString(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Short)?.Show();
            }
        }

        #endregion
    }
}
