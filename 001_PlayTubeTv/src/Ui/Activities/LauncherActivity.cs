/*
 * Launcher entry for the TV home screen. It shows Main_View, then on a background task sends the
 * user, by stored status, to the tabbed main screen or the first-run screen and finishes itself
 * with a fade.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.Ui.Activities.Auth;
using PlayTubeTv.Ui.Activities.Tab;

namespace PlayTubeTv.Ui.Activities
{
    [Activity(Icon = "@drawable/logo_banner", Theme = "@style/MyTheme", MainLauncher = true, ScreenOrientation = ScreenOrientation.Landscape, Logo = "@drawable/logo_banner")]
    [IntentFilter(new[] { Intent.ActionMain }, Categories = new[] { "android.intent.category.LEANBACK_LAUNCHER" })]
    public class LauncherActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);

                SetContentView(Resource.Layout.Main_View);


                // Routing runs on a thread-pool task, so OnCreate returns and the layout is drawn
                // before the next activity starts.
                Task task = new Task(FirstRunExecute); task.Start();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        private void FirstRunExecute()
        {
            try
            {
                switch (UserDetails.Status)
                {
                    // Only an Active status marks the user as logged in. Pending reaches the same
                    // screen without setting IsLogin, and any other value, null included, goes to
                    // FirstActivity.
                    case "Active":
                        UserDetails.IsLogin = true;
                        StartActivity(new Intent(this, typeof(TabbedMainActivity)));
                        break;
                    case "Pending":
                        StartActivity(new Intent(this, typeof(TabbedMainActivity)));
                        break;
                    default:
                        StartActivity(new Intent(this, typeof(FirstActivity)));
                        break;
                }

                OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
                Finish();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }
    }
}
