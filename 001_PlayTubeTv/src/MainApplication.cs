using System;
using Android.App;
using Android.Runtime;
using PlayTubeClient;
using PlayTubeTv.Helpers.Controller;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.SQLite;

namespace PlayTubeTv
{
    /// <summary>
    /// The app's process: at start it loads the saved login (LauncherActivity routes by it) and
    /// starts the client library with the app's licence data and package name. A failure on the
    /// main thread, the client's licence refusal among them, is reported and the app goes on.
    /// </summary>
    [Application]
    public class MainApplication : Application
    {
        private static MainApplication Instance;

        public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public static MainApplication GetInstance()
        {
            return Instance;
        }

        public override void OnCreate()
        {
            try
            {
                base.OnCreate();
                Instance = this;
                AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironmentOnUnhandledExceptionRaiser;

                var login = new SqLiteDatabase().Get_data_Login_Credentials();
                if (login != null)
                {
                    Current.AccessToken = login.AccessToken;
                    InitializePlayTube.UserId = login.UserId;
                }

                InitializePlayTube.Initialize(AppSettings.LicenceData, PackageName, true);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        /// <summary>
        /// The deferred start-up work, run by the main screen on a worker thread: the categories of
        /// the cached site settings (the main screen puts the settings themselves in ListUtils),
        /// so the screens have them before the site answers.
        /// </summary>
        public void SecondRunExecute()
        {
            try
            {
                var settings = new SqLiteDatabase().Get_Settings();
                if (settings == null)
                    return;

                CategoriesController.SetListCategories(settings);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        private void AndroidEnvironmentOnUnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs e)
        {
            Methods.DisplayReportResultTrack(e.Exception);
            e.Handled = true;
        }
    }
}
