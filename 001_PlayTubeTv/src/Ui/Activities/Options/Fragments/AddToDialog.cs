/*
 * Builds a Leanback guided-step screen that lets the user file one video, either by toggling it in
 * the watch-later list or by adding it to one of their playlists. The constructor keeps the video
 * object for the header and its id for every request. OnCreateActions builds a watch-later action
 * and a parent action whose sub-actions come from ListUtils.PlayListVideoObjectList, using helpers
 * on OptionsActivity.Instance, so that activity must already be created. Top-level clicks arrive
 * in OnGuidedActionClicked and playlist picks arrive in OnSubGuidedActionClicked, and each path
 * finishes the host activity after its step succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;
using AndroidX.Leanback.App;
using AndroidX.Leanback.Widget;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Playlist;
using PlayTubeClient.Classes.Video;
using PlayTubeClient.RestCalls;
using PlayTubeTv.Helpers.Controller;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.Ui.Activities.Base;
using AndroidHUD;
using Exception = System.Exception;

namespace PlayTubeTv.Ui.Activities.Options.Fragments
{
    public class AddToDialog : GuidedStepSupportFragment
    {
        public AddToDialog(VideoDataObject dataObject)
        {
            DataObject = dataObject;

            VideoId = dataObject.Id;
        }
        
        /// <summary>
        /// Ids of the two top-level actions; OnGuidedActionClicked compares action.Id against them
        /// to route a click.
        /// </summary>
        private static readonly int ActionIdPlaylist = 1;
        private static readonly int ActionIdWatchLater = 2;
        private readonly string VideoId;
        private readonly VideoDataObject DataObject;

        public override GuidanceStylist.Guidance OnCreateGuidance(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreateGuidance(savedInstanceState);

                var title = DataObject.Title;
                var breadcrumb = GetText(Resource.String.Lbl_AddTo);
                // The header line is the formatted view count followed by a label. If Views cannot
                // be converted to an int, the exception lands in the catch and the default
                // guidance is shown instead.
                var description = Methods.FunString.FormatCount(Convert.ToInt32(DataObject.Views)) + " " + GetText(Resource.String.Lbl_Watching);
                var icon = Activity!.GetDrawable(Resource.Drawable.icon);
                // GetDrawable may return null, so the white tint is applied only when an icon was
                // found.
                icon?.SetTint(Color.White);
                return new GuidanceStylist.Guidance(title, description, breadcrumb, icon);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
                return base.OnCreateGuidance(savedInstanceState);
            }
        }
        
        public override void OnCreateActions(IList<GuidedAction> actions, Bundle savedInstanceState)
        {
            try
            {
                base.OnCreateActions(actions, savedInstanceState);
                
                // The label depends on whether the video id is already in the cached watch-later
                // list: absent gives Lbl_WatchLater and present gives the remove label. The cache
                // is read once here, so the label shows its state when the screen was built.
                var checkWatchLater = ListUtils.WatchLaterVideosList!.FirstOrDefault(q => q.Videos?.VideoClass.Id == VideoId);
                var textWatch = checkWatchLater == null ? GetString(Resource.String.Lbl_WatchLater) : GetString(Resource.String.Lbl_RemoveFromWatchLater);
                OptionsActivity.Instance.AddAction(Activity!, actions, ActionIdWatchLater, textWatch, "");

                List<GuidedAction> playListVideoList = new List<GuidedAction>();

                // Each playlist becomes a sub-action whose id is the playlist's Id, and
                // OnSubGuidedActionClicked uses that id to find the playlist again. An empty list
                // gives a parent action with no entries.
                foreach (var item in ListUtils.PlayListVideoObjectList)
                {
                    var builder = new GuidedAction.Builder(Activity);
                    builder.Id(item.Id);
                    builder.Title(Methods.FunString.DecodeString(item.Name));
                    playListVideoList.Add(builder.Build());
                }
                
                OptionsActivity.Instance.AddActionWithSub(Activity!, actions, playListVideoList, ActionIdPlaylist, GetString(Resource.String.Lbl_PlayLists), "");
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }
        
        public override void OnGuidedActionClicked(GuidedAction action)
        {
            try
            {
                base.OnGuidedActionClicked(action);

                // The playlist parent needs no work here, because picking one of its entries is
                // delivered to OnSubGuidedActionClicked instead.
                if (action.Id == ActionIdPlaylist)
                {

                }
                else if (action.Id == ActionIdWatchLater)
                {
                    OnMenuAddWatchLaterClick();
                }
                else
                {
                    Console.WriteLine("Action is not defined");
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        public override bool OnSubGuidedActionClicked(GuidedAction action)
        {
            try
            {
                base.OnSubGuidedActionClicked(action);
                {
                    // Maps the clicked sub-action back to its playlist by id. When no playlist
                    // matches, nothing is sent and the dialog stays open.
                    var dataPlaylist = ListUtils.PlayListVideoObjectList.FirstOrDefault(a => a.Id == action.Id);

                    if (dataPlaylist != null)
                    {
                        List<Func<Task>> taskRunner = new List<Func<Task>>
                        {
                            () => RequestsAsync.Playlist.AddToListAsync(VideoId, dataPlaylist.ListId)
                        };

                        // The add request goes through the retry helper, and the success toast and
                        // Finish run right after this call returns.
                        PollyController.RunRetryPolicyFunction(taskRunner);

                        Toast.MakeText(Activity!, Activity!.GetText(Resource.String.Lbl_Successfully_added), ToastLength.Short)?.Show();
                        Activity!.Finish();
                    }
                }

                // Returning true tells Leanback to collapse the sub-action list. The catch returns
                // the same value, so the list also closes on an error.
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return true;
            }
        }

        /// <summary>
        /// Toggles the video in the server's watch-later list, and the response's SuccessType
        /// reports which way it went. Because the method is async void, every failure has to be
        /// caught inside it.
        /// </summary>
        private async void OnMenuAddWatchLaterClick()
        {
            try
            {
                // A logged-out user gets no feedback, and the dialog stays open.
                if (UserDetails.IsLogin)
                {
                    if (Methods.CheckConnectivity())
                    {
                        var (apiStatus, respond) = await RequestsAsync.Video.AddToWatchLaterVideosAsync(VideoId);

                        if (apiStatus == 200)
                        {
                            if (respond is MessageCodeObject result)
                            {
                                if (result.SuccessType.Contains("Removed"))
                                {
                                    Toast.MakeText(Activity!, Activity!.GetText(Resource.String.Lbl_RemovedFromWatchLater), ToastLength.Short)?.Show();
                                }
                                else if (result.SuccessType.Contains("Added"))
                                {
                                    Toast.MakeText(Activity!, Activity!.GetText(Resource.String.Lbl_AddedToWatchLater), ToastLength.Short)?.Show();
                                }
                            }

                            // Status 200 closes the dialog even when SuccessType contains neither
                            // word. Any other status shows the response through
                            // DisplayReportResult and keeps the dialog open.
                            Activity!.Finish();
                        }
                        else
                        {
                            Methods.DisplayReportResult(Activity!, respond);
                        }
                    }
                    else
                    {
                        Toast.MakeText(Activity!, Activity!.GetText(Resource.String.Lbl_CheckYourInternetConnection), ToastLength.Long)?.Show();
                    }
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }
    }
}
