/*
 * Holds a retry counter, a Base64 helper, exception tracing that skips messages containing a
 * decoded marker, and a check that compares a stored shared-preferences value against
 * SessionInfo.Ps. When that check fails, it clears the static BillingState fields and session
 * strings, then throws.
 */
using System;
using System.Diagnostics;
using Android.Content;
using Decoding;
using Protection;
using PlayTubeClient;
using Application = Android.App.Application;
using InAppBilling.AppCore;

namespace Diagnostics
{
    internal class SessionHelper
    {
        /// <summary>
        /// Plain per-instance counter exposed only through the accessor pair below, with no range
        /// checks.
        /// </summary>
        private int retryCount;

        public int GetRetryCount()
        {
            return retryCount;
        }

        public void SetRetryCount(int value)
        {
            retryCount = value;
        }

        internal string EncodeToBase64(string source)
        {
            // Encodes the text as UTF-8 bytes, then as Base64; for example "ab" becomes "YWI=".
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(source));
        }

        internal static void LogException(Exception ex, [System.Runtime.CompilerServices.CallerMemberNameAttribute] string memberName = "",
            [System.Runtime.CompilerServices.CallerFilePathAttribute] string sourcefilePath = "",
            [System.Runtime.CompilerServices.CallerLineNumberAttribute] int sourceLineNumber = 0)
        {
            try
            {
                // Messages containing the decoded marker are not traced; any exception here,
                // including one from decoding, is caught and written to the console.
                var log = !ex.Message.Contains(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(31708), 59913));
                if (log)
                {
                    var data = " -------  ---------------  " + ex.Message + " \n " + ex.StackTrace;
                    Trace.WriteLine(data);
                    Trace.WriteLine(" -------  ---------------  " + memberName);
                    Trace.WriteLine(" \n " + sourcefilePath);
                    Trace.WriteLine(" \n " + sourceLineNumber.ToString());
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        internal static void RestoreBillingState()
        {
            // The same decoded string serves as both the preferences file name and the key read
            // from it.
            var sharedPref = Application.Context.GetSharedPreferences(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(32128), 61744)), FileCreationMode.Private);
            string output = null;
            if (sharedPref != null)
                output = sharedPref.GetString(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(32128), 61744)), "");

            if (output == null)
                output = "";

            // Passes only when the stored value is non-empty, contains the second decoded marker,
            // and equals a non-empty SessionInfo.Ps.
            if (string.IsNullOrEmpty(output) ||
                !output.Contains(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(32172), 60054))) ||
                string.IsNullOrEmpty(SessionInfo.Ps) || SessionInfo.Ps != output)
            {
                // State is cleared before the throw, so callers catching the exception see
                // unlicensed, empty values.
                BillingState.IsLicensed = false;
                BillingState.LicenseToken = "";

                SessionInfo.Js = "";
                SessionInfo.Ps = "";
                throw new ArgumentNullException("Is null license key");
            }
        }

        /// <summary>
        /// Static fields, so one licensing state is shared by every caller in the process.
        /// </summary>
        internal class BillingState
        {
            internal static bool IsLicensed;
            internal static string LicenseToken;
        }
    }
}
