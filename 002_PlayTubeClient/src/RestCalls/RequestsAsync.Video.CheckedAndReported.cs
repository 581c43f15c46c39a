/*
 * Wraps the app's Video API requests, one async method per operation, and hands back the request's
 * (status, payload) pair as it arrived. Before any network work, a failed connectivity check
 * short-circuits to 400 with a localized message and nothing is reported. After the request, the
 * status code and the runtime type of the payload are matched together, and anything other than a
 * 200 carrying the expected type goes to Methods.DisplayReportResult before being returned. A
 * thrown exception becomes 400 with its message. Search_VideosAsync is the only method here that
 * touches shared state (GlobalClass.JsonSettings), so the others can be called in any order.
 */
using Android.App;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Video;
using PlayTubeClient.Classes.Videos;
using PlayTubeClient.Fragments;
using PlayTubeTv;
using PlayTubeTv.Helpers.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PlayTubeClient.RestCalls
{
    public static partial class RequestsAsync
    {
        //normal request
        #region GetApp

        public static partial class Video
        {
            #region Home

            //Search videos by keyword
            public static async Task<(int apiStatus, object respond)> Search_VideosAsync(string keyword, string limit, string offset, string date = "")
            {
                // When offline, no request is made and no report is shown. The caller gets 400
                // with the localized text as the payload, so this 400 and the one from a caught
                // exception differ only in their string.
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                // Each method in this class follows the same pattern: check connectivity, call the
                // request that does the job, report anything that is not the
                // expected typed 200, then return the pair as received.
                try
                {
                    // The request itself sends the signed-in user id; a refused licence comes back
                    // from it as 404 with its message.
                    var (apiStatus, respond) = await SearchVideosAsync("", keyword, limit, offset);
                    // apiStatus is the code the request itself reports and is not changed here. A
                    // 404 or any other non-200 value goes straight to the default branch.
                    switch (apiStatus)
                    {
                        // The status alone is not enough here. A 200 whose payload is not a
                        // GetVideosListDataObject falls to the default branch and is reported like an error,
                        // but the caller still gets the raw 200 and payload back.
                        case 200 when respond is GetVideosListDataObject result:
                            // Only a 200 that carries a GetVideosListDataObject is serialized into
                            // GlobalClass.JsonSettings, so that field keeps the last successful
                            // search and is never cleared by a failed one. Any other call that
                            // writes the same field will overwrite it.
                            GlobalClass.JsonSettings = JsonConvert.SerializeObject(result);
                            break;
                        // default also takes a 200 whose payload is null, because a null never
                        // matches a type pattern. An empty response is therefore reported and
                        // still returned as 200 with null.
                        default:
                            // No Activity is handed to the report call. respond is passed as it
                            // is, so it may be an error object from the server or a 200 payload of
                            // an unexpected type.
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    // The pair is returned unchanged even after a report, so callers must check
                    // both the status and the payload type. For example, (200, some string) is
                    // reported and still reaches the caller as 200.
                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    // The serialization and the report call are both inside the try, so an
                    // exception from either also lands here. A search that got a 200 but failed to
                    // serialize comes back as 400 with the exception text, and JsonSettings keeps
                    // its previous value.
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    // 400 is reused for thrown exceptions, as on the offline path. The payload
                    // becomes a plain string, never one of the result types.
                    return (400, ex.Message);
                }
            }

            #endregion

            #region Category Videos

            //Get Videos By Category Id
            public static async Task<(int apiStatus, object respond)> GetVideosByCategoryAsync(string categoryId, string subCategoryId = "", string limit = "20", string offset = "0")
            {
                // The connectivity check runs before the try. An exception thrown by it would not
                // be caught below and would reach the caller.
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                // Everything from the request to the report sits inside the try, so a failed
                // network call and a failed report both end as 400 with the exception message.
                try
                {
                    // The fetch takes offset before limit, the reverse of this method's parameter
                    // order. With the defaults it receives offset "0" and limit "20".
                    // subCategoryId is forwarded even when it is empty.
                    var (apiStatus, respond) = await FetchVideosByCategoryAsync(categoryId, subCategoryId, offset, limit);
                    switch (apiStatus)
                    {
                        // A 200 carrying a GetVideosListDataObject only skips the report. Nothing
                        // else is done with the payload here.
                        case 200 when respond is GetVideosListDataObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    // The method keeps no paging state of its own. Each call forwards limit and
                    // offset, so advancing the offset between pages is up to the caller.
                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }

            #endregion

            #region Videos By Channel 

            //Get Video list by Channel Id 
            public static async Task<(int apiStatus, object respond)> GetVideosByChannelAsync(string channelId, string limit, string offset)
            {
                // StartNew only wraps an already-known tuple in a task, so this path also returns
                // through await. The caller sees the same 400 pair as on every other offline path.
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    // As in the category fetch, offset is passed before limit, the reverse of this
                    // method's own order.
                    var (apiStatus, respond) = await FetchVideosByChannelAsync(channelId, offset, limit);
                    switch (apiStatus)
                    {
                        // The channel listing is expected to come back in the same
                        // GetVideosListDataObject shape as the category listing. A 200 in any
                        // other shape is reported as an error.
                        case 200 when respond is GetVideosListDataObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }

            #endregion

            #region Like And Dislike  

            //Add Or Remove Like or dislike video
            public static async Task<(int apiStatus, object respond)> AddLikeDislikeVideosAsync(string videoId, string likeType)
            {
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    // likeType is forwarded unchanged and is not checked here, so any validation
                    // of its value is left to LikeDislikeVideoAsync.
                    var (apiStatus, respond) = await LikeDislikeVideoAsync(videoId, likeType);
                    switch (apiStatus)
                    {
                        // Success for a like or dislike is a plain string, not a typed object. A
                        // 200 with an object payload, or with null, is reported.
                        case 200 when respond is string result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }

            #endregion

            #region Report Video

            //Report video
            public static async Task<(int apiStatus, object respond)> ReportVideoAsync(string videoId, string text)
            {
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    // The report goes through Activities.ReportActivity instead of a Video
                    // request. Success is expected as a MessageObject.
                    var (apiStatus, respond) = await Activities.ReportActivity(videoId, text);
                    switch (apiStatus)
                    {
                        case 200 when respond is MessageObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }

            #endregion

            #region  History Videos

            //Get  History Video list
            public static async Task<(int apiStatus, object respond)> GetHistoryVideosAsync(string limit, string offset)
            {
                // History uses the same GetVideosListDataObject shape as search, but unlike search it does
                // not update GlobalClass.JsonSettings.
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    // Here limit comes before offset, matching this method's own parameter order,
                    // unlike the category and channel fetches.
                    var (apiStatus, respond) = await FetchHistoryVideosAsync(limit, offset);
                    switch (apiStatus)
                    {
                        case 200 when respond is GetVideosListDataObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }

            //Delete  History Video list
            public static async Task<(int apiStatus, object respond)> DeleteHistoryVideosAsync(string id = "")
            {
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    // id defaults to an empty string and is passed to RemoveHistoryVideosAsync
                    // unchanged. This wrapper gives an empty id no meaning of its own.
                    var (apiStatus, respond) = await RemoveHistoryVideosAsync(id);
                    switch (apiStatus)
                    {
                        case 200 when respond is MessageObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }

            #endregion

            #region Liked Videos

            //Get Liked Video list
            public static async Task<(int apiStatus, object respond)> GetLikedVideosAsync(string limit, string offset)
            {
                // Liked videos come back as a GetVideosListDataObject, just like history. A
                // different shape is reported as an error.
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    // Paging values go through in limit, offset order, the same as history.
                    var (apiStatus, respond) = await FetchLikedVideosAsync(limit, offset);
                    switch (apiStatus)
                    {
                        case 200 when respond is GetVideosListDataObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }

            #endregion

            #region Popular Channels

            //Get Popular Channels 
            public static async Task<(int apiStatus, object respond)> PopularChannelsAsync(string limit = "10", string lastCount = "", string channelsIds = "", string type = "views", string sortTime = "all_time")
            {
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    // The language comes from AppSettings.Lang, and the first and third arguments
                    // are fixed empty strings. With the defaults, limit "10" and an empty
                    // lastCount are forwarded as they are.
                    var (apiStatus, respond) = await GetPopularChannels("", AppSettings.Lang, "", limit, lastCount);
                    switch (apiStatus)
                    {
                        // Success here is a GetPopularChannelsObject, a channel list rather than
                        // any of the video list types.
                        case 200 when respond is GetPopularChannelsObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }

            #endregion

            #region Paid Videos

            //Get Paid Videos 
            public static async Task<(int apiStatus, object respond)> PaidVideosAsync(string limit = "10", string trId = "0", string type = "all")
            {
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    // This call goes to Client.WoWonderApi, not to a request in this class. It
                    // succeeds with GetVideosListObject, a different type from the
                    // GetVideosListDataObject of search, category, channel, history and liked
                    // lists, so a caller testing for one will not match the other.
                    var (apiStatus, respond) = await Client.WoWonderApi.PaidVideosAsync(limit, trId, type);
                    switch (apiStatus)
                    {
                        // With the defaults, limit "10", trId "0" and type "all" are forwarded
                        // unchanged.
                        case 200 when respond is GetVideosListObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }

            #endregion

            #region Change Video Info

            //Edit Video Info
            public static async Task<(int apiStatus, object respond)> EditVideoAsync(string id, Dictionary<string, string> settings, string path)
            {
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    // settings and path go to EditVideo unchanged and are not validated here. A
                    // null argument is left to EditVideo, and anything it throws ends in the catch
                    // below.
                    var (apiStatus, respond) = await EditVideo(id, settings, path);
                    switch (apiStatus)
                    {
                        case 200 when respond is MessageObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }

            #endregion

            #region Get All Ads

            //Get All Ads
            public static async Task<(int apiStatus, object respond)> GetAdsAsync(string limit = "10", string offset = "0")
            {
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    var (apiStatus, respond) = await Client.WoWonderApi.GetAdsAsync(limit, offset);
                    switch (apiStatus)
                    {
                        // Ads use their own list type, GetAdsVideosListObject. A 200 carrying any
                        // video list type is reported.
                        case 200 when respond is GetAdsVideosListObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }
            #endregion

            #region Watch Later Videos

            //Get Watch Later Videos
            public static async Task<(int apiStatus, object respond)> WatchLaterVideosAsync(string limit = "10", string offset = "0")
            {
                // The watch-later list expects a WatchLaterVideosListObject. A 200 in any other shape goes
                // through the error report.
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    var (apiStatus, respond) = await GetWatchLaterVideosAsync(limit, offset);
                    switch (apiStatus)
                    {
                        case 200 when respond is WatchLaterVideosListObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    // The watch-later list is returned as received. This wrapper neither filters
                    // nor caches it.
                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }

            //Add To Watch Later Videos
            public static async Task<(int apiStatus, object respond)> AddToWatchLaterVideosAsync(string videoId)
            {
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    var (apiStatus, respond) = await AddToWatchLaterAsync(videoId);
                    switch (apiStatus)
                    {
                        // Adding to watch later is the only call here whose success type is
                        // MessageCodeObject rather than MessageObject. A caller that tests for
                        // MessageObject will treat this success as something else.
                        case 200 when respond is MessageCodeObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }
            #endregion

            #region Report video

            //Report CopyRight
            public static async Task<(int apiStatus, object respond)> ReportCopyRightVideosAsync(string videoId, string text)
            {
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    var (apiStatus, respond) = await Client.WoWonderApi.ReportCopyRightVideosAsync(videoId, text);
                    switch (apiStatus)
                    {
                        case 200 when respond is MessageObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }
            #endregion

            #region Rent Videos

            //Rent Videos
            public static async Task<(int apiStatus, object respond)> RentVideoAsync(string videoId)
            {
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    // Renting is sent as a purchase with the fixed type "rent". Any payment
                    // handling happens in Payment.PurchaseAsync; this wrapper only reports results
                    // that are not a MessageObject.
                    var (apiStatus, respond) = await Payment.PurchaseAsync("rent", videoId);
                    switch (apiStatus)
                    {
                        case 200 when respond is MessageObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }
            #endregion

            #region Stock Videos

            //Get All Stock Video
            public static async Task<(int apiStatus, object respond)> GetStockVideosAsync(string limit = "10", string offset = "0", string keyword = "", string minPrice = "", string maxPrice = "", string license = "")
            {
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    // All six filters are forwarded in parameter order. The empty-string defaults
                    // are sent as they are, so this wrapper never drops a filter.
                    var (apiStatus, respond) = await Client.WoWonderApi.GetStockVideosAsync(limit, offset, keyword, minPrice, maxPrice, license);
                    switch (apiStatus)
                    {
                        case 200 when respond is GetVideosListObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }

            #endregion

            #region Movies

            //Get All Movies
            public static async Task<(int apiStatus, object respond)> GetMoviesAsync(string limit = "10", string offset = "0", string keyword = "", string country = "", string category = "", string rating = "", string release = "")
            {
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    // The seven filter strings go through in parameter order. Success is a
                    // MoviesObject, a shape separate from every video list type in this class.
                    var (apiStatus, respond) = await FetchMoviesAsync(limit, offset, keyword, country, category, rating, release);
                    switch (apiStatus)
                    {
                        case 200 when respond is MoviesObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }

            #endregion

            #region Videos

            //Delete User Video From Dashboard
            public static async Task<(int apiStatus, object respond)> DeleteVideosAsync(string id)
            {
                // A successful delete is expected to return MessageObject. Removing the
                // item from any local list is left to the caller.
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    // The id is passed to RemoveVideoAsync unchanged, and no local state is
                    // touched here whatever the outcome.
                    var (apiStatus, respond) = await RemoveVideoAsync(id);
                    switch (apiStatus)
                    {
                        case 200 when respond is MessageObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }

            #endregion

            #region NotInterested Videos

            /// <summary>
            /// Forwards limit, offset and videoId unchanged to
            /// Client.WoWonderApi.GetNotInterestedAsync, with defaults "10", "0" and an empty
            /// videoId. A 200 carrying a GetVideosListObject is treated as success; anything else
            /// is reported and still returned.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> GetNotInterestedAsync(string limit = "10", string offset = "0", string videoId = "")
            {
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    var (apiStatus, respond) = await Client.WoWonderApi.GetNotInterestedAsync(limit, offset, videoId);
                    switch (apiStatus)
                    {
                        case 200 when respond is GetVideosListObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }

            /// <summary>
            /// Sends requestAction and videoId to SetNotInterestedAsync, which takes the flag
            /// first, the reverse of this method's order. A 200 with a MessageObject is success;
            /// any other outcome is reported and the raw pair returned.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> AddDeleteNotInterestedAsync(string videoId, bool requestAction)
            {
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    var (apiStatus, respond) = await SetNotInterestedAsync(requestAction, videoId);
                    switch (apiStatus)
                    {
                        case 200 when respond is MessageObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }

            #endregion

            #region Set Video Time

            /// <summary>
            /// Sends videoId and time through AddViewV2Async. time is a string passed as it is, so
            /// its format is whatever AddViewV2Async accepts. Success is a 200 carrying a
            /// ParseObject, a type used by no other method here.
            /// </summary>
            public static async Task<(int apiStatus, object respond)> SetVideoTimeAsync(string videoId, string time)
            {
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    var (apiStatus, respond) = await AddViewV2Async(videoId, time);
                    switch (apiStatus)
                    {
                        case 200 when respond is ParseObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }

            #endregion

            #region Short

            //Get List Shorts
            public static async Task<(int apiStatus, object respond)> GetUserShortsAsync(string profileId, string offset = "0", string limit = "15")
            {
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    // profileId is forwarded first, then offset and limit, with defaults "0" and
                    // "15", offset first.
                    var (apiStatus, respond) = await Client.WoWonderApi.GetUserShortsAsync(profileId, offset, limit);
                    switch (apiStatus)
                    {
                        case 200 when respond is GetVideosListObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }

            //Get List Shorts
            public static async Task<(int apiStatus, object respond)> GetShortsAsync(string offset = "0", string limit = "15")
            {
                if (!Methods.CheckConnectivity())
                    return await Task.Factory.StartNew(() => (400, Application.Context.GetString(Resource.String.Lbl_CheckYourInternetConnection)));

                try
                {
                    // Same defaults and success type as the profile version but without a
                    // profileId. Both return GetVideosListObject, so callers can handle the two
                    // results the same way.
                    var (apiStatus, respond) = await Client.WoWonderApi.GetShortsAsync(offset, limit);
                    switch (apiStatus)
                    {
                        case 200 when respond is GetVideosListObject result:
                            break;
                        default:
                            Methods.DisplayReportResult((Activity)null!, respond);
                            break;
                    }

                    // As everywhere in this class, the raw pair is returned whether or not it was
                    // reported.
                    return (apiStatus, respond);
                }
                catch (Exception ex)
                {
                    Methods.DisplayReportResult((Activity)null!, ex.Message);
                    return (400, ex.Message);
                }
            }
            #endregion
        }
        #endregion
    }
}
