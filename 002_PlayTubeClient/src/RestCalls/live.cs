/*
 * Sends two authenticated live-stream requests, one uploading a thumbnail file for an id and one
 * deleting by id, and turns each reply into a (code, respond) pair. Both methods follow the same
 * path. They check the billing license and a stored access token, build form fields from the
 * session's user key, user id and access token plus the id, post through the shared client's retry
 * helper, and read the body as JSON. A matching Status gives 200 with the typed reply, and any
 * other parsed body gives 400 with an ErrorObject. Any exception, including a failed check, is
 * logged and gives 404 with its message.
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
using PlayTubeClient.Classes.Live;
using Protection;
using MimeTypes;

namespace PlayTubeClient.RestCalls;

public static partial class RequestsAsync
{
    public static partial class Live
    {
        /// <summary>
        /// Returns 200 with a CreateLiveThumbObject, 400 with an ErrorObject, or 404 with an
        /// exception message string, so callers must check the code before casting respond. The 404
        /// is not the server's HTTP status; it is set for any thrown exception.
        /// </summary>
        public static async Task<(int code, object respond)> CreateLiveThumb(string id, string filePath)
        {
            try
            {
                // Both checks throw rather than return, so a failure lands in the catch block
                // below, is logged, and reaches the caller as code 404 with the exception text.
                if (!SessionHelper.BillingState.IsLicensed)
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(2092261853 ^ 1124454855 ^ 1068516496), 61147)));

                // This only checks that the token read from SessionInfo.Js is non-empty; the form
                // itself sends Current.AccessToken.
                if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-451824789 ^ 913277243 ^ -746666234), 63603)));

                // Each field becomes its own text part of the multipart body, in this order, ahead
                // of the file part.
                var postVariables = new List<KeyValuePair<string, string>>();

                postVariables.Add(new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1420441136 << 1 ^ 1454073346), 58485), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)));
                postVariables.Add(new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1970297154 ^ 1970318584), 59823), InitializePlayTube.UserId));
                postVariables.Add(new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(971191114 ^ 2072930117 ^ 1114481091), 61750), Current.AccessToken));
                // This field carries a fixed value read from resources rather than any user or
                // session data.
                postVariables.Add(new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(805827010 ^ 805766160), 61639), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(964652659 ^ 964664237), 61465)));
                postVariables.Add(new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-(-220717487)) ^ 220664917), 57875), id));

                // The file name is the text after the last slash or backslash.
                var fileName = filePath.Split('\\', '/').Last();
                // The extension is the text after the last dot, so "C:\\shots\\cover.jpg" gives
                // fileName "cover.jpg" and passes "jpg" to MimeTypeMap; a path with no dot passes
                // the whole path instead.
                var mimeType = MimeTypeMap.GetMimeType(filePath.Split('.').Last());

                // The stream stays open until the method ends, so it is still readable when the
                // request is sent below; a missing file throws here and the method returns 404.
                using var stream = File.OpenRead(filePath);
                var file = new StreamContent(stream);
                file.Headers.ContentType = new MediaTypeHeaderValue(mimeType); // for example: "image/png"
                file.Headers.ContentDisposition = new ContentDispositionHeaderValue(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(964652659 ^ 964663423), 61787))
                {
                    Name = StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-960572848 ^ -960617358), 62614),
                    FileName = fileName
                };

                // A fresh GUID string is used as the multipart boundary, which makes it unlikely
                // to appear inside any field value.
                using var formData = new MultipartFormDataContent(Guid.NewGuid().ToString());

                foreach (var item in postVariables)
                    formData.Add(new StringContent(item.Value), item.Key);

                // The file is added last, so it follows all the text fields in the body.
                formData.Add(file);

                // One message can be sent only once, so each attempt makes its own.
                HttpRequestMessage NewMessage()
                {
                    // Every message targets the LiveCreateThumb endpoint and carries the same
                    // multipart body built above.
                    var message = new HttpRequestMessage
                    {
                        RequestUri = new Uri(InitializePlayTube.ApiEndpoints.LiveCreateThumb),
                        Method = HttpMethod.Post,
                        Content = formData,
                    };

                    // Adds one request header whose name and value are both read from resources,
                    // on every attempt.
                    message.Headers.Add(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-288431815 ^ -288483575), 61608), new[] { StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-1940977669 - -2024766297) ^ 83784988), 61240) });

                    return message;
                }

                // The retry helper gets a factory together with the count 4, so each attempt calls
                // NewMessage; the response is disposed when the method returns.
                using var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().SendAsync(NewMessage()), 4);
                var content = await response.Content.ReadAsStringAsync();

                var respond = JsonConvert.DeserializeObject<CreateLiveThumbObject>(content);
                // Success depends on the Status field, not on the HTTP status code. A body that
                // deserializes to null fails this test and falls through to the error branch.
                if (respond?.Status == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-(-807116469)) ^ 807102677), 58881))
                {
                    // The license is checked again after a successful reply, so a license that
                    // stops holding during the request still turns the result into 404.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(286034037 ^ 286031103), 61147)));

                    return (200, respond);
                }

                // The same body is parsed a second time, now as ErrorObject; a body that is not
                // JSON at all has already thrown above and ends in 404.
                var errorObject = JsonConvert.DeserializeObject<ErrorObject>(content);
                return (400, errorObject);
            }
            catch (Exception e)
            {
                // Logging happens before the return, so every failure path, including the license
                // and token checks, leaves a record.
                SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(852161229 ^ -1127322831 ^ -1912311914), 60445), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-178092512 ^ -178097996), 57869), 200);

                return (404, e.Message);
            }
        }

        /// <summary>
        /// Uses the same contract as CreateLiveThumb: 200 with a LiveDeleteObject, 400 with an
        /// ErrorObject, 404 with an exception message.
        /// </summary>
        public static async Task<(int code, object respond)> LiveDelete(string id)
        {
            try
            {
                if (!SessionHelper.BillingState.IsLicensed)
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-683703381 - -469331824) ^ -214414367), 57927)));

                if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                    throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-905943215 - -1918819443) ^ 1012905186), 60005)));

                // A URL-encoded form is enough here because no file is sent; the fields match the
                // upload's text fields, with the id last.
                var formContent = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-(-18341732) ^ 18294806), 61217), InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(883151930 ^ 883106736), 59993), InitializePlayTube.UserId),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-1643453230 - -1743251738 ^ 99760752), 63666), Current.AccessToken),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-905943215 - -1918819443) ^ 1012905062), 61807), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(483221931 ^ 483235333), 62172)),
                    new KeyValuePair<string, string>(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-968347514 << 3 ^ 843150222), 60152), id)
                });

                // Sent through the same retry helper as the upload, with the same count of 4.
                var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.LiveDelete, formContent), 4);
                var content = await response.Content.ReadAsStringAsync();

                var respond = JsonConvert.DeserializeObject<LiveDeleteObject>(content);
                // As in the upload, the parsed Status field decides success, not the HTTP status.
                if (respond?.Status == StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1167499217 ^ 1167484929), 61437))
                {
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(1456401868 ^ -742843989 ^ -2055779171), 57927)));

                    return (200, respond);
                }

                var errorObject = JsonConvert.DeserializeObject<ErrorObject>(content);
                return (400, errorObject);
            }
            catch (Exception e)
            {
                SessionHelper.LogException(e, StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(-1987547964 - 362177000) ^ 1945304326), 59073), StringDecoder.Decrypt(ResourceStringReader.GetResourceString(-860664439 ^ -860636555), 62557), 246);
                // Every caught exception maps to 404, whatever the HTTP outcome was.
                return (404, e.Message);
            }
        }
    }
}
