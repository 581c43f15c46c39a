/*
 * Builds the side navigation menu for a remote-driven TV layout as a fragment that is both the
 * focus listener and the key listener for each section row. OnViewCreated runs Initialize, which
 * finds the views, chains D-pad focus from Home down to Logout, and starts collapsed with Help and
 * Logout hidden. OpenNav and CloseNav switch between the expanded state, with labels visible, and
 * the collapsed state, with icons only. LastSelectedMenu holds the shared state: Enter or
 * DpadCenter on a row stores it and reports it through the listener, CloseNav highlights it, and
 * OpenNav returns focus to it. The nested OpenNavFromKey is attached to content views so D-pad
 * Left and Right there open or close this menu through a callback.
 */
using System;
using Android.Animation;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.Ui.Activities.Tab;
using Exception = System.Exception;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace PlayTubeTv.Widget
{
    /// <summary>
    /// Section rows are told apart only by comparing the view's Id with each layout's Id, so the
    /// layout must give every row a distinct id.
    /// </summary>
    public class NavigationTabManager : Fragment, View.IOnKeyListener, View.IOnFocusChangeListener
    {
        #region Variables

        /// <summary>
        /// Each section has a row layout, an icon and a label, and all are assigned in Initialize.
        /// Help and Logout have no icon, so null is passed wherever an icon argument is expected
        /// for them.
        /// </summary>
        private LinearLayout Tab, SearchLayout, HomeLayout, TrendingLayout, MoviesLayout,
            SubscriptionsLayout, LibraryLayout, HelpLayout, LogoutLayout;

        private TextView BtnSearch, BtnHome, BtnTrending, BtnMovies, BtnSubscriptions, BtnLibrary, BtnHelp, BtnLogout;
        private ImageView SearchIcon, HomeIcon, TrendingIcon, MoviesIcon, SubscriptionsIcon, LibraryIcon;
        /// <summary>
        /// Set from outside through SetNavigationListener. OnStateChanged is called without a null
        /// check on the DpadRight path, so a listener must be set before the menu receives keys.
        /// </summary>
        private INavigationListener NavigationListener;

        private readonly Color UnSelectColor = Color.White;
        /// <summary>
        /// Parsed once when the fragment is built, outside any try block, so AppSettings.MainColor
        /// must be a string that Color.ParseColor accepts.
        /// </summary>
        private readonly Color SelectColor = Color.ParseColor(AppSettings.MainColor);
        /// <summary>
        /// Section names here must match the case labels in OpenNav and SelectItem exactly. For an
        /// unknown name, OpenNav moves no focus and SelectItem leaves every label white.
        /// </summary>
        private string LastSelectedMenu = "Home";

        #endregion

        /// <summary>The item index a section's content hands to OpenNavFromKey: 0 opens the menu.</summary>
        public enum NavigationTag { Trending }

        public enum Direction { Left }

        #region overrideMethod

        /// <summary>
        /// Inflates the menu without attaching it, because the fragment machinery adds the returned
        /// view to the container itself.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                base.OnCreateView(inflater, container, savedInstanceState);
                return inflater.Inflate(Resource.Layout.Layout_NavigationMenu, container, false);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
                // If inflation throws, the fragment ends up with no view and the failure is only
                // reported.
                return null;
            }
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            try
            {
                base.OnViewCreated(view, savedInstanceState);
                // All view lookups and wiring happen here, because the views exist only after
                // OnCreateView has returned them.
                Initialize(view);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        #endregion

        #region Events

        //Add Events
        private void Initialize(View view)
        {
            try
            {
	            // FindViewById returns null for an id missing from the layout. The first member
	            // access on that null then throws, and the catch below reports it, so every later
	            // step of setup is skipped.
	            Tab = view.FindViewById<LinearLayout>(Resource.Id.tabLayout);
	            HomeLayout = view.FindViewById<LinearLayout>(Resource.Id.Home_layout);
	            HomeIcon = view.FindViewById<ImageView>(Resource.Id.iv_homeIcon);
	            BtnHome = view.FindViewById<TextView>(Resource.Id.tv_Home);

	            SearchLayout = view.FindViewById<LinearLayout>(Resource.Id.SearchLayout);
	            SearchIcon = view.FindViewById<ImageView>(Resource.Id.Iv_SearchIcon);
	            BtnSearch = view.FindViewById<TextView>(Resource.Id.tv_Search);

	            TrendingLayout = view.FindViewById<LinearLayout>(Resource.Id.Trending_layout);
	            TrendingIcon = view.FindViewById<ImageView>(Resource.Id.iv_trendingIcon);
	            BtnTrending = view.FindViewById<TextView>(Resource.Id.tv_Trending);

	            MoviesLayout = view.FindViewById<LinearLayout>(Resource.Id.Movies_layout);
	            MoviesIcon = view.FindViewById<ImageView>(Resource.Id.iv_moviesIcon);
	            BtnMovies = view.FindViewById<TextView>(Resource.Id.tv_Movies);

	            SubscriptionsLayout = view.FindViewById<LinearLayout>(Resource.Id.Subscriptions_layout);
	            SubscriptionsIcon = view.FindViewById<ImageView>(Resource.Id.iv_subscriptionsIcon);
	            BtnSubscriptions = view.FindViewById<TextView>(Resource.Id.tv_Subscriptions);

	            LibraryLayout = view.FindViewById<LinearLayout>(Resource.Id.Library_layout);
	            LibraryIcon = view.FindViewById<ImageView>(Resource.Id.iv_libraryIcon);
	            BtnLibrary = view.FindViewById<TextView>(Resource.Id.tv_Library);

	            HelpLayout = view.FindViewById<LinearLayout>(Resource.Id.Help_layout);
	            BtnHelp = view.FindViewById<TextView>(Resource.Id.tv_Help);

	            LogoutLayout = view.FindViewById<LinearLayout>(Resource.Id.Logout_layout);
	            BtnLogout = view.FindViewById<TextView>(Resource.Id.tv_Logout);

                // The fragment itself is registered on every row, so OnFocusChange and OnKey have
                // to work out the section from v.Id.
                HomeLayout.OnFocusChangeListener = this;
                HomeLayout.SetOnKeyListener(this);

                SearchLayout.OnFocusChangeListener = this;
                SearchLayout.SetOnKeyListener(this);

                TrendingLayout.OnFocusChangeListener = this;
                TrendingLayout.SetOnKeyListener(this);

                MoviesLayout.OnFocusChangeListener = this;
                MoviesLayout.SetOnKeyListener(this);

                SubscriptionsLayout.OnFocusChangeListener = this;
                SubscriptionsLayout.SetOnKeyListener(this);

                LibraryLayout.OnFocusChangeListener = this;
                LibraryLayout.SetOnKeyListener(this);

                HelpLayout.OnFocusChangeListener = this;
                HelpLayout.SetOnKeyListener(this);

                LogoutLayout.OnFocusChangeListener = this;
                LogoutLayout.SetOnKeyListener(this);
                 
                //set next focus
                 HomeLayout.NextFocusDownId = SearchLayout.Id;
                 // The chain is explicit in both directions. Home sets no NextFocusUpId and Logout
                 // sets no NextFocusDownId, so at those ends the framework's default focus search
                 // decides where focus goes.
                 SearchLayout.NextFocusDownId = TrendingLayout.Id;
                 TrendingLayout.NextFocusDownId = MoviesLayout.Id;
                 MoviesLayout.NextFocusDownId = SubscriptionsLayout.Id;
                 SubscriptionsLayout.NextFocusDownId = LibraryLayout.Id;
                 LibraryLayout.NextFocusDownId = HelpLayout.Id;
                 HelpLayout.NextFocusDownId = LogoutLayout.Id;
                 LogoutLayout.NextFocusUpId = HelpLayout.Id;
                 HelpLayout.NextFocusUpId = LibraryLayout.Id;
                 LibraryLayout.NextFocusUpId = SubscriptionsLayout.Id;
                 SubscriptionsLayout.NextFocusUpId = MoviesLayout.Id;
                 MoviesLayout.NextFocusUpId = TrendingLayout.Id;
                 TrendingLayout.NextFocusUpId = SearchLayout.Id;
                 SearchLayout.NextFocusUpId = HomeLayout.Id;

				// request focus
				HomeLayout.RequestFocus();
                //Not in list
                HelpLayout.Visibility = ViewStates.Gone;
                // The menu starts collapsed, so Help and Logout are removed from layout and
                // disabled until EnableNavMenuViews(Visible) brings them back when the menu opens.
                LogoutLayout.Visibility = ViewStates.Gone;

                HelpLayout.Enabled = false;
                LogoutLayout.Enabled = false;
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        #endregion

        #region Interface

        /// <summary>
        /// Sends a focus change to EventOnFocusChange with the section's name. A view whose Id
        /// matches no row is ignored.
        /// </summary>
        public void OnFocusChange(View v, bool hasFocus)
        {
            try
            {

                if (v.Id == HomeLayout.Id)
                {
                    EventOnFocusChange(hasFocus, HomeLayout, HomeIcon, BtnHome, "Home");
                }
                else if (v.Id == SearchLayout.Id)
                {
                    EventOnFocusChange(hasFocus, SearchLayout, SearchIcon, BtnSearch, "Search");
                }
                else if (v.Id == TrendingLayout.Id)
                {
                    EventOnFocusChange(hasFocus, TrendingLayout, TrendingIcon, BtnTrending, "Trending");
                }
                else if (v.Id == MoviesLayout.Id)
                {
                    EventOnFocusChange(hasFocus, MoviesLayout, MoviesIcon, BtnMovies, "Movies");
                }
                else if (v.Id == SubscriptionsLayout.Id)
                {
                    EventOnFocusChange(hasFocus, SubscriptionsLayout, SubscriptionsIcon, BtnSubscriptions, "Subscriptions");
                }
                else if (v.Id == LibraryLayout.Id)
                {
                    EventOnFocusChange(hasFocus, LibraryLayout, LibraryIcon, BtnLibrary, "Library");
                }
                else if (v.Id == HelpLayout.Id)
                {
                    // Help and Logout have no icon view, so null is passed in place of an icon.
                    EventOnFocusChange(hasFocus, HelpLayout, null, BtnHelp, "Help");
                }
                else if (v.Id == LogoutLayout.Id)
                {
                    EventOnFocusChange(hasFocus, LogoutLayout, null, BtnLogout, "Logout");
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Sends key events for a row to EventOnKeyPress along with the row's section name.
        /// </summary>
        public bool OnKey(View v, Keycode keyCode, KeyEvent e)
        {
            try
            {
                if (v.Id == HomeLayout.Id)
                {
                    EventOnKeyPress(e.Action, keyCode, HomeLayout, "Home");
                }
                else if (v.Id == SearchLayout.Id)
                {
                    EventOnKeyPress(e.Action, keyCode, SearchLayout, "Search");
                }
                else if (v.Id == TrendingLayout.Id)
                {
                    EventOnKeyPress(e.Action, keyCode, TrendingLayout, "Trending");
                }
                else if (v.Id == MoviesLayout.Id)
                {
                    EventOnKeyPress(e.Action, keyCode, MoviesLayout, "Movies");
                }
                else if (v.Id == SubscriptionsLayout.Id)
                {
                    EventOnKeyPress(e.Action, keyCode, SubscriptionsLayout, "Subscriptions");
                }
                else if (v.Id == LibraryLayout.Id)
                {
                    EventOnKeyPress(e.Action, keyCode, LibraryLayout, "Library");
                }
                else if (v.Id == HelpLayout.Id)
                {
                    EventOnKeyPress(e.Action, keyCode, HelpLayout, "Help");
                }
                else if (v.Id == LogoutLayout.Id)
                {
                    EventOnKeyPress(e.Action, keyCode, LogoutLayout, "Logout");
                }

                // The result of EventOnKeyPress is ignored and false is always returned, so the
                // framework still applies its default key handling. DpadDown, for example, still
                // moves focus through the NextFocusDownId chain.
                return false;
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
                return false;
            }
        }

        #endregion

        #region  key press or on focus

        //Event Press Button
        private bool EventOnKeyPress(KeyEventActions action, Keycode keyCode, LinearLayout layout, string typeName)
        {
            try
            {
                // Only the Down half of a key press is handled, so each physical press triggers an
                // action at most once here.
                if (action == KeyEventActions.Down)
                {
                    Console.WriteLine("EventOnKeyPress : action = " + action.ToString() + " keyCode = " + keyCode.ToString() + " typeName : " + typeName);
                    switch (keyCode)
                    {
                        // Up makes the current row focusable again in case SetMenuNameFocusView
                        // turned focus off for it. The focus move itself is left to the default
                        // handling, because OnKey returns false.
                        case Keycode.DpadUp:
                            if (layout.Focusable == false)
                                layout.Focusable = true;
                            return true;
                        // Pressing Right leaves the menu. It collapses the menu and then tells the
                        // listener the menu is closed, passing the section that is still selected.
                        case Keycode.DpadRight:
                            CloseNav();
                            NavigationListener.OnStateChanged(false, LastSelectedMenu);
                            return true;
                        case Keycode.DpadCenter:
                        case Keycode.Enter:
                            // The name is stored before CloseNav runs, because CloseNav highlights
                            // LastSelectedMenu. For example, Enter on the Movies row sets
                            // "Movies", asks the listener to switch to Movies, and then CloseNav
                            // colours BtnMovies with SelectColor.
                            LastSelectedMenu = typeName;
                            NavigationListener?.SwitchFragment(LastSelectedMenu);
                            CloseNav();
                            return true;
                        case Keycode.DpadDown:
                            break;
                        case Keycode.DpadLeft:
                            break;
                    }
                }
                return false;
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
                return false;
            }
        }

        //Event Focus 
        private void EventOnFocusChange(bool hasFocus, LinearLayout layout, ImageView iconView, TextView textView, string typeName)
        {
            try
            {
                // While the menu is collapsed, focus changes are dropped. Open means the Home
                // label is visible, as defined by NavigationOpen.
                if (!NavigationOpen)
                    return;

                Console.WriteLine("EventOnFocusChange " + typeName);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        #endregion

        #region  FocusChanged animation

        /// <summary>
        /// Replaces any earlier listener. Only one listener receives SwitchFragment and
        /// OnStateChanged at a time.
        /// </summary>
        public void SetNavigationListener(INavigationListener listener)
        {
            NavigationListener = listener;
        }

        /// <summary>
        /// Shrinks a view back from 110% to normal size on both axes at once.
        /// </summary>
        private void FocusOut(View v)
        {
            try
            {
                // The property names "scaleX" and "scaleY" are resolved by ObjectAnimator to the
                // View's ScaleX and ScaleY setters.
                var scaleX = ObjectAnimator.OfFloat(v, "scaleX", 1.1f, 1f);
                var scaleY = ObjectAnimator.OfFloat(v, "scaleY", 1.1f, 1f);
                var animSetXY = new AnimatorSet();
                // With ties the Y animation to the X one so both scale together. The
                // null-conditional call skips pairing if Play returns null.
                animSetXY.Play(scaleX)?.With(scaleY);

                animSetXY.Start();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Enlarges a view from normal size to 110% on both axes together, the reverse of FocusOut.
        /// </summary>
        private void FocusIn(View v)
        {
            try
            {
                var scaleX = ObjectAnimator.OfFloat(v, "scaleX", 1f, 1.1f);
                var scaleY = ObjectAnimator.OfFloat(v, "scaleY", 1f, 1.1f);
                var animSetXY = new AnimatorSet();
                animSetXY.Play(scaleX)?.With(scaleY);

                animSetXY.Start();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        #endregion

        #region Menu

        /// <summary>
        /// The menu counts as open exactly when the Home label is visible, because
        /// EnableNavMenuViews shows and hides the labels as one group. This is private, yet
        /// OpenNavFromKey can read it because it is a nested class.
        /// </summary>
        private bool NavigationOpen => BtnHome.Visibility == ViewStates.Visible;

        /// <summary>
        /// Collapses the menu to icons only, then marks the last chosen section. It does not notify
        /// the listener itself; EventOnKeyPress does that on the DpadRight path.
        /// </summary>
        public void CloseNav()
        {
            try
            {
                Tab.SetBackgroundResource(Resource.Drawable.side_nav_bar);

                EnableNavMenuViews(ViewStates.Gone);

                // The width stays WrapContent in both states. The menu narrows here because the
                // labels were just set to Gone, and RequestLayout makes the new size take effect.
                var param = Tab.LayoutParameters;
                param.Width = ViewGroup.LayoutParams.WrapContent;
                param.Height = ViewGroup.LayoutParams.MatchParent;
                Tab.RequestLayout();
                // This colours the label of the stored section even though the labels are hidden
                // now, so the colour is already set on the label when it next becomes visible.
                SelectItem(LastSelectedMenu);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Expands the menu, tells the listener it is open, and puts focus back on the row of the
        /// last chosen section.
        /// </summary>
        public void OpenNav()
        {
            try
            {
                Tab.SetBackgroundResource(Resource.Drawable.side_nav_opened);
                EnableNavMenuViews(ViewStates.Visible);

                var param = Tab.LayoutParameters;
                param.Width = ViewGroup.LayoutParams.WrapContent;
                param.Height = ViewGroup.LayoutParams.MatchParent;
                Tab.RequestLayout();
                // The listener is told before focus moves, and it gets the section the menu will
                // focus.
                NavigationListener?.OnStateChanged(true, LastSelectedMenu);

                // For example, after Enter on Library earlier, this branch focuses LibraryLayout
                // and makes it focusable. Any name not listed here leaves focus where it was.
                switch (LastSelectedMenu)
                {
                    case "Home":
                        HomeLayout.RequestFocus();
                        SetMenuNameFocusView(HomeLayout, HomeIcon, BtnHome, true);
                        break;
                    case "Trending":
                        TrendingLayout.RequestFocus();
                        SetMenuNameFocusView(TrendingLayout, TrendingIcon, BtnTrending, true);
                        break;
                    case "Movies":
                        MoviesLayout.RequestFocus();
                        SetMenuNameFocusView(MoviesLayout, MoviesIcon, BtnMovies, true);
                        break;
                    case "Subscriptions":
                        SubscriptionsLayout.RequestFocus();
                        SetMenuNameFocusView(SubscriptionsLayout, SubscriptionsIcon, BtnSubscriptions, true);
                        break;
                    case "Library":
                        LibraryLayout.RequestFocus();
                        SetMenuNameFocusView(LibraryLayout, LibraryIcon, BtnLibrary, true);
                        break;
                    case "Search":
                        SearchLayout.RequestFocus();
                        SetMenuNameFocusView(SearchLayout, SearchIcon, BtnSearch, true);
                        break;
                    case "Help":
                        HelpLayout.RequestFocus();
                        SetMenuNameFocusView(HelpLayout, null, BtnHelp, true);
                        break;
                    case "Logout":
                        LogoutLayout.RequestFocus();
                        SetMenuNameFocusView(LogoutLayout, null, BtnLogout, true);
                        break;
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Gone collapses the menu. Any other value takes the else branch, where the labels always
        /// become Visible but Help and Logout receive the value passed in. Passing Invisible would
        /// therefore show every label while keeping those two rows invisible but enabled.
        /// </summary>
        private void EnableNavMenuViews(ViewStates visibility)
        {
            try
            {
                // Hiding the labels alone does not hide the Help and Logout rows, because they
                // have no icon to stay behind. They are removed and disabled so they cannot take
                // focus while collapsed.
                if (visibility == ViewStates.Gone)
                {
                    BtnSearch.Visibility = visibility;
                    BtnHome.Visibility = visibility;
                    BtnTrending.Visibility = visibility;
                    BtnMovies.Visibility = visibility;
                    BtnSubscriptions.Visibility = visibility;
                    BtnLibrary.Visibility = visibility;
                    BtnHelp.Visibility = visibility;
                    BtnLogout.Visibility = visibility;

                    HelpLayout.Visibility = visibility;
                    LogoutLayout.Visibility = visibility;

                    HelpLayout.Enabled = false;
                    LogoutLayout.Enabled = false;
                }
                else
                {
                    // The labels are set to Visible one by one through the shared helper,
                    // regardless of the value passed to the method.
                    VisibilityView(BtnSearch);
                    VisibilityView(BtnHome);
                    VisibilityView(BtnTrending);
                    VisibilityView(BtnMovies);
                    VisibilityView(BtnSubscriptions);
                    VisibilityView(BtnLibrary);
                    VisibilityView(BtnHelp);
                    VisibilityView(BtnLogout);

                    HelpLayout.Visibility = visibility;
                    LogoutLayout.Visibility = visibility;
                    HelpLayout.Enabled = true;
                    LogoutLayout.Enabled = true;
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        private static void VisibilityView(View view)
        {
            view.Visibility = ViewStates.Visible;
        }
        /// <summary>
        /// Resets every label to UnSelectColor and tints the six icons the same way, so after
        /// opening no row keeps a colour from an earlier SelectItem. The imageView and view
        /// arguments do not change that result.
        /// </summary>
        private void SetMenuNameFocusView(LinearLayout layout, ImageView imageView, TextView view, bool inFocus)
        {
            try
            {
                BtnHome.SetTextColor(UnSelectColor);
                BtnSearch.SetTextColor(UnSelectColor);
                BtnTrending.SetTextColor(UnSelectColor);
                BtnMovies.SetTextColor(UnSelectColor);
                BtnSubscriptions.SetTextColor(UnSelectColor);
                BtnLibrary.SetTextColor(UnSelectColor);
                BtnHelp.SetTextColor(UnSelectColor);
                BtnLogout.SetTextColor(UnSelectColor);
                
                HomeIcon.SetColorFilter(UnSelectColor);
                SearchIcon.SetColorFilter(UnSelectColor);
                TrendingIcon.SetColorFilter(UnSelectColor);
                MoviesIcon.SetColorFilter(UnSelectColor);
                SubscriptionsIcon.SetColorFilter(UnSelectColor);
                LibraryIcon.SetColorFilter(UnSelectColor);

                // With inFocus set to true, as OpenNav passes, the row stays focusable after its
                // RequestFocus call. With false it would stop taking focus until DpadUp restores
                // it.
                layout.Focusable = inFocus;
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }
        /// <summary>
        /// Clears all eight labels to UnSelectColor first, so at most one label carries SelectColor
        /// afterwards.
        /// </summary>
        private void SelectItem(string sectionName)
        {
            try
            {
                //Cleaner
                BtnHome.SetTextColor(UnSelectColor);
                BtnSearch.SetTextColor(UnSelectColor);
                BtnTrending.SetTextColor(UnSelectColor);
                BtnMovies.SetTextColor(UnSelectColor);
                BtnSubscriptions.SetTextColor(UnSelectColor);
                BtnLibrary.SetTextColor(UnSelectColor);
                BtnHelp.SetTextColor(UnSelectColor);
                BtnLogout.SetTextColor(UnSelectColor);

                // A name that matches no case leaves every label in UnSelectColor.
                switch (sectionName)
                {
                    case "Home":
                        BtnHome.SetTextColor(SelectColor);
                        break;
                    case "Search":
                        BtnSearch.SetTextColor(SelectColor);
                        break;
                    case "Trending":
                        BtnTrending.SetTextColor(SelectColor);
                        break;
                    case "Movies":
                        BtnMovies.SetTextColor(SelectColor);
                        break;
                    case "Subscriptions":
                        BtnSubscriptions.SetTextColor(SelectColor);
                        break;
                    case "Library":
                        BtnLibrary.SetTextColor(SelectColor);
                        break;
                    case "Help":
                        BtnHelp.SetTextColor(SelectColor);
                        break;
                    case "Logout":
                        BtnLogout.SetTextColor(SelectColor);
                        break;
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }
        #endregion

        #region Interface

        /// <summary>
        /// A key listener for views outside the menu. D-pad Left on the first item opens the menu,
        /// and D-pad Right closes it when it is open. It reaches the menu through the static
        /// TabbedMainActivity.Instance, so that instance and its NavMenuFragment must be set before
        /// any key arrives.
        /// </summary>
        public class OpenNavFromKey : Java.Lang.Object, View.IOnKeyListener
        {
            #region Variables

            /// <summary>
            /// Receives the open or close request via NavMenuToggle. The null-conditional calls
            /// mean a null callback just skips the toggle.
            /// </summary>
            private readonly INavigationMenuCallback NavigationMenuCallback;
            private readonly int IndexOfItem;

            #endregion
            /// <summary>
            /// IndexOfItem is the position of the owning item within its content. Only 0 allows
            /// Left to open the menu.
            /// </summary>
            public OpenNavFromKey(INavigationMenuCallback callback, int indexOfItem)
            {
                NavigationMenuCallback = callback;
                IndexOfItem = indexOfItem;
            }
            public bool OnKey(View v, Keycode keyCode, KeyEvent e)
            {
                try
                {
                    // Left is handled on key Down and Right on key Up, so opening reacts to the
                    // press itself while closing waits for release.
                    if (e.Action == KeyEventActions.Down)
                    {
                        if (keyCode == Keycode.DpadLeft)
                        {
                            // Left on an item at any other index only moves focus within the
                            // content, by default handling. The open check also keeps a repeated
                            // Left from toggling a menu that is already open.
                            if (IndexOfItem == 0 && !TabbedMainActivity.Instance.NavMenuFragment.NavigationOpen)
                                NavigationMenuCallback?.NavMenuToggle(true);

                            // On every Left press, whether or not the menu opened, the
                            // Subscriptions or Library screen gets RestoreSelection when it is the
                            // current one.
                            if (TabbedMainActivity.Instance.CurrentSelectedFragment == "Subscriptions")
                            {
	                            TabbedMainActivity.Instance.SubscriptionsFragment.RestoreSelection();
                            }
                            else if (TabbedMainActivity.Instance.CurrentSelectedFragment == "Library")
                            {
	                            TabbedMainActivity.Instance.LibraryFragment.RestoreSelection();
                            }
                        }
                    }
                    else if (e.Action == KeyEventActions.Up)
                    {
                        // Closing happens only when the menu is open, so Right inside the content
                        // does not send a close request while the menu is already collapsed.
                        if (keyCode == Keycode.DpadRight)
                        {
                            if (TabbedMainActivity.Instance.NavMenuFragment.NavigationOpen) NavigationMenuCallback?.NavMenuToggle(false);

                            if (TabbedMainActivity.Instance.CurrentSelectedFragment == "Subscriptions")
                            {
	                            TabbedMainActivity.Instance.SubscriptionsFragment.RestoreSelection();
                            }
                            else if (TabbedMainActivity.Instance.CurrentSelectedFragment == "Library")
                            {
	                            TabbedMainActivity.Instance.LibraryFragment.RestoreSelection();
                            }
                        }
                    }
                    // Always returns false, so the key still reaches default handling and focus
                    // moves as usual after any toggle.
                    return false;
                }
                catch (Exception exception)
                {
                    Methods.DisplayReportResultTrack(exception);
                    return false;
                }
            }
        }

        #endregion
    }
}
