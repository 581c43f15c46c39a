namespace PlayTubeClient.RestCalls
{
    // The messages and field names the calls use, each under the name its callers give it.

    public static class GlobalClass
    {
        /// <summary>The last search result that came back as a 200, as JSON.</summary>
        public static string JsonSettings;

        public const string ApplicationVersion = "1.0";
        public const string NoInternetConnection = "No internet connection";
        public const string PleaseAddAtLeastOneServerSite = "Please add at least one server site";
    }

    public static class AppResources
    {
        public const string Text_CallNotAuthorized = "This call is not authorized: the client library is not licensed";
        public const string Text_AccessTokenNotAvailable = "The access token is not available";
        public const string Text_Exception_Internet = "The connection to the site failed";
        public const string Text_Connection_Exception = "The connection to the site is not available";
        public const string Text_CheckInternt = "Please check your internet connection";
        public const string Label_Something_went_wrong_Please_try_again_later = "Something went wrong, please try again later";
        public const string Error_Trying_Check_Response = "The site address is missing";

        /// <summary>The form field that carries the server key.</summary>
        public const string API_Static_KEY = "server_key";
    }

    public static class ApiStatus
    {
        /// <summary>
        /// Same text as ApiRequestHandler.KSuccess; the two are separate constants, so changing one
        /// leaves the other alone.
        /// </summary>
        public const string TextOk = "200";
        public const string TextError = "Error";
    }

    public static class API_Request
    {
        /// <summary>
        /// Error1 and Error5 share one text, as do Error2 and Error6, so the message alone cannot
        /// tell them apart.
        /// </summary>
        public const string Error1 = "The site address is missing";
        public const string Error2 = "The client library is not licensed";
        public const string Error5 = "The site address is missing";
        public const string Error6 = "The client library is not licensed";
    }

    public static class Exc
    {
        public const string ThePlaytubeSystemNotInitilizedCorrectly = "The client library was not initialized correctly";
        public const string AccessTokenCannotBeNullOrEmpty = "The access token cannot be null or empty";
    }

    public static class Software
    {
        public const string Exception_Message5 = "The client library is not licensed";
        public const string Exception_Message6 = "The site address is missing";
    }

    public static class Constant
    {
        /// <summary>The tag the payment calls put before their messages and log entries.</summary>
        public const string TextClass = "PlayTubeClient";
    }

    public static class ApiRequestHandler
    {
        /// <summary>The api_status of a successful reply.</summary>
        public const string KSuccess = "200";
    }

    public static class ApiStatusCodes
    {
        /// <summary>
        /// The playlist calls return 200, 400 and 404 as literals rather than these constants.
        /// </summary>
        public const int API_STATUS_200_OK = 200;
        public const int API_STATUS_400_Bad_Request = 400;
        public const int API_STATUS_404_Not_Found = 404;
    }
}

namespace PlayTubeClient.Classes.Videos
{
    public static class ApiErrorResponses
    {
        public const string DisabledParameterVideoAds = "Video ads are not available: the client library is not licensed";
    }
}
