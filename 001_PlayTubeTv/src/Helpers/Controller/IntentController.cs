using System;
using Android.App;
using Android.Content;
using PlayTubeTv.Helpers.Utils;
using Uri = Android.Net.Uri;

namespace PlayTubeTv.Helpers.Controller
{
    /// <summary>Opens web addresses outside the app from the given activity.</summary>
    public class IntentController
    {
        private readonly Activity ActivityContext;

        public IntentController(Activity context)
        {
            ActivityContext = context;
        }

        /// <summary>Opens an address the app shows, such as a video ad's site, in the device's browser.</summary>
        public void OpenBrowserFromApp(string url)
        {
            try
            {
                ActivityContext.StartActivity(new Intent(Intent.ActionView, Uri.Parse(url)));
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        /// <summary>Opens a page of the site, such as its contact page, in the device's browser.</summary>
        public void OpenBrowserFromPhone(string url)
        {
            try
            {
                ActivityContext.StartActivity(new Intent(Intent.ActionView, Uri.Parse(url)));
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }
    }
}
