/*
 * Hosts a TV-style main screen with a navigation menu in one container, one of six content
 * sections in the main container, and a title view above them. The menu calls back into
 * SwitchFragment, OnStateChanged and NavMenuToggle. These swap the content fragment, show or hide
 * the title, move focus between the two containers, and request a section-specific ad.
 * CurrentSelectedFragment is the shared string state that these callbacks and OnActivityResult all
 * read or write. OnCreate builds every fragment once and starts background work that loads stored
 * login and settings data and runs API syncs through a retry controller. The Back key exits only
 * when pressed twice within two seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using PlayTubeClient;
using PlayTubeClient.Classes.Global;
using PlayTubeTv.Helpers.Ads;
using PlayTubeTv.Helpers.Controller;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.SQLite;
using PlayTubeTv.Ui.Activities.Base;
using PlayTubeTv.Ui.Activities.Library;
using PlayTubeTv.Ui.Activities.Options;
using PlayTubeTv.Ui.Activities.Tab.Fragments;
using PlayTubeTv.Widget;

namespace PlayTubeTv.Ui.Activities.Tab
{
    [Activity(Icon = "@drawable/logo_banner", Theme = "@style/MyTheme", Logo = "@drawable/logo_banner", ScreenOrientation = ScreenOrientation.Unspecified)]
    public class TabbedMainActivity : BaseActivity, INavigationListener, INavigationMenuCallback
    {
        #region Variables Basic

        /// <summary>
        /// Assigned in OnCreate right after the layout is set, so it stays null until the first
        /// OnCreate and later points at the newest instance.
        /// </summary>
        public static TabbedMainActivity Instance;
        /// <summary>
        /// Compared against the case labels in SwitchFragment, OnStateChanged and OnActivityResult;
        /// a value that matches no label selects nothing in any of them.
        /// </summary>
        public string CurrentSelectedFragment = "Home"; // Search , Home , Trending , Movies , Subscriptions , Library , Help , Logout
        /// <summary>
        /// True from a first Back press until either a second press or the reset that ExitHandler
        /// runs 2000 ms later.
        /// </summary>
        private bool DoubleBackToExitPressedOnce = false;
        /// <summary>
        /// Bound to the main looper, so the delayed reset runs on the UI thread, the same thread on
        /// which OnKeyDown reads the flag.
        /// </summary>
        private readonly Handler ExitHandler = new Handler(Looper.MainLooper);
        private View TitleFragment;
        /// <summary>
        /// The section fragments are created once in InitComponent, and every switch re-adds these
        /// same instances rather than new ones.
        /// </summary>
        public SearchFragment SearchFragment;
        public HomeFragment HomeFragment;
        public TrendingFragment TrendingFragment;
        public MoviesFragment MoviesFragment;
        public SubscriptionsFragment SubscriptionsFragment;
        public Library.LibraryListFragment LibraryFragment;
        public NavigationTabManager NavMenuFragment;
        /// <summary>
        /// NavFragment holds the menu and MainFragment the current section; NavMenuToggle moves
        /// focus between exactly these two.
        /// </summary>
        private FrameLayout NavFragment, MainFragment;
        public MainTitleFragment MainTitleFragment;
        /// <summary>
        /// Only SwitchFragment assigns this; the initial Home shown by InitComponent leaves it null
        /// until the first switch.
        /// </summary>
        private AndroidX.Fragment.App.Fragment CurrentFragment;

        #endregion

        #region General

        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                // Runs on a thread-pool thread at the same time as the layout setup below, so
                // SecondRunExecute must not depend on views of this activity.
                Task.Factory.StartNew(() =>
                {
                    MainApplication.GetInstance()?.SecondRunExecute();
                });
                // The layout must be set before InitComponent, because its FindViewById calls look
                // up views in this layout.
                SetContentView(Resource.Layout.TabbedMainLayout);
                Instance = this;

                InitComponent();
                // Runs after InitComponent because MainFragment is only assigned there.
                ShowBannerAds(MainFragment);
                // Database reads and API syncs run on a thread-pool thread so they do not block
                // the UI.
                Task.Factory.StartNew(GetGeneralAppData);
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
                TitleFragment = FindViewById<View>(Resource.Id.Titlefragment);
                NavFragment = FindViewById<FrameLayout>(Resource.Id.navigationFragment);
                MainFragment = FindViewById<FrameLayout>(Resource.Id.navigationFragmentMain);

                // The listener is set before the menu fragment is committed, so it is already in
                // place when the menu first runs.
                NavMenuFragment = new NavigationTabManager();
                NavMenuFragment.SetNavigationListener(this);
                FragmentReplacer(NavFragment.Id, NavMenuFragment);

                SearchFragment = new SearchFragment();
                HomeFragment = new HomeFragment();
                TrendingFragment = new TrendingFragment();
                MoviesFragment = new MoviesFragment();
                SubscriptionsFragment = new SubscriptionsFragment();
                LibraryFragment = new Library.LibraryListFragment();

                // Only these four sections receive the menu callback; Subscriptions and Library
                // get none here.
                SearchFragment.SetNavigationMenuCallback(this);
                HomeFragment.SetNavigationMenuCallback(this);
                TrendingFragment.SetNavigationMenuCallback(this);
                MoviesFragment.SetNavigationMenuCallback(this);

                // Home is the starting section, matching the field's initial value.
                CurrentSelectedFragment = "Home";
                FragmentReplacer(MainFragment.Id, HomeFragment);

                // Init Main Title Fragment
                MainTitleFragment = new MainTitleFragment(TitleFragment);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            try
            {
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
                // Only request code 111 is handled; results for other codes are ignored.
                if (requestCode == 111)
                {
                    // An empty grantResults array, which a cancelled request can produce, falls
                    // through to the denial toast just like an explicit denial.
                    if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                    {

                    }
                    else
                    {
                        Toast.MakeText(this, GetString(Resource.String.Lbl_Permission_is_denied), ToastLength.Short)
                            ?.Show();
                    }
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);
                // Only an Ok result reaches a section, and only while Search is current; the
                // intent is passed on with true, and every other section ignores the result.
                if (resultCode == Result.Ok)
                {
                    if (CurrentSelectedFragment == "Search")
                    {
                        SearchFragment.SetSearchQuery(data, true);
                    }

                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        #endregion

        #region Events 

        /// <summary>
        /// Called when the menu opens or closes; an open (expanded true) is ignored. On close it
        /// records lastSelected and restores that section's selection without replacing the
        /// fragment. Help and Logout only record the name, and an unknown name changes nothing.
        /// </summary>
        public void OnStateChanged(bool expanded, string lastSelected)
        {
            try
            {
                Console.WriteLine(expanded + " OnStateChanged " + lastSelected);

                if (expanded == false)
                {
                    // Clearing the menu's focus first lets the restored section selection take
                    // focus.
                    NavFragment.ClearFocus();
                    switch (lastSelected)
                    {
                        case "Search":
                            CurrentSelectedFragment = "Search";
                            SearchFragment.RestoreSelection();
                            break;
                        case "Home":
                            CurrentSelectedFragment = "Home";
                            HomeFragment.RestoreSelection();
                            break;
                        case "Trending":
                            CurrentSelectedFragment = "Trending";
                            TrendingFragment.RestoreSelection();
                            break;
                        case "Movies":
                            CurrentSelectedFragment = "Movies";
                            MoviesFragment.RestoreSelection();
                            break;
                        case "Subscriptions":
                            CurrentSelectedFragment = "Subscriptions";
                            SubscriptionsFragment.RestoreSelection();
                            break;
                        case "Library":
                            CurrentSelectedFragment = "Library";
                            LibraryFragment.RestoreSelection();
                            break;
                        case "Help":
                            CurrentSelectedFragment = "Help";
                            break;
                        case "Logout":
                            CurrentSelectedFragment = "Logout";
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        public void SwitchFragment(string fragmentName)
        {
            try
            {
                Console.WriteLine("SwitchFragment " + fragmentName);
                // Set before the switch, so Help, Logout and even names without a case are
                // recorded as current.
                CurrentSelectedFragment = fragmentName;
                // For example, "Trending" makes the title visible, puts TrendingFragment in the
                // main container, restores its selection and requests an interstitial ad. Each
                // section requests its own ad type.
                switch (fragmentName)
                {
                    case "Search":
                        // Search, Subscriptions and Library hide the title; Home, Trending and
                        // Movies show it.
                        ShowTitle(ViewStates.Gone);
                        CurrentFragment = SearchFragment;
                        FragmentReplacer(MainFragment.Id, SearchFragment);
                        SearchFragment.RestoreSelection();
                        AdsGoogle.Ad_AppOpenManager(this);
                        break;
                    case "Home":
                        ShowTitle(ViewStates.Visible);
                        CurrentFragment = HomeFragment;
                        FragmentReplacer(MainFragment.Id, HomeFragment);
                        HomeFragment.RestoreSelection();
                        AdsGoogle.Ad_RewardedVideo(this);
                        break;
                    case "Trending":
                        ShowTitle(ViewStates.Visible);
                        CurrentFragment = TrendingFragment;
                        FragmentReplacer(MainFragment.Id, TrendingFragment);
                        TrendingFragment.RestoreSelection();
                        AdsGoogle.Ad_Interstitial(this);
                        break;
                    case "Movies":
                        ShowTitle(ViewStates.Visible);
                        CurrentFragment = MoviesFragment;
                        FragmentReplacer(MainFragment.Id, MoviesFragment);
                        MoviesFragment.RestoreSelection();
                        AdsGoogle.Ad_RewardedInterstitial(this);
                        break;
                    case "Subscriptions":
                        ShowTitle(ViewStates.Gone);
                        CurrentFragment = SubscriptionsFragment;
                        FragmentReplacer(MainFragment.Id, SubscriptionsFragment);
                        SubscriptionsFragment.RestoreSelection();
                        AdsGoogle.Ad_AppOpenManager(this);
                        break;
                    case "Library":
                        ShowTitle(ViewStates.Gone);
                        // Unlike the other sections, Library is shown without a RestoreSelection
                        // call.
                        CurrentFragment = LibraryFragment;
                        FragmentReplacer(MainFragment.Id, LibraryFragment);
                        AdsGoogle.Ad_Interstitial(this);
                        break;
                    case "Help":
                        // Help opens the site's contact page in a browser and leaves the main
                        // container unchanged.
                        var url = InitializePlayTube.WebsiteUrl + "/contact-us";
                        new IntentController(this).OpenBrowserFromPhone(url);
                        break;
                    case "Logout":
                        // Logout starts OptionsActivity with the "Logout" dialog type; this
                        // activity is not finished here.
                        Intent intent = new Intent(this, typeof(OptionsActivity));
                        intent.PutExtra("TypeDialog", "Logout");
                        StartActivity(intent);
                        break;
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Focus is cleared from one container before the other requests it, so D-pad focus lands
        /// in the intended container. Only opening plays the enter animation.
        /// </summary>
        public void NavMenuToggle(bool expanded)
        {
            try
            {
                if (expanded)
                {
                    MainFragment.ClearFocus();
                    NavFragment.RequestFocus();
                    NavEnterAnimation();
                    NavMenuFragment.OpenNav();
                }
                else
                {
                    NavFragment.ClearFocus();
                    MainFragment.RequestFocus();
                    NavMenuFragment.CloseNav();
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Commit schedules the replacement rather than running it at once. Any exception from
        /// building or committing the transaction is reported instead of thrown.
        /// </summary>
        private void FragmentReplacer(int containerId, AndroidX.Fragment.App.Fragment fragment)
        {
            try
            {
                SupportFragmentManager.BeginTransaction()
                    .Replace(containerId, fragment)
                    .Commit();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Plays only on the menu container and only when the menu opens.
        /// </summary>
        private void NavEnterAnimation()
        {
            try
            {
                var anim = Android.Views.Animations.AnimationUtils.LoadAnimation(this, Resource.Animation.anim_nav_enter);
                NavFragment.StartAnimation(anim);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        // Get general data user and setting app
        private void GetGeneralAppData()
        {
            try
            {
                SqLiteDatabase sqLiteDatabase = new SqLiteDatabase();
                var dataLogin = ListUtils.DataUserLoginList.FirstOrDefault();
                // A logged-in user whose stored entry is not "Active" is set to Active in memory,
                // in UserDetails and in the database.
                if (dataLogin != null && UserDetails.IsLogin && dataLogin.Status != "Active")
                {
                    dataLogin.Status = "Active";
                    UserDetails.Status = "Active";
                    sqLiteDatabase.InsertOrUpdateLogin_Credentials(dataLogin);
                }

                if (UserDetails.IsLogin)
                {
                    // Each entry is a factory, so no request starts until PollyController invokes
                    // it.
                    List<Func<Task>> taskList = new List<Func<Task>>
                    {
                        () => ApiRequest.GetChannelData(this, UserDetails.UserId), // Sync Your Channel.
                        () => ApiRequest.WatchLaterVideosApi(this), // Sync Watch Later Videos.
                        () => ApiRequest.PlayListsVideosApi(this, "0") // Sync Playlists Videos.
                    };
                    PollyController.RunRetryPolicyFunction(taskList);
                }

                // Settings load whether or not a user is logged in, after the login-only syncs
                // have been handed to the controller.
                LoadConfigSettings();
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        // Setting System >>  Load data from Database
        private void LoadConfigSettings()
        {
            try
            {
                SqLiteDatabase sqLiteDatabase = new SqLiteDatabase();
                var dataSetting = sqLiteDatabase.Get_Settings();
                // Stored settings replace MySettingsList only when present; with nothing stored,
                // the current list stays until the API request updates it.
                if (dataSetting != null)
                    ListUtils.MySettingsList = dataSetting;

                List<Func<Task>> taskList = new List<Func<Task>>
                {
                    () => ApiRequest.GetSettings_Api(this),
                };

                PollyController.RunRetryPolicyFunction(taskList);

                // Ad videos are fetched only for logged-in users.
                if (UserDetails.IsLogin)
                {
                    List<Func<Task>> taskListUser = new List<Func<Task>>
                    {
                        () => ApiRequest.AdsVideosApi(this, "0"),
                    };

                    PollyController.RunRetryPolicyFunction(taskListUser);
                }
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        #endregion

        #region KeyEvent 

        /// <summary>
        /// The base handler runs first, but its result is discarded and false is returned for every
        /// key. For Back, pressing at t=0 and again at 1.5 s exits. A second press at 2.5 s comes
        /// after the reset, so it counts as a first press again.
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            try
            {
                base.OnKeyDown(keyCode, e);
                switch (keyCode)
                {
                    case Keycode.Back:
                        {
                            Console.WriteLine("RemoteKey : DPAD_BACK");
                            if (DoubleBackToExitPressedOnce == true)
                            {
                                // Removing the pending reset keeps it from running after Finish.
                                ExitHandler.RemoveCallbacks(ResetDoubleBackToExit);
                                DoubleBackToExitPressedOnce = false;

                                Finish();
                                base.OnBackPressed();
                                return false;
                            }

                            DoubleBackToExitPressedOnce = true;
                            Toast.MakeText(this, GetString(Resource.String.press_again_exit), ToastLength.Long)?.Show();
                            // The 2000 ms delay sets the length of the window in which a second
                            // Back press exits.
                            ExitHandler.PostDelayed(ResetDoubleBackToExit, 2000);
                        } break;
                }
                return false;
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
                // On an exception the key is handed to the base handler, and its result is
                // returned.
                return base.OnKeyDown(keyCode, e);
            }
        }

        // PostDelayed and RemoveCallbacks take this same method, so that the second Back removes
        // the pending reset.
        private void ResetDoubleBackToExit()
        {
            DoubleBackToExitPressedOnce = false;
        }

        public void ShowTitle(ViewStates viewStates)
        {
            try
            {
                // The view is looked up again on each call by the same id that InitComponent
                // stored in TitleFragment.
                View viewFragmentTitle = this.FindViewById(Resource.Id.Titlefragment);
                viewFragmentTitle.Visibility = viewStates;

            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        #endregion
    }
}
