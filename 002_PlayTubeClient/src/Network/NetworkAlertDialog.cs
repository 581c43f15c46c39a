/*
 * Shows a non-cancelable network warning dialog. The first call in the process asks the user to
 * turn mobile data on. Every later call says the Internet is unreachable, and tapping OK ends the
 * app.
 */
using Android.App;
using Android.Content;
using Android.OS;
using System;

namespace Network
{
    class NetworkAlertDialog
    {
        /// <summary>
        /// Set on the first call and never cleared here, so the mobile-data message appears only
        /// once per process.
        /// </summary>
        static bool alertShown;
        internal static void ShowNetworkAlert(Context context)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(context);
            if (!alertShown)
            {
                builder.SetTitle("Mobile data is turned off");
                builder.SetMessage("Turn data on");
                builder.SetCancelable(false);
                alertShown = true;
            }
            else
            {
                builder.SetTitle("Network alert");
                builder.SetMessage("The Internet is not reachable");
                builder.SetCancelable(false);
                // On the first call this field is still null, so that dialog's OK button gets no
                // handler. From this point on, OK terminates the process.
                okClickHandler = OnOkClicked;
            }
            builder.SetPositiveButton("OK", okClickHandler);
            builder.Show();
        }
        static EventHandler<DialogClickEventArgs> okClickHandler;
        private static void OnOkClicked(object sender, DialogClickEventArgs e)
        {
            var dialog = (AlertDialog)sender;
            dialog.Hide();
            // Ends the app's own process instead of returning to the current activity.
            Process.KillProcess(Process.MyPid());
        }
    }
}
