/*
 * Wraps the article endpoints for listing articles, fetching a post's comments, adding a comment
 * and replying to one. Each request method builds a URL-encoded form with the session's user id,
 * access token, user key and a timestamp, plus its own fields. It POSTs the form through
 * HttpClientProvider.RetryAsync with a count of 4, reads the body as a string, and maps it to
 * (200, typed object) when Status equals ApiStatus.TextOk, otherwise to (400, ErrorObject). Only
 * AddArticlesCommentAsync checks license and access token and catches exceptions, returning (404,
 * message); in the other methods network or JSON exceptions reach the caller.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Articles;
using PlayTubeClient.Classes.Global;
using System;
using System.Collections.Generic;
using System.Net.Http;
using Diagnostics;
using InAppBilling.AppCore;
using Network;
using PlayTubeTv.Helpers.Controller;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        public static partial class Articles
        {
		    /// <summary>
		    /// Get the Articles.
		    /// </summary>
		    #region GetArticles

		    public static async Task<(int apiStatus, object result)> GetArticlesAsync(string limit = "10", string offset = "0", string categoryId = "", string keyword = "")
		    {
			    // With the defaults the form carries limit=10 and offset=0. An empty categoryId or
			    // keyword is still sent as a key with an empty value, such as category_id= in the
			    // encoded body.
			    var formContent = new FormUrlEncodedContent(new[]
			    {
				    new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
				    new KeyValuePair<string, string>("access_token", Current.AccessToken),
				    new KeyValuePair<string, string>("s", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    new KeyValuePair<string, string>("time", ApiRequest.PostTimestamp()),
                    new KeyValuePair<string, string>("limit", limit),
				    new KeyValuePair<string, string>("offset", offset),
				    new KeyValuePair<string, string>("category_id", categoryId),
				    new KeyValuePair<string, string>("keyword", keyword),
			    });

			    // The address is formed by plain string concatenation of WebsiteUrl and the
			    // ApiV5GetArticles constant, unlike the endpoints taken whole from ApiEndpoints.
			    var respond = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.WebsiteUrl + RequestUrlConstants.ApiV5GetArticles, formContent), 4);
			    var result = await respond.Content.ReadAsStringAsync(); //Convert to string

                // No try block surrounds this method, so a failed POST or malformed JSON throws to
                // the caller instead of returning a tuple.
                var dataObject = JsonConvert.DeserializeObject<ArticleObject>(result);
                // A reply that deserializes to null, or whose Status differs from TextOk, takes
                // the default branch.
                switch (dataObject?.Status)
                {
                    case ApiStatus.TextOk:
                        return (200, dataObject);
                    default:
                        // The body is parsed a second time as an ErrorObject, which may itself be
                        // null if the body parses to null.
                        var error = JsonConvert.DeserializeObject<ErrorObject>(result);
                        return (400, error);
                }
            }

		    #endregion

		    /// <summary>
		    /// Get the Most Popular Articles.
		    /// </summary>
		    #region GetMostPopularArticles

		    public static Task<(int apiStatus, object result)> GetMostPopularArticlesAsync()
		    {
			    return null;
		    }

		    #endregion

		    /// <summary>
		    /// Get the Comment Articles.
		    /// </summary>
		    #region GetArticlesComments

		    public static async Task<(int apiStatus, object result)> GetArticlesCommentsAsync(string postId, string limit, string offset)
		    {
			    // limit, offset and postId are passed through as strings without any checks;
			    // unlike GetArticlesAsync they have no defaults.
			    var formContent = new FormUrlEncodedContent(new[]
			    {
				    new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
				    new KeyValuePair<string, string>("access_token", Current.AccessToken),
				    new KeyValuePair<string, string>("s", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    new KeyValuePair<string, string>("time", ApiRequest.PostTimestamp()),
                    new KeyValuePair<string, string>("limit", limit),
				    new KeyValuePair<string, string>("offset", offset),
				    new KeyValuePair<string, string>("post_id", postId),
			    });

			    var respond = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.WebsiteUrl + RequestUrlConstants.ApiV5ArticleGetComments, formContent), 4);
			    var result = await respond.Content.ReadAsStringAsync(); //Convert to string

                var dataObject = JsonConvert.DeserializeObject<ArticleCommentObject>(result);
                switch (dataObject?.Status)
                {
                    case ApiStatus.TextOk:
                        return (200, dataObject);
                    default:
                        var error = JsonConvert.DeserializeObject<ErrorObject>(result);
                        return (400, error);
                }
            }

		    #endregion

		    /// <summary>
		    /// Add the Comment Articles.
		    /// </summary>
		    #region AddArticlesComment

		    public static async Task<(int apiStatus, object result)> AddArticlesCommentAsync(string postId, string text)
		    {
			    try
			    {
				    // Both guards throw before any request is built; the catch below turns those
				    // exceptions, and any from the POST or parsing, into (404, message).
				    if (!SessionHelper.BillingState.IsLicensed)
					    throw new Exception(Exc.ThePlaytubeSystemNotInitilizedCorrectly);

				    if (string.IsNullOrEmpty(InitializePlayTube.StringHelper.GetAccessToken(SessionInfo.Js)))
					    throw new Exception(Exc.AccessTokenCannotBeNullOrEmpty);

				    // Besides the shared session fields this carries post_id and the comment text,
				    // which FormUrlEncodedContent percent-encodes.
				    var formContent = new FormUrlEncodedContent(new[]
				    {
					    new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
					    new KeyValuePair<string, string>("access_token", Current.AccessToken),
					    new KeyValuePair<string, string>("time", ApiRequest.PostTimestamp()),
					    new KeyValuePair<string, string>("post_id", postId),
					    new KeyValuePair<string, string>("text", text),
					    new KeyValuePair<string, string>("s", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
				    });

				    // Unlike the listing calls, the full endpoint comes from
				    // ApiEndpoints.ArticleAddComment rather than WebsiteUrl plus a constant.
				    var respond = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.ApiEndpoints.ArticleAddComment, formContent), 4);
				    var result = await respond.Content.ReadAsStringAsync(); //Convert to string

				    // Success is parsed as a MessageIdObject, the same type
				    // ReplyArticlesCommentsAsync uses for its reply.
				    var dataObject = JsonConvert.DeserializeObject<MessageIdObject>(result);
				    switch (dataObject?.Status)
				    {
					    case ApiStatus.TextOk:
						    return (200, dataObject);
					    default:
						    var error = JsonConvert.DeserializeObject<ErrorObject>(result);
						    return (400, error);
				    }
			    }
			    catch (Exception e)
			    {
				    SessionHelper.LogException(e, nameof(Articles), nameof(AddArticlesCommentAsync), 229);

				    // 404 here marks a local failure such as a failed guard or an exception, not
				    // an HTTP 404 from the server.
				    return (404, e.Message);
			    }
            }

		    #endregion

		    /// <summary>
		    /// Reply the Comment Articles.
		    /// </summary>
		    #region ReplyArticlesComments

		    public static async Task<(int apiStatus, object result)> ReplyArticlesCommentsAsync(string postId, string commentId, string text)
		    {
			    // Beyond the shared session fields this sends post_id, comment_id and text; unlike
			    // AddArticlesCommentAsync, no license or token check precedes the request.
			    var formContent = new FormUrlEncodedContent(new[]
			    {
				    new KeyValuePair<string, string>("user_id", InitializePlayTube.UserId),
				    new KeyValuePair<string, string>("access_token", Current.AccessToken),
				    new KeyValuePair<string, string>("s", InitializePlayTube.StringHelper.GetUserKey(SessionInfo.Js)),
                    new KeyValuePair<string, string>("time", ApiRequest.PostTimestamp()),
                    new KeyValuePair<string, string>("post_id", postId),
				    new KeyValuePair<string, string>("comment_id", commentId),
				    new KeyValuePair<string, string>("text", text),
			    });

                // Exceptions from the POST or the read below are not caught here and reach the
                // caller.
                var respond = await HttpClientProvider.RetryAsync(() => HttpClientProvider.GetSharedClient().PostAsync(InitializePlayTube.WebsiteUrl + RequestUrlConstants.ApiV5ArticleAddReply, formContent), 4);
                var result = await respond.Content.ReadAsStringAsync(); //Convert to string

                // A TextOk reply gives (200, MessageIdObject); anything else, including a body
                // that parses to null, gives (400, ErrorObject).
                var dataObject = JsonConvert.DeserializeObject<MessageIdObject>(result);
                switch (dataObject?.Status)
                {
                    case ApiStatus.TextOk:
                        return (200, dataObject);
                    default:
                        var error = JsonConvert.DeserializeObject<ErrorObject>(result);
                        return (400, error);
                }
            }

		    #endregion
		}
    }
}
