/*
 * Sets up the library's static state from licence data: Initialize hands the data and package name
 * to a new SessionInfo and, when the returned address is not null, creates the API string table
 * and turns the address into WebsiteUrl. Initialize is async void, so callers cannot await it, and
 * these fields fill in only after Dd finishes.
 */
using System;
using App.Resources;
using InAppBilling.AppCore;
using Decoding;
using Protection;
using Network;
using Diagnostics;

namespace PlayTubeClient
{
    public partial class InitializePlayTube
    {
        private static string websiteUrl;
        private static string userId;
        private static string serverKey;
        private static bool isExtended;
        internal static SessionInfo Billing;
        internal static StringTable Api;
        /// <summary>
        /// The pair from Dd: Item1 is the address given to ConfigureServerUrl, and Item2 becomes
        /// IsExtended.
        /// </summary>
        internal static (string Item1, bool Item2) initResult;

        public static string WebsiteUrl
        {
            get => websiteUrl;
            internal set => websiteUrl = value;
        }

        public static string UserId
        {
            get => userId;
            set => userId = value;
        }

        public static string ServerKey
        {
            get => serverKey;
            internal set => serverKey = value;
        }

        public static bool IsExtended
        {
            get => isExtended;
            internal set => isExtended = value;
        }

        public static async void Initialize(string data, string packageName, bool openSsl)
        {
            try
            {
                Billing = new SessionInfo();
                initResult = await Billing.Dd(data, packageName);

                if (initResult.Item1 != null)
                {
                    Api = new StringTable();

                    WebsiteUrl = HttpClientProvider.ConfigureServerUrl(initResult.Item1, openSsl);
                }
                else
                {
                    // Throwing here jumps to the catch below, so IsExtended is left unchanged.
                    throw new System.Exception(StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(482), 63272)));
                }
                IsExtended = initResult.Item2;
            }
            catch (System.Exception e)
            {
                SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(910), 61026), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(934), 59859), 36);
                // The original exception reaches only the log; the caller sees a new exception
                // with a fixed message.
                throw new System.Exception(StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1088), 58587)));
            }
        }
    }
}
