/*
 * Sends authenticated requests to the PlayTube API and turns each reply into a status code paired
 * with a parsed object. One method posts only the user's credentials as a URL-encoded form. Two
 * methods upload a local file as multipart form data alongside those credentials, and one of them
 * also sends a name, category and description. Each method checks the billing licence and a stored
 * access token before it builds the request, and sends it through HttpClientProvider.RetryAsync on
 * the shared client. Each maps a reply whose Status is "200" to 200, any other reply to 400, and
 * any thrown exception to 404.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Decoding;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using Protection;
using MimeTypes;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Global
        {
            //========================= API POST Request ========================= 

            //for post Request
            public static async Task<(int apiStatus, object respond)> Post_APIText_Request()
            {
                // Every failure inside this block, including the two guard throws below, ends in
                // the catch, so the caller gets a 404 tuple rather than an exception.
                try
                {
                    // The licence check comes first, so an unlicensed session fails before any
                    // session data is read or any network call is made.
                    if (!SessionHelper.BillingState.IsLicensed)
                    {
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(60216), 62804)));
                    }

                    // A null or empty token stops the call before the form is built. The value
                    // read here comes from SessionInfo.Js, while the form itself sends
                    // Current.AccessToken.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    {
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(43870), 59726)));
                    }

                    // These three fields identify the caller. Both upload methods build the same
                    // three fields and add their own fields to them.
                    List<KeyValuePair<string, string>> post = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js))
                    };

                    // The lambda passed to RetryAsync captures this one content object, so every
                    // attempt posts the same form.
                    var content = new FormUrlEncodedContent(post);

                    // RetryAsync starts the request and sends it again on a retryable status. The 4
                    // is passed as RetryAsync's second argument.
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.TextRequestUrl, content), 4);
                    // The body is read as text before anything is parsed, so the one string can be
                    // parsed first as a success and then as an error.
                    var respond = await response.Content.ReadAsStringAsync();

                    //Convert Data Response to JSON 
                    var data = JsonConvert.DeserializeObject<MessageObject>(respond);
                    // Status is compared as the string "200". A body that parses to null fails
                    // this test through ?. and falls through to the error parse, while a body that
                    // is not valid JSON throws and is caught below.
                    if (data?.Status == "200")
                    {
                        // true
                        return (200, data);
                    }

                    // Any reply that is not a success, including one with Status "400" or with no
                    // Status field, is returned as an ErrorObject under the code 400.
                    var error = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    return (400, error);
                }
                catch (Exception e)
                {
                    // The exception is logged along with two decoded strings and the number 524.
                    // The other two methods use 207 and 321 in the same position.
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(60478), 58999), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(60506), 57537), 524);
                    // 404 here marks a local failure rather than an HTTP status. The message is a
                    // decoded prefix followed by the exception text.
                    return (404, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(60656), 60281) + e.Message);
                }

            } 

            //========================= API PHP/Image Request ========================= 

            //for post Request
            public static async Task<(int apiStatus, object respond)> Post_APIPhpImage_Request(string filepath, string fieldName)
            {
                // The guards, the reply parsing and the 200, 400 and 404 codes work as in
                // Post_APIText_Request. What differs is that the body is multipart and carries the
                // file under fieldName.
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                    {
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(59538), 62980)));
                    }

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    {
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(59742), 57910)));
                    }

                    // Besides the three credential fields, this form carries one extra pair whose
                    // key and value both come from decoded strings.
                    List<KeyValuePair<string, string>> post = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(59842), 61134), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(59872), 59417)),
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js))
                    };

                    using FileStream fileStream = File.OpenRead(filepath);
                    // This keeps the text after the last slash or backslash. For "C:\img\a.png"
                    // or "/sdcard/a.png" the result is "a.png".
                    var fileName = filepath.Split('\\', '/').Last();
                    // Only the text after the last dot is passed to GetMimeType, so
                    // "/sdcard/a.png" gives "png". A path with no dot passes the whole path.
                    var mimeType = MimeTypeMap.GetMimeType(filepath.Split('.').Last());

                    // The file stream was opened with using, so it stays open until the method
                    // returns and covers every send attempt.
                    StreamContent streamContent = new StreamContent(fileStream);
                    streamContent.Headers.ContentType = new MediaTypeHeaderValue(mimeType);
                    // The form-data disposition gives the part its field name and file name, which
                    // lets the server treat it as a file upload rather than a plain field.
                    streamContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                    {
                        Name = fieldName,
                        FileName = fileName
                    };

                    using MultipartFormDataContent multipartFormDataContent = new MultipartFormDataContent(Guid.NewGuid().ToString());
                     
                    // Each pair becomes its own text part named by its key. The boundary is a
                    // fresh GUID string for each call.
                    foreach (var keyValuePair in post)
                        multipartFormDataContent.Add(new StringContent(keyValuePair.Value), keyValuePair.Key);

                    // The file part is added after the text fields, so it is the last part of the
                    // body.
                    multipartFormDataContent.Add(streamContent);

                    // One message can be sent only once, so each attempt makes its own.
                    HttpRequestMessage NewRequest()
                    {
                        var httpRequest = new HttpRequestMessage
                        {
                            RequestUri = new Uri(InitializePlayTube.ApiEndpoints.UpdateImageUrl),
                            Method = HttpMethod.Post,
                            Content = multipartFormDataContent
                        };
                        // The User-Agent header is set on each new message, so every attempt
                        // carries it.
                        httpRequest.Headers.Add("User-Agent", "C# console program");
                        return httpRequest;
                    }

                    // The response is disposed when the method exits, which happens after its body
                    // has been read.
                    using var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().SendAsync(NewRequest()), 4);
                    var result = await response.Content.ReadAsStringAsync();

                    //Convert Data Response to JSON 
                    var data = JsonConvert.DeserializeObject<MessageObject>(result);
                    // Success and error mapping match the first method: Status "200" returns 200
                    // with the MessageObject, and anything else is parsed as an ErrorObject.
                    if (data?.Status == "200")
                    {
                        // true
                        return (200, data);
                    }

                    var error = JsonConvert.DeserializeObject<ErrorObject>(result);
                    return (400, error);
                }
                catch (Exception e)
                {
                    // The exception is logged with the number 207, and the returned message is a
                    // decoded prefix plus the exception text.
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(59994), 59454), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(60046), 62516), 207);
                    return (404, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(60196), 58854) + e.Message);
                }

            }

            //========================= API PHP/Image Request ========================= 

            //for post Request
            public static async Task<(int apiStatus, object respond)> Post_APIPhpImage_ChannelRequest(string name, string category, string description, string filepath)
            {
                // Builds a channel image upload. It takes the same steps as
                // Post_APIPhpImage_Request, but uses a different URL, a fixed file field and three
                // extra text fields.
                try
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                    {
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(60676), 62227)));
                    }

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    {
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(60880), 61619)));
                    }

                    // The name, category and description values are sent as given. Their keys come
                    // from decoded strings.
                    List<KeyValuePair<string, string>> post = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("access_token", Current.AccessToken),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(60974), 57465), name),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(60998), 61666), category),
                        new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(61020), 59840), description),
                        new KeyValuePair<string, string>("server_key", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js))
                    };

                    using FileStream fileStream = File.OpenRead(filepath);
                    // This splits on either kind of slash, so "C:\img\a.png" and "/sdcard/a.png"
                    // both give "a.png".
                    var fileName = filepath.Split('\\', '/').Last();
                    var mimeType = MimeTypeMap.GetMimeType(filepath.Split('.').Last());

                    StreamContent streamContent = new StreamContent(fileStream);
                    streamContent.Headers.ContentType = new MediaTypeHeaderValue(mimeType);
                    // The file part is always named "file" here, while the other upload method
                    // takes the part name from its caller.
                    streamContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                    {
                        Name = "file",
                        FileName = fileName
                    };

                    using MultipartFormDataContent multipartFormDataContent = new MultipartFormDataContent(Guid.NewGuid().ToString());

                    foreach (var keyValuePair in post)
                        multipartFormDataContent.Add(new StringContent(keyValuePair.Value), keyValuePair.Key);

                    multipartFormDataContent.Add(streamContent);

                    // The message builder differs from the other upload method only in its
                    // endpoint, ChannelImageUrl.
                    HttpRequestMessage NewRequest()
                    {
                        var httpRequest = new HttpRequestMessage
                        {
                            RequestUri = new Uri(InitializePlayTube.ApiEndpoints.ChannelImageUrl),
                            Method = HttpMethod.Post,
                            Content = multipartFormDataContent
                        };
                        httpRequest.Headers.Add("User-Agent", "C# console program");
                        return httpRequest;
                    }

                    // The attempt count of 4 and the shared client are the same as in the other
                    // two methods.
                    using var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().SendAsync(NewRequest()), 4);
                    var result = await response.Content.ReadAsStringAsync();

                    //Convert Data Response to JSON 
                    var data = JsonConvert.DeserializeObject<MessageObject>(result);
                    if (data?.Status == "200")
                    {
                        // true
                        return (200, data);
                    }

                    // Any reply whose Status is not "200" is returned under 400 as an ErrorObject.
                    var error = JsonConvert.DeserializeObject<ErrorObject>(result);
                    return (400, error);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(61164), 60121), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(61202), 63102), 321);
                    // Unlike the other two methods, this one returns only the exception text, with
                    // no decoded prefix.
                    return (404, e.Message);
                }

            }

        } 
    }
}
