/*
 * Sends form-encoded POST requests that delete the user's watch history, optionally for one video,
 * or delete a video by id. Both methods refuse to run when the billing state is unlicensed or
 * GetAccessToken(Js) is empty. They then post user_id, access_token and city through the shared
 * client wrapped in RetryAsync. Each returns a tuple of a status code and a payload, and reports
 * any exception as (404, message).
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Diagnostics;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using static InAppBilling.AppCore.SessionInfo;
using static PlayTubeClient.InitializePlayTube.StringHelper;
using Android.App;
using PlayTubeTv;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Video
        {
            //########## Delete History Videos ########## 
            public static async Task<(int, object)> RemoveHistoryVideosAsync(string token)
            {
                // Guard failures and network or parsing errors all end in the catch block, so
                // callers learn of failure from the tuple rather than from an exception.
                try
                {
                    // The thrown message is localized resource text passed through BinaryD, and it
                    // becomes the object in the returned tuple.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(BinaryD(Application.Context.GetText(Resource.String.Lbl_New_Feature_Is_Under_Development)));

                    if (string.IsNullOrEmpty(GetAccessToken(Js)))
                        throw new Exception(BinaryD(Application.Context.GetText(Resource.String.Lbl_Invalid_CityCode)));

                    var formFields = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("city", GetUserKey(Js)),
                    };

                    // A null or empty token sends no video_id field, so only the three user fields
                    // are posted.
                    if (!string.IsNullOrEmpty(token))
                    {
                        formFields.Add(new KeyValuePair<string, string>("video_id", token));
                    }

                    var formContent = new FormUrlEncodedContent(formFields);

                    // RetryAsync may call the lambda more than once, and every call posts the same
                    // formContent instance.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.DeleteHistory, formContent), 4);
                    // The int in the result comes from ReadReply or LogAndReadReply, not from the
                    // HTTP status itself; both parse the body with ReadDeleteReply.
                    return await Task.Run(async () =>
                    {
                        // Only HTTP 200 goes to ReadReply. Every other status code goes
                        // to LogAndReadReply.
                        return (int)response.StatusCode switch
                        {
                            200 => ReadReply(await response.Content.ReadAsStringAsync(), ReadDeleteReply, 529),
                            _ => LogAndReadReply(await response.Content.ReadAsStringAsync(), ReadDeleteReply, "LoadVideoDataAsync")
                        };
                    });
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "DeleteHistoryVideosAsync", "RequestsAsync.cs", 544);
                    // Every failure maps to 404, whatever its cause, with the exception message as
                    // the payload.
                    return (404, e.Message);
                }
            }

            //########## Delete Videos ##########  
            public static async Task<(int, object)> RemoveVideoAsync(string videoId)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(BinaryD(Application.Context.GetText(Resource.String.Lbl_New_Feature_Is_Under_Development)));

                    if (string.IsNullOrEmpty(GetAccessToken(Js)))
                        throw new Exception(BinaryD(Application.Context.GetText(Resource.String.Lbl_Invalid_CityCode)));

                    // No video_id field is sent here; the id is appended to the endpoint instead,
                    // so DeleteVideoById + "42" targets video 42, and a null id appends nothing.
                    var formContent = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("city", GetUserKey(Js))
                    });

                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.DeleteVideoById + videoId, formContent), 4);
                    var json = await response.Content.ReadAsStringAsync();
                    // Success is judged by the Status string in the body, not the HTTP status.
                    // Malformed JSON throws and lands in the catch block.
                    var data = JsonConvert.DeserializeObject<MessageObject>(json);
                    if (data?.Status == "200")
                    {
                        // The license is checked again after the server has answered. If it fails
                        // now, the method returns 404 even though the body reported success.
                        if (!SessionHelper.BillingState.IsLicensed)
                            throw new Exception(BinaryD(Application.Context.GetText(Resource.String.Lbl_New_Feature_Is_Under_Development)));

                        return (200, data);
                    }

                    // The same body is parsed a second time as ErrorObject for any Status other
                    // than "200".
                    var error = JsonConvert.DeserializeObject<ErrorObject>(json);
                    return (400, error);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "DeleteVideosAsync", "RequestsAsync.cs", 1177);
                    return (404, e.Message);
                }
            }
        }
    }
}
