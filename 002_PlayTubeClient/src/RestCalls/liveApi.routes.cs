/*
 * Wraps the live-streaming calls of the REST API: starting a broadcast, polling its comments,
 * uploading a thumbnail and stopping it. Each method follows the same pipeline. It checks
 * SessionHelper.BillingState.IsLicensed and the access token read from SessionInfo.Js, builds form
 * fields, posts them to InitializePlayTube.ApiEndpoints.EndpointLive over the shared client and
 * parses the reply with Newtonsoft.Json. Results come back as a (Code, Response) tuple: 200 with
 * the typed object, 400 with a Classes.Global.ErrorObject, or 404 with an exception message.
 * Callers must branch on Code before casting Response.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Diagnostics;
using InAppBilling.AppCore;
using Network;

namespace PlayTubeClient.RestCalls;

public static partial class RequestsAsync
{
    public static partial class Live
    {
        /// <summary>
        /// Starts a broadcast named streamName. The field type "broadcast" selects the action on
        /// the shared live endpoint, and the reply is read as Classes.Live.CreateLiveObject.
        /// </summary>
        public static async Task<(int Code, object Response)> CreateLiveAsync(string streamName)
        {
            try
            {
                // Check the session state.
                if (!SessionHelper.BillingState.IsLicensed)
                {
                    // Thrown rather than returned, so the catch below logs it and turns it into a
                    // 404 carrying this message.
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Text_CallNotAuthorized));
                }

                // Check if the access token is available.
                if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                {
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Text_AccessTokenNotAvailable));
                }

                // Define parameters.
                var postData = new List<KeyValuePair<string, string>>
                {
                    new("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    new ("user_id", InitializePlayTube.UserId),
                    new ("access_token", Current.AccessToken),
                    new ("type", "broadcast"),
                    new ("stream_name", streamName),
                };

                var formContent = new FormUrlEncodedContent(postData);
                // The post is wrapped in HttpClientProvider.RetryAsync with an argument of 4; the
                // thumbnail and stop calls instead post once directly. The HTTP status of the
                // response is never examined, so only the JSON body decides the outcome.
                var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.EndpointLive, formContent), 4);
                
                var responseData = await response.Content.ReadAsStringAsync();

                // Status is compared as the string "200". If the body is empty, deserialization
                // yields null and the ?. sends it to the error path. Malformed JSON throws and
                // ends in the 404 branch.
                var createLiveObject = Newtonsoft.Json.JsonConvert.DeserializeObject<Classes.Live.CreateLiveObject>(responseData);
                if (createLiveObject?.Status == "200")
                {
                    // Check the session state.
                    if (!SessionHelper.BillingState.IsLicensed)
                    {
                        // A success reply still becomes a failure when the license state reads
                        // false at this point. The exception reaches the catch, and the caller
                        // gets 404 with this message instead of the parsed object.
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Text_Exception_Internet));
                    }

                    //Return 200 (Ok - Json) 
                    return (200, createLiveObject);
                }
                
                //Return Data Error
                var myError = Newtonsoft.Json.JsonConvert.DeserializeObject<Classes.Global.ErrorObject>(responseData);
                // The same body is parsed a second time as the error shape. The null-forgiving
                // operator only silences the compiler, so Response can still be null in this
                // branch.
                return (400, myError!);
            }
            catch (Exception e)
            {
                SessionHelper.LogException(e);
                // Response is a plain string here rather than an object model, so casting it to a
                // Classes type fails.
                return (404, e.Message);
            }
        }

        /// <summary>
        /// Polls comments for a post. page, limit and offset are forwarded as strings without any
        /// parsing or range check, so their format is up to the caller.
        /// </summary>
        public static async Task<(int Code, object Response)> CheckCommentsLiveAsync(string postId, string page, string limit, string offset, string resourceId = "", string sid = "", string fileList = "")
        {
            try
            {
                // Check the session state.
                if (!SessionHelper.BillingState.IsLicensed)
                {
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Text_CallNotAuthorized));
                }

                // Check if the access token is available.
                if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                {
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Text_AccessTokenNotAvailable));
                }

                // Define parameters.
                var postData = new List<KeyValuePair<string, string>>
                {
                    new("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    new ("user_id", InitializePlayTube.UserId),
                    new ("access_token", Current.AccessToken),
                    new ("type", "check_comments"),
                    new ("id", postId),
                    new ("page", page),
                    new ("limit", limit),
                    new ("offset", offset),
                };

                // The three optional fields are sent only when page is exactly "live"
                // (case-sensitive) and the field is non-empty. For example, page "live" with
                // resourceId "" and sid "abc" adds only sid, while any other page value sends none
                // of them even when they are given.
                if (page == "live")
                {
                    if (!string.IsNullOrEmpty(resourceId))
                    {
                        postData.Add(new KeyValuePair<string, string>("resource_id", resourceId));
                    }

                    if (!string.IsNullOrEmpty(sid))
                    {
                        postData.Add(new KeyValuePair<string, string>("sid", sid));
                    }

                    if (!string.IsNullOrEmpty(fileList))
                    {
                        postData.Add(new KeyValuePair<string, string>("file_list", fileList));
                    }
                }
                
                var formContent = new FormUrlEncodedContent(postData);
                var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.EndpointLive, formContent), 4);
                
                var responseData = await response.Content.ReadAsStringAsync();

                // Success is parsed as Classes.Live.CheckLiveCommentsObject; the error and
                // exception paths behave as in CreateLiveAsync.
                var checkLiveCommentsObject = Newtonsoft.Json.JsonConvert.DeserializeObject<Classes.Live.CheckLiveCommentsObject>(responseData);
                if (checkLiveCommentsObject?.Status == "200")
                {
                    // Check the session state.
                    if (!SessionHelper.BillingState.IsLicensed)
                    {
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Text_Exception_Internet));
                    }

                    //Return 200 (Ok - Json) 
                    return (200, checkLiveCommentsObject);
                }
                
                //Return Data Error
                var myError = Newtonsoft.Json.JsonConvert.DeserializeObject<Classes.Global.ErrorObject>(responseData);
                return (400, myError!);
            }
            catch (Exception e)
            {
                // Logging happens before the message is returned, so every failure, including the
                // license and token checks, leaves a log entry.
                SessionHelper.LogException(e);
                return (404, e.Message);
            }
        }
        
        /// <summary>
        /// Uploads an image file as a multipart thumbnail for postId. The reply is parsed as the
        /// same CreateLiveObject used when creating a broadcast.
        /// </summary>
        public static async Task<(int Code, object Response)> CreateLiveThumbnail(string postId, string pathImage)
        {
            try
            {
                // Check the session state.
                if (!SessionHelper.BillingState.IsLicensed)
                {
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Text_CallNotAuthorized));
                }

                // Check if the access token is available.
                if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                {
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Text_AccessTokenNotAvailable));
                }

                // Define parameters.
                using var postData = new MultipartFormDataContentManager
                {
                    { InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js), "access_token" },
                    { InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js), "server_key" },
                    { InitializePlayTube.UserId, "user_id" },
                    { "upload_thumbnail", "type" },
                    { postId, "post_id" },
                };
                // Each initializer entry above is value first, then field name. The file is opened
                // here, so a missing or unreadable pathImage throws before any request is sent and
                // ends as a 404. Only the file-name part of the path is sent as the upload's
                // filename.
                postData.Add(new StreamContent(File.OpenRead(pathImage)), "thumbnail", Path.GetFileName(pathImage));
                 
                // Posted once, without RetryAsync. ConfigureAwait(false) lets the continuation
                // resume off the caller's synchronization context, and nothing after it touches UI
                // state. The using declaration disposes postData only when the method exits, after
                // the reply has been read.
                var response = await HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.EndpointLive, postData).ConfigureAwait(false);
                var responseData = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                
                var createLiveObject = Newtonsoft.Json.JsonConvert.DeserializeObject<Classes.Live.CreateLiveObject>(responseData);
                // Same string comparison as in CreateLiveAsync; a null or non-"200" status falls
                // through to the error parse.
                if (createLiveObject?.Status == "200")
                {
                    // Check the session state.
                    if (!SessionHelper.BillingState.IsLicensed)
                    {
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Text_Exception_Internet));
                    }

                    //Return 200 (Ok - Json) 
                    return (200, createLiveObject);
                }
                
                //Return Data Error
                var myError = Newtonsoft.Json.JsonConvert.DeserializeObject<Classes.Global.ErrorObject>(responseData);
                return (400, myError!);
            }
            catch (Exception e)
            {
                SessionHelper.LogException(e);
                return (404, e.Message);
            }
        }

        /// <summary>
        /// Ends a live post by sending type "stop" for postId. The reply is parsed as
        /// CreateLiveObject and handled like the other calls.
        /// </summary>
        public static async Task<(int Code, object Response)> DeleteLiveAsync(string postId)
        {
            try
            {
                // Check the session state.
                if (!SessionHelper.BillingState.IsLicensed)
                {
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Text_CallNotAuthorized));
                }

                // Check if the access token is available.
                if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                {
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Text_AccessTokenNotAvailable));
                }

                // Define parameters.
                var postData = new List<KeyValuePair<string, string>>
                {
                    new("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    new ("user_id", InitializePlayTube.UserId),
                    new ("access_token", Current.AccessToken),
                    new ("post_id", postId),
                    new ("type", "stop"),
                };

                var formContent = new FormUrlEncodedContent(postData);
                // A single attempt with no retry wrapper, so a transient network failure surfaces
                // directly as a 404 result.
                var response = await HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.EndpointLive, formContent).ConfigureAwait(false);
                
                var responseData = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                var createLiveObject = Newtonsoft.Json.JsonConvert.DeserializeObject<Classes.Live.CreateLiveObject>(responseData);
                // The post-success license check below applies here too, so a successful stop can
                // still be reported to the caller as 404.
                if (createLiveObject?.Status == "200")
                {
                    // Check the session state.
                    if (!SessionHelper.BillingState.IsLicensed)
                    {
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(AppResources.Text_Exception_Internet));
                    }

                    //Return 200 (Ok - Json) 
                    return (200, createLiveObject);
                }
                
                //Return Data Error
                var myError = Newtonsoft.Json.JsonConvert.DeserializeObject<Classes.Global.ErrorObject>(responseData);
                // The error reply is returned with Code 400 whatever the HTTP status was, since
                // only the body was inspected.
                return (400, myError!);
            }
            catch (Exception e)
            {
                SessionHelper.LogException(e);
                return (404, e.Message);
            }
        }
    }
}
