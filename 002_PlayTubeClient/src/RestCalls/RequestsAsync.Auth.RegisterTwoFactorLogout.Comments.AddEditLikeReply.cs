/*
 * Sends account and comment actions to the server as URL-encoded form posts and turns each reply
 * into a (status code, object) tuple instead of throwing. The Auth methods check the billing
 * license and a stored access token, post through the shared retrying HTTP client, and keep
 * session state: a successful RegisterAsync stores the user id and session id that
 * ValidateAuthenticationCode and Logout later send. The Comments methods check online status and
 * an access token, post through RestClient.MakeApiRequest, and deserialize the reply into a typed
 * result when its status matches ApiRequestHandler.KSuccess. Each method catches its own
 * exceptions and, except Logout, returns the exception message as the object part. Callers must
 * check the code and cast the object, since it may be a typed result, an error object or a plain
 * string.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PlayTubeClient.Classes.Auth;
using PlayTubeClient.Classes.Comments;
using PlayTubeClient.Classes.Global;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        #region Auth 

        public static partial class Auth 
        {
            /// <summary>
            /// Registers an account and returns 200 with a LoginObject, 400 with a parsed error
            /// body, or 404 with an exception message; omitted arguments are posted as empty form
            /// fields rather than left out.
            /// </summary>
            public static async Task<(int respond, object respondObject)> RegisterAsync(string username = "", string email = "", string password = "")
            {
                try
                {
                    // Both guards throw into the catch below, so a missing license or token ends
                    // as (404, message) and no request is sent.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("Offline_message"));

                    // The guard checks GetAccessToken, but the form sends GetUserKey as
                    // access_token; both read from SessionInfo.Js.
                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("Offline_message"));

                    //Sent data Api
                    FormUrlEncodedContent formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("access_token", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("username", username),
                        new KeyValuePair<string, string>("email", email),
                        new KeyValuePair<string, string>("password", password),
                    });

                    //Sent Api
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.Register, formContent), 4);
                    // The body is read whatever the HTTP status is; success or failure is decided
                    // only from api_status in the JSON.
                    string respond = await response.Content.ReadAsStringAsync();

                    // JObject.Parse throws on a body that is not a JSON object, which lands in the
                    // catch as 404; a body without api_status gives null here and falls through to
                    // the error branches.
                    var type = JObject.Parse(respond)["api_status"]?.ToString();
                    if (type == ApiRequestHandler.KSuccess)
                    {
                        // Deserialized a second time into the typed object, now that the status is
                        // known to be success.
                        var data = JsonConvert.DeserializeObject<LoginObject>(respond);
                        // Stores the server's user id in static state; ValidateAuthenticationCode
                        // sends it as username and Logout as user_id, so those calls depend on
                        // this assignment.
                        InitializePlayTube.UserId = data?.data.UserId.ToString();
                        // The session id kept here is what Logout later posts under the logout
                        // field.
                        Current.AccessToken = data?.data.SessionId;
                        return (200, data);
                    }

                    // The error shape depends on the email argument: this exact value is parsed as
                    // ErrorsGoogleObject, any other email as ErrorObject, and both return 400.
                    if (email == "google_play_billing_localhost_username")
                    {
                        var data = JsonConvert.DeserializeObject<ErrorsGoogleObject>(respond);
                        return (400, data);
                    }
                    else
                    {
                        var message = JsonConvert.DeserializeObject<ErrorObject>(respond);
                        return (400, message);
                    }
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "RegisterAsync", "", 173);
                    // The guards' offline text reaches callers through this path as well, paired
                    // with 404.
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Checks a two-factor code, sending the stored InitializePlayTube.UserId as username,
            /// so UserId must already be set. Unlike RegisterAsync, a server rejection returns 404
            /// and an exception returns 400.
            /// </summary>
            public static async Task<(int respond, object respondObject)> ValidateAuthenticationCode(string password, string code)
            {
                try
                {
                    // Same license and token guards as RegisterAsync; a failure goes to the catch
                    // and returns (400, message).
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("Offline_message"));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("Offline_message"));

                    //Sent data Api
                    FormUrlEncodedContent formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("access_token", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                        new KeyValuePair<string, string>("username", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("password", password),
                        new KeyValuePair<string, string>("code", code),
                    });

                    //Sent Api
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.CheckUserTwoFactor, formContent), 4);
                    // Read without checking the HTTP status; only the Status field of the JSON
                    // decides the result.
                    string respond = await response.Content.ReadAsStringAsync();

                    // The same body is parsed twice: first as AuthTwoFactorObject to read Status,
                    // then as ErrorObject when Status does not match success.
                    var data = JsonConvert.DeserializeObject<AuthTwoFactorObject>(respond);
                    if (data?.Status == ApiRequestHandler.KSuccess)
                        return (200, data);

                    var message = JsonConvert.DeserializeObject<ErrorObject>(respond);
                    // A server rejection returns the parsed ErrorObject rather than a string.
                    return (404, message);
                }
                catch (Exception e)
                {
                    SessionHelper.LogException(e, "ValidateAuthenticationCode", "", 121);
                    SessionHelper.LogException(e, "ValidateAuthenticationCode", "", 122);
                    // Any exception, including the guard failures, returns its message as a string
                    // with 400.
                    return (400, e.Message);
                }
            }

            /// <summary>
            /// Posts the user id, the stored session id under logout, and the user key, then clears
            /// the local session; no result is returned to the caller.
            /// </summary>
            public static async Task Logout()
            {
                try
                {
                    // A guard failure throws to the catch, which skips ClearSession below, so the
                    // local session stays as it was.
                    if (!SessionHelper.BillingState.IsLicensed)
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("Offline_message"));

                    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
                        throw new Exception(InitializePlayTube.StringHelper.BinaryD("Offline_message"));

                    //Sent data Api
                    FormUrlEncodedContent formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
                        new KeyValuePair<string, string>("logout", Current.AccessToken),
                        new KeyValuePair<string, string>("access_token", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    });

                    //Sent Api
                    var response = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.Logout, formContent), 4);
                    // The body is only written to the console; its content never changes what
                    // happens next.
                    string respond = await response.Content.ReadAsStringAsync();

                    Console.WriteLine(respond);

                    // Runs only when the post and read finished without throwing, so a network
                    // failure leaves the local session in place.
                    InitializePlayTube.StringHelper.ClearSession();
                }
                catch (Exception e)
                {
                    // Errors are only logged; the caller cannot tell whether logout reached the
                    // server or the session was cleared.
                    SessionHelper.LogException(e, "Logout", "", 298);
                }
            }

        }

        #endregion
        
        #region Comments

        public static partial class Comments
        {
            //========================= Work only with Comments ==========================

            public static async Task<(int respond, object respondObject)> AddCommentAsync(string videoId, string text)
            {
                // Posts a comment on a video and returns (200, AddCommentObject) on success, (404,
                // error text) when the server reports another status, (404, ErrorObject) when the
                // body deserializes to null, and (404, exception message) on any exception. The
                // other comment and reply methods here follow the same pattern with their own form
                // fields and result type.
                try
                {
                    // Both checks throw into the catch, so an offline device or missing token
                    // returns (404, Requests.R text) without sending anything.
                    if (!InitializePlayTube.GetStatusOnline())
                        throw new Exception(Requests.R("Offline_message"));

                    // The token that passes this check is the same value posted as access_token
                    // below.
                    if (string.IsNullOrEmpty(InitializePlayTube.WoWonderAPi.GetAccessToken()))
                        throw new Exception(Requests.R("Offline_message"));

                    //Sent data Api
                    FormUrlEncodedContent formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("access_token", InitializePlayTube.WoWonderAPi.GetAccessToken()),
                        new KeyValuePair<string, string>("video_id", videoId),
                        new KeyValuePair<string, string>("text", text),
                    });

                    //Sent Api
                    var response = await RestClient.MakeApiRequest(InitializePlayTube.WoWonderAPi.RequestJsonUrlBuilder.AddComment, formContent);
                    // Read regardless of HTTP status; the JSON alone decides the outcome.
                    string respond = await response.Content.ReadAsStringAsync();

                    // Untyped parse first: a body that is the JSON literal null yields null and
                    // takes the ErrorObject branch, while malformed JSON throws into the catch.
                    var parsed = JsonConvert.DeserializeObject(respond);
                    if (parsed != null)
                    {
                        var data = JsonConvert.DeserializeObject<AddCommentObject>(respond);
                        // On success the typed object is returned; any other ApiStatus returns
                        // only the server's error text, so the second element is then a string.
                        return data?.ApiStatus switch
                        {
                            ApiRequestHandler.KSuccess => (200, data),
                            _ => (404, data.Errors.ErrorText)
                        };
                    }
                    else
                    {
                        var message = JsonConvert.DeserializeObject<ErrorObject>(respond);
                        return (404, message);

                    }
                }
                catch (Exception e)
                {
                    // Comment methods report errors through Methods.DisplayReportResultTrack, not
                    // the SessionHelper.LogException used by the Auth methods.
                    Methods.DisplayReportResultTrack(e);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Edits an existing comment, identified by comment_id instead of video_id, and returns
            /// an EditCommentObject on success with the same code mapping as AddCommentAsync.
            /// </summary>
            public static async Task<(int respond, object respondObject)> EditCommentAsync(string commentId, string text)
            {
                try
                {
                    if (!InitializePlayTube.GetStatusOnline())
                        throw new Exception(Requests.R("Offline_message"));

                    // Guard failures return (404, Requests.R text) through the catch.
                    if (string.IsNullOrEmpty(InitializePlayTube.WoWonderAPi.GetAccessToken()))
                        throw new Exception(Requests.R("Offline_message"));

                    //Sent data Api
                    FormUrlEncodedContent formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("access_token", InitializePlayTube.WoWonderAPi.GetAccessToken()),
                        new KeyValuePair<string, string>("comment_id", commentId),
                        new KeyValuePair<string, string>("text", text),
                    });

                    //Sent Api
                    var response = await RestClient.MakeApiRequest(InitializePlayTube.WoWonderAPi.RequestJsonUrlBuilder.EditComment, formContent);
                    string respond = await response.Content.ReadAsStringAsync();

                    // A JSON null body takes the ErrorObject branch; malformed JSON goes to the
                    // catch.
                    var parsed = JsonConvert.DeserializeObject(respond);
                    if (parsed != null)
                    {
                        var data = JsonConvert.DeserializeObject<EditCommentObject>(respond);
                        // A non-success status returns the error text string rather than the
                        // EditCommentObject.
                        return data?.ApiStatus switch
                        {
                            ApiRequestHandler.KSuccess => (200, data),
                            _ => (404, data.Errors.ErrorText)
                        };
                    }
                    else
                    {
                        var message = JsonConvert.DeserializeObject<ErrorObject>(respond);
                        return (404, message);

                    }
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                    // Exception messages, including the guard text, come back as strings with 404.
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Votes on a comment: true sends a like, false a dislike. For commentId 42 and false
            /// the form holds type=dislike, access_token and comment_id=42; for true it holds only
            /// access_token and comment_id=42.
            /// </summary>
            public static async Task<(int respond, object respondObject)> AddLikeOrDislikeCommentAsync(string commentId, bool type)
            {
                try
                {
                    if (!InitializePlayTube.GetStatusOnline())
                        throw new Exception(Requests.R("Offline_message"));

                    if (string.IsNullOrEmpty(InitializePlayTube.WoWonderAPi.GetAccessToken()))
                        throw new Exception(Requests.R("Offline_message"));

                    //Sent data Api
                    FormUrlEncodedContent formContent;
                    // A like is signalled only by the absence of the type field; there is no
                    // type=like value.
                    if (type)
                    {
                        formContent = new FormUrlEncodedContent(new[]
                        {
                            new KeyValuePair<string, string>("access_token", InitializePlayTube.WoWonderAPi.GetAccessToken()),
                            new KeyValuePair<string, string>("comment_id", commentId),
                        });
                    }
                    else
                    {
                        // The dislike form differs from the like form only by the added type
                        // field.
                        formContent = new FormUrlEncodedContent(new[]
                        {
                            new KeyValuePair<string, string>("type", "dislike"),
                            new KeyValuePair<string, string>("access_token", InitializePlayTube.WoWonderAPi.GetAccessToken()),
                            new KeyValuePair<string, string>("comment_id", commentId),
                        });
                    }

                    //Sent Api
                    var response = await RestClient.MakeApiRequest(InitializePlayTube.WoWonderAPi.RequestJsonUrlBuilder.AddLikeOrDislikeComment, formContent);
                    string respond = await response.Content.ReadAsStringAsync();

                    // A JSON null body returns ErrorObject; malformed JSON goes to the catch and
                    // returns 404 with the message.
                    var parsed = JsonConvert.DeserializeObject(respond);
                    if (parsed != null)
                    {
                        var data = JsonConvert.DeserializeObject<AddLikeOrDislikeCommentObject>(respond);
                        // Success returns the typed vote result; any other status returns the
                        // server's error text.
                        return data?.ApiStatus switch
                        {
                            ApiRequestHandler.KSuccess => (200, data),
                            _ => (404, data.Errors.ErrorText)
                        };
                    }
                    else
                    {
                        var message = JsonConvert.DeserializeObject<ErrorObject>(respond);
                        return (404, message);
                    }
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                    // Guard and network failures both surface here as (404, message).
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Votes on a reply rather than a comment; same like/dislike rule as
            /// AddLikeOrDislikeCommentAsync, but the target goes in comment_reply_id.
            /// </summary>
            public static async Task<(int respond, object respondObject)> AddLikeOrDislikeCommentReplyAsync(string replyId, bool type)
            {
                try
                {
                    if (!InitializePlayTube.GetStatusOnline())
                        throw new Exception(Requests.R("Offline_message"));

                    if (string.IsNullOrEmpty(InitializePlayTube.WoWonderAPi.GetAccessToken()))
                        throw new Exception(Requests.R("Offline_message"));

                    //Sent data Api
                    FormUrlEncodedContent formContent;
                    // true posts only access_token and comment_reply_id; false adds type=dislike.
                    if (type)
                    {
                        formContent = new FormUrlEncodedContent(new[]
                        {
                            new KeyValuePair<string, string>("access_token", InitializePlayTube.WoWonderAPi.GetAccessToken()),
                            new KeyValuePair<string, string>("comment_reply_id", replyId),
                        });
                    }
                    else
                    {
                        formContent = new FormUrlEncodedContent(new[]
                        {
                            new KeyValuePair<string, string>("type", "dislike"),
                            new KeyValuePair<string, string>("access_token", InitializePlayTube.WoWonderAPi.GetAccessToken()),
                            new KeyValuePair<string, string>("comment_reply_id", replyId),

                        });
                    }

                    //Sent Api
                    var response = await RestClient.MakeApiRequest(InitializePlayTube.WoWonderAPi.RequestJsonUrlBuilder.AddLikeOrDislikeCommentReply, formContent);
                    string respond = await response.Content.ReadAsStringAsync();

                    var parsed = JsonConvert.DeserializeObject(respond);
                    if (parsed != null)
                    {
                        // Reuses AddLikeOrDislikeCommentObject, so comment and reply votes share
                        // one result shape.
                        var data = JsonConvert.DeserializeObject<AddLikeOrDislikeCommentObject>(respond);
                        // A non-success status returns the error text, not the vote object.
                        return data?.ApiStatus switch
                        {
                            ApiRequestHandler.KSuccess => (200, data),
                            _ => (404, data.Errors.ErrorText)
                        };
                    }
                    else
                    {
                        var message = JsonConvert.DeserializeObject<ErrorObject>(respond);
                        return (404, message);
                    }
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                    // Any exception, including the offline guards, returns its message with 404.
                    return (404, e.Message);
                }
            }

            //========================= Work only with CommentsReply ==========================

            public static async Task<(int respond, object respondObject)> ReplyVideoCommentsAsync(string videoId, string commentId, string text)
            {
                // Posts a reply under a comment, sending both the video id and the parent comment
                // id, the latter under the field name comm_id; returns AddReplyVideoCommentObject
                // on success.
                try
                {
                    if (!InitializePlayTube.GetStatusOnline())
                        throw new Exception(Requests.R("Offline_message"));

                    // A missing token throws the offline text, which the catch returns with 404.
                    if (string.IsNullOrEmpty(InitializePlayTube.WoWonderAPi.GetAccessToken()))
                        throw new Exception(Requests.R("Offline_message"));

                    //Sent data Api
                    FormUrlEncodedContent formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("access_token", InitializePlayTube.WoWonderAPi.GetAccessToken()),
                        new KeyValuePair<string, string>("video_id", videoId),
                        new KeyValuePair<string, string>("comm_id", commentId),
                        new KeyValuePair<string, string>("text", text),
                    });

                    //Sent Api
                    var response = await RestClient.MakeApiRequest(InitializePlayTube.WoWonderAPi.RequestJsonUrlBuilder.ReplyVideoComments, formContent);
                    string respond = await response.Content.ReadAsStringAsync();

                    // A JSON null body falls to ErrorObject; malformed JSON throws to the catch.
                    var parsed = JsonConvert.DeserializeObject(respond);
                    if (parsed != null)
                    {
                        var data = JsonConvert.DeserializeObject<AddReplyVideoCommentObject>(respond);
                        // Success returns the reply object; any other status returns the server's
                        // error text string.
                        return data?.ApiStatus switch
                        {
                            ApiRequestHandler.KSuccess => (200, data),
                            _ => (404, data.Errors.ErrorText)
                        };
                    }
                    else
                    {
                        var message = JsonConvert.DeserializeObject<ErrorObject>(respond);
                        return (404, message);
                    }
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                    return (404, e.Message);
                }
            }

            /// <summary>
            /// Edits a reply identified by reply_id, a different field name from the
            /// comment_reply_id used for reply votes; the result is parsed into the same
            /// AddReplyVideoCommentObject as reply creation.
            /// </summary>
            public static async Task<(int respond, object respondObject)> EditCommentReplyAsync(string replyId, string text)
            {
                try
                {
                    if (!InitializePlayTube.GetStatusOnline())
                        throw new Exception(Requests.R("Offline_message"));

                    // Guard failure returns (404, Requests.R text) through the catch.
                    if (string.IsNullOrEmpty(InitializePlayTube.WoWonderAPi.GetAccessToken()))
                        throw new Exception(Requests.R("Offline_message"));

                    //Sent data Api
                    FormUrlEncodedContent formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("access_token", InitializePlayTube.WoWonderAPi.GetAccessToken()),
                        new KeyValuePair<string, string>("reply_id", replyId),
                        new KeyValuePair<string, string>("text", text),
                    });

                    //Sent Api
                    var response = await RestClient.MakeApiRequest(InitializePlayTube.WoWonderAPi.RequestJsonUrlBuilder.EditCommentReply, formContent);
                    string respond = await response.Content.ReadAsStringAsync();

                    var parsed = JsonConvert.DeserializeObject(respond);
                    if (parsed != null)
                    {
                        // Uses the reply-creation type for the edit result, so both reply calls
                        // return the same shape.
                        var data = JsonConvert.DeserializeObject<AddReplyVideoCommentObject>(respond);
                        return data?.ApiStatus switch
                        {
                            ApiRequestHandler.KSuccess => (200, data),
                            _ => (404, data.Errors.ErrorText)
                        };
                    }
                    else
                    {
                        var message = JsonConvert.DeserializeObject<ErrorObject>(respond);
                        // Only a JSON null body reaches this branch; the caller gets an
                        // ErrorObject with 404.
                        return (404, message);
                    }
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                    // The exception message is returned as a string, so callers must check the
                    // object's type before casting.
                    return (404, e.Message);
                }
            }
        }

        #endregion
    }
}
