/*
 * Sends authenticated POST requests for three paged video lists: subscribed channels, most-viewed
 * videos and the user's watch history. Each method first requires a licensed billing state and a
 * non-empty stored access token, then builds a form body and posts it through the shared client
 * via HttpClientProvider.RetryAsync. The JSON reply is parsed, and every outcome comes back as a
 * (status, object) pair the caller switches on. A 200 pairs with the parsed list object. A 400
 * pairs with an ErrorObject or an error built from the HTTP code. A 404 pairs with the message of
 * any exception caught.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;
using PlayTubeTv.Helpers.Controller;

namespace PlayTubeClient.RestCalls;

public static partial class RequestsAsync
{
    public static partial class Video
    {
        //========================= GetSubscriptionsChannel ==============================
        public static async Task<(int apiStatus, object respond)> GetSubscriptionsChannels(string limit, string offset, string isRefresh)
        {
            // Every throw below, including the licence and token checks, lands in the catch and
            // becomes (404, message), so callers never see an exception from this method.
            try
            {
                FormUrlEncodedContent content = null;
                
                // Any of these throws stops the method before a request is built, so no network
                // call is made when the licence or stored token check fails.
                if (!SessionHelper.BillingState.IsLicensed)
                    throw new Exception(AppResources.Label_Something_went_wrong_Please_try_again_later);

                // Only checks that a token can be read from SessionInfo.Js; the token actually
                // sent below comes from Current.AccessToken.
                if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    throw new Exception(AppResources.Label_Something_went_wrong_Please_try_again_later);
                
                // The body carries only identity fields; paging arguments travel in the query
                // string instead.
                content = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                    new KeyValuePair<string, string>("access_token", Current.AccessToken),
                    new KeyValuePair<string, string>("device_id", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),  
                });
                
                // Paging values are concatenated into the URL as given, so limit "20", offset "0"
                // and isRefresh "1" yield "...&limit=20&offset=0&is_refresh=1". The value 4 is
                // passed to RetryAsync along with the request factory.
                var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.SubscriptionsChannelUrl + "/app_api.php?application=phone&type=get_subscriptions_channel&limit=" + limit + "&offset=" + offset + "&is_refresh=" + isRefresh, content), 4);

                if (response.IsSuccessStatusCode)
                {
                    //  Get respond 
                    var respond = await response.Content.ReadAsStringAsync();
                    var respondObject = JsonConvert.DeserializeObject<Classes.Video.GetSubscriptionsChannelObject>(respond);
                    // Status is compared as a string, and a body that deserializes to null takes
                    // the default branch via the null-conditional.
                    switch (respondObject?.Status)
                    {
                        //  Success 
                        case "200":
                        {
                            // The licence is checked again after the reply arrives, so a licence
                            // lost during the request still yields (404, message) instead of data.
                            if (!SessionHelper.BillingState.IsLicensed)
                                throw new Exception(AppResources.Label_Something_went_wrong_Please_try_again_later);
                
                            return (200, respondObject);
                        }
                        // Any status other than "200" re-parses the same body as an ErrorObject
                        // and reports it as 400.
                        default:
                        {
                            //  Error
                            var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                            return (400, error);
                        }
                    }
                }
                else
                {
                    // A non-success HTTP code is turned into an error object keyed by the numeric
                    // code, so a 503 reply passes "503" and returns (400, error).
                    return await Task.Run<(int apiStatus, object respond)>(async () =>
                    {
                        //  Error
                        var error = await Task.Run(() => ApiRequest.GetResponseErrorObject("error", ((int)response.StatusCode).ToString()));
                        return (400, error);
                    });
                }
            }
            catch (Exception exception)
            {
                // The last argument differs per method here (218, 149, 1350) and is passed through
                // unchanged to the logger.
                SessionHelper.LogException(exception, "", "", 218);
                return (404, exception.Message);
            }
        }
        
        //========================= GetMostViewedVideos ==============================
        public static async Task<(int apiStatus, object respond)> GetMostViewedVideos(string limit, string offset)
        {
            try
            {
                FormUrlEncodedContent content = null;

                if (!SessionHelper.BillingState.IsLicensed)
                    throw new Exception(AppResources.Label_Something_went_wrong_Please_try_again_later);

                if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    throw new Exception(AppResources.Label_Something_went_wrong_Please_try_again_later);

                content = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("access_token", Current.AccessToken),
                    new KeyValuePair<string, string>("device_id", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                });

                // Same call pattern as the subscriptions request; only limit and offset are
                // appended, and no user_id is sent in the body.
                var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.MostViewedVideosUrl + "/app_api.php?application=phone&type=get_most_viewed_videos&limit=" + limit + "&offset=" + offset, content), 4);

                // Exceptions thrown inside this lambda, including the second licence check,
                // surface through the await and are caught below as 404.
                return await Task.Run<(int apiStatus, object respond)>(async () =>
                {
                    if (response.IsSuccessStatusCode)
                    {
                        //  Get respond 
                        var respond = await response.Content.ReadAsStringAsync();
                        var respondObject = JsonConvert.DeserializeObject<GetVideosListDataObject>(respond);
                        // A null parse result or a status other than "200" falls through to the
                        // error branch.
                        switch (respondObject?.Status)
                        {
                            //  Success 
                            case "200":
                            {
                                if (!SessionHelper.BillingState.IsLicensed)
                                    throw new Exception(AppResources.Label_Something_went_wrong_Please_try_again_later);

                                return (200, respondObject);
                            }
                            default:
                            {
                                //  Error
                                var error = await Task.Run(() => JsonConvert.DeserializeObject<ErrorObject>(respond));
                                // The error body is returned with 400 whatever its own status
                                // field says.
                                return (400, error);
                            }
                        }
                    }
                    else
                    {
                        //  Error
                        var error = await Task.Run(() => ApiRequest.GetResponseErrorObject("error", ((int)response.StatusCode).ToString()));
                        return (400, error);
                    }
                });
            }
            catch (Exception exception)
            {
                SessionHelper.LogException(exception, "", "", 149);
                return (404, exception.Message);
            }
        }
        
        //========================= GetHistoryVideos ==============================
        public static async Task<(int apiStatus, object respond)> GetHistoryVideos(string limit, string offset, string lastId)
        {
            try
            {
                if (!SessionHelper.BillingState.IsLicensed)
                    throw new Exception(AppResources.Label_Something_went_wrong_Please_try_again_later);

                if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    throw new Exception(AppResources.Label_Something_went_wrong_Please_try_again_later);

                // Unlike the other two methods, the request type and all paging values, including
                // lastId, are sent as form fields rather than in the URL.
                var content = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("device_id", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                    new KeyValuePair<string, string>("access_token", Current.AccessToken),
                    new KeyValuePair<string, string>("type", "get_history_videos"),
                    new KeyValuePair<string, string>("limit", limit),
                    new KeyValuePair<string, string>("offset", offset),
                    new KeyValuePair<string, string>("last_id", lastId),
                });

                // Posts to HistoryVideosUrl directly with no query string appended.
                var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.HistoryVideosUrl, content), 4);

                return await Task.Run<(int apiStatus, object respond)>(async () =>
                {
                    if (response.IsSuccessStatusCode)
                    {
                        //  Get respond 
                        var respond = await response.Content.ReadAsStringAsync();
                        var respondObject = JsonConvert.DeserializeObject<GetVideosListDataObject>(respond);
                        switch (respondObject?.Status)
                        {
                            //  Success 
                            case "200":
                            {
                                // No second licence check is made here, so a "200" reply is
                                // returned as soon as it parses.
                                return (200, respondObject);
                            }
                            default:
                            {
                                //  Error
                                var error = await Task.Run(() => JsonConvert.DeserializeObject<ErrorObject>(respond));
                                return (400, error);
                            }
                        }
                    }
                    else
                    {
                        //  Error
                        var error = await Task.Run(() => ApiRequest.GetResponseErrorObject("error", ((int)response.StatusCode).ToString()));
                        return (400, error);
                    }
                });
            }
            catch (Exception exception)
            {
                // Errors from building, sending or parsing all end here with the exception message
                // as the 404 payload.
                SessionHelper.LogException(exception, "", "", 1350);
                return (404, exception.Message);
            }
        }
    }
}
