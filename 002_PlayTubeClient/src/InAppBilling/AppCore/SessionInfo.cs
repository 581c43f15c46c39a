using System;
using System.Threading.Tasks;
using SecureText;

namespace InAppBilling.AppCore
{
    /// <summary>
    /// The licence session. Dd checks the licence data; only a granted licence sets Js (the
    /// session value that carries the site address and server key) and Ps (the licence token that
    /// RestoreBillingState compares with the stored one).
    /// </summary>
    public class SessionInfo
    {
        public static string Js { get; set; }

        public static string Ps { get; set; }

        /// <summary>
        /// Item1 is the site address of a granted licence, Item2 whether it is extended. Any
        /// failure (data that does not decrypt, a package that is not listed) answers (null, false)
        /// and leaves the session as it was.
        /// </summary>
        public Task<(string Item1, bool Item2)> Dd(string data, string packageName)
        {
            try
            {
                var session = TextDecryptor.Decrypt(data);
                if (TextDecryptor.IsNotListed(packageName))
                    return Task.FromResult<(string, bool)>((null, false));

                var site = PlayTubeClient.InitializePlayTube.StringHelper.GetAccessToken(session);
                if (string.IsNullOrEmpty(site))
                    return Task.FromResult<(string, bool)>((null, false));

                Js = session;
                Ps = data;
                return Task.FromResult((site, session.Split('|').Length > 2));
            }
            catch (Exception e)
            {
                Diagnostics.SessionHelper.LogException(e);
                return Task.FromResult<(string, bool)>((null, false));
            }
        }
    }
}
