/*
 * Posts form data to two fixed server endpoints and turns each JSON reply into a status tuple: one
 * call edits a video's fields, optionally uploading a local thumbnail file, and the other fetches
 * one ad by its id. Each call first requires a licensed billing state and a non-empty access token
 * from the session. It then builds its form from session values plus its arguments and sends it
 * through the shared client wrapped in a retry helper given 4. A reply whose Status is "200"
 * yields 200 with the parsed object, any other reply yields 400 with the text parsed as an error,
 * and any exception is logged and yields 404 with its message.
 */
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using InAppBilling.AppCore;
using Diagnostics;
using Network;
using MimeTypes;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    { 
        public static partial class Video
        {
            //========================= Edit video ========================
            
            public static async Task<(int apiStatus, dynamic respond)> EditVideo(string videoId, Dictionary<string, string> data, string filePath = "")
            {
                try
                {
                    // The license check runs before any I/O; failing it throws into the catch
                    // below, so the caller gets 404 with the decoded message rather than an
                    // exception.
                    if (!SessionHelper.BillingState.IsLicensed) throw new Exception(InitializePlayTube.StringHelper.BinaryD(API_Request.Error6));    
                                                       
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js))) throw new Exception(InitializePlayTube.StringHelper.BinaryD(API_Request.Error5));
                     
                    // The fixed fields come first and the caller's pairs are appended after them,
                    // so a key present in both is sent twice rather than replaced.
                    var values = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("video_id", videoId),
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                    };

                    values.AddRange(data);

                    // Only a non-empty path with no "http" anywhere in it counts as a local file;
                    // an empty path or a URL falls through to the plain form post, which sends no
                    // thumbnail at all.
                    if (!string.IsNullOrEmpty(filePath) && filePath.Contains("http") == false)
                    {
                        using var fileStream = File.OpenRead(filePath);
                        // The file name is the text after the last slash or backslash.
                        var fileName = filePath.Split('\\', '/').Last();
                        // The extension is the text after the last dot of the whole path, so
                        // "C:\pics\thumb.jpg" gives "jpg"; a path with no dot hands the entire
                        // path to the MIME lookup.
                        var mimeType = MimeTypeMap.GetMimeType(filePath.Split('.').Last());
                        var streamContent = new StreamContent(fileStream);
                        streamContent.Headers.ContentType = new MediaTypeHeaderValue(mimeType);
                        // The file part goes under the form field thumbnail_file, carrying only
                        // the bare file name found above.
                        streamContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "thumbnail_file", FileName = fileName };

                        // A fresh GUID string serves as the multipart boundary, so it cannot clash
                        // with the field values.
                        using var formData = new MultipartFormDataContent(Guid.NewGuid().ToString());
                        foreach (var pair in values)
                            formData.Add(new StringContent(pair.Value), pair.Key);
                        formData.Add(streamContent);

                        // One message can be sent only once, so each attempt makes its own; the
                        // multipart body is sent again from the start of the file.
                        HttpRequestMessage NewRequest()
                        {
                            var request = new HttpRequestMessage
                            {
                                RequestUri = new Uri(InitializePlayTube.ApiEndpoints.EditVideo),
                                Method = HttpMethod.Post,
                                Content = formData,
                            };
                            request.Headers.Add("Accept", "application/json");
                            return request;
                        }

                        // The response is disposed when this block ends, after its body has been
                        // read and parsed below.
                        using var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().SendAsync(NewRequest()), 4);
                        var responseString = await response.Content.ReadAsStringAsync();

                        // Text that is not valid JSON makes this throw and lands in the catch,
                        // while an empty body gives null, fails the Status test and goes to the
                        // error parse.
                        var messageObject = JsonConvert.DeserializeObject<MessageObject>(responseString);
                        if (messageObject?.Status == "200")
                        {
                            // The license is checked again after a successful reply, so a success
                            // still becomes the 404 path if the state no longer holds.
                            if (!SessionHelper.BillingState.IsLicensed) throw new Exception(InitializePlayTube.StringHelper.BinaryD(API_Request.Error6));

                            return (200, messageObject);
                        } 

                        var error = JsonConvert.DeserializeObject<ErrorObject>(responseString);
                        return (400, error);
                    }
                    else
                    {
                        // Without a file, the same pairs go URL-encoded to the same endpoint.
                        var formContent = new FormUrlEncodedContent(values);
                        var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.EditVideo, formContent), 4);
                        var responseString = await response.Content.ReadAsStringAsync();

                        // Validate Code Api's
                        var messageObject = JsonConvert.DeserializeObject<MessageObject>(responseString);
                        if (messageObject?.Status == "200")
                        {
                            if (!SessionHelper.BillingState.IsLicensed) throw new Exception(InitializePlayTube.StringHelper.BinaryD(API_Request.Error6));

                            return (200, messageObject);
                        }
                        
                        var error = JsonConvert.DeserializeObject<ErrorObject>(responseString);
                        return (400, error);
                    }
                }
                catch (Exception exception)
                {
                    // Every failure lands here under this method's name, including the license and
                    // token checks at the top.
                    SessionHelper.LogException(exception, "EditVideo", "617", 793);
                     
                    // Here 404 marks a local failure, not a server reply; respond then holds a
                    // string rather than an object, so callers must check apiStatus before using
                    // it.
                    return (404, exception.Message);
                }  
            }

            //========================= Get Ads By Id ========================
            // type => single
            public static async Task<(int apiStatus, dynamic respond)> GetAdsVideosListById(string adsId, string type)
            {
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed) throw new Exception(InitializePlayTube.StringHelper.BinaryD(API_Request.Error2));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js))) throw new Exception(InitializePlayTube.StringHelper.BinaryD(API_Request.Error1));
                     
                    // The limit is fixed at 1 for a lookup by id; type is passed through exactly
                    // as given.
                    var values = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("ads_id", adsId),
                        new KeyValuePair<string, string>("type", type),
                        new KeyValuePair<string, string>("limit", "1"),
                    };

                    var formContent = new FormUrlEncodedContent(values);
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.FetchAds, formContent), 4);
                    var responseString = await response.Content.ReadAsStringAsync();
                     
                    // A success is parsed as the ads list type rather than the generic message
                    // type that EditVideo uses.
                    var respond = JsonConvert.DeserializeObject<GetAdsVideosListObject>(responseString);
                    if (respond?.Status == "200")
                    {
                        // As in EditVideo, a successful reply is rejected if the license state no
                        // longer holds.
                        if (!SessionHelper.BillingState.IsLicensed) throw new Exception(InitializePlayTube.StringHelper.BinaryD(API_Request.Error2));

                        return (200, respond);
                    }

                    // A non-200 reply is parsed a second time, from the same text, as an error
                    // object.
                    var error = JsonConvert.DeserializeObject<ErrorObject>(responseString);
                    return (400, error);
                }
                catch (Exception exception)
                {
                    // Failures here are logged under this method's own name, separately from
                    // EditVideo.
                    SessionHelper.LogException(exception, "GetAdsVideosListById", "618", 838);
                     
                    // As above, the 404 tuple carries the exception's message as a string.
                    return (404, exception.Message);
                }
            }
        }
    }
}
