/*
 * Lists the playback speeds from AppTools.GetListPlaybackSpeedData as guided actions for one video
 * and applies the chosen speed to the running player. The constructor captures the video and the
 * speed table. The guidance shows the video title, its formatted view count and a white speed
 * icon. Each click is matched back to the table by the action's label.
 */
using System;
using System.Linq;
using AndroidX.Leanback.Widget;
using PlayTubeClient.Classes.Global;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.Ui.Activities.Player;

namespace PlayTubeTv.Ui.Activities.Options.Fragments
{
    public class SpeedDialog : AndroidX.Leanback.App.GuidedStepSupportFragment
    {
        private readonly string VideoId;
        private readonly VideoDataObject DataObject;
        /// <summary>
        /// Maps each speed label shown to the user to the float value passed to the player. The
        /// labels are also the lookup key when an action is clicked.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, float> ListSpeed;

        public SpeedDialog(VideoDataObject dataObject)
        {
            DataObject = dataObject;
            VideoId = dataObject.Id;
            ListSpeed = AppTools.GetListPlaybackSpeedData();
        }

        //==============================
        //Guidance
        //==============================
        #region Guidance

        public override GuidanceStylist.Guidance OnCreateGuidance(Android.OS.Bundle savedInstanceState)
        {
            try
            {
                base.OnCreateGuidance(savedInstanceState);
                string title = DataObject.Title;
                string breadcrumb = Activity.GetText(Resource.String.Lbl_Speed);
                // Views goes through Convert.ToInt32 before formatting. A value that cannot be
                // converted throws, and the catch below then falls back to the default guidance.
                string description = Methods.FunString.FormatCount(Convert.ToInt32(DataObject.Views)) + " " + Activity.GetText(Resource.String.Lbl_Views);
                var icon = Context.GetDrawable(Resource.Drawable.icon_speed);
                icon?.SetTint(Android.Graphics.Color.White);
                var guidance = new GuidanceStylist.Guidance(title, description, breadcrumb, icon);
                return guidance;
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
                return base.OnCreateGuidance(savedInstanceState);
            }
        }

        #endregion

        //==============================
        // Actions
        //==============================
        #region Actions

        public override void OnCreateActions(System.Collections.Generic.IList<GuidedAction> actions, Android.OS.Bundle savedInstanceState)
        {
            try
            {
                base.OnCreateActions(actions, savedInstanceState);

                foreach (var item in ListSpeed)
                {
                    // Every action gets id 0, so the actions cannot be told apart by id, and
                    // OnGuidedActionClicked identifies them by title instead.
                    OptionsActivity.Instance.AddAction(Activity, actions, 0, item.Key);
                }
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
                // When no label matches, FirstOrDefault returns a default pair whose Key is null,
                // and the next check relies on that to detect the miss.
                var item = ListSpeed.FirstOrDefault(a => a.Key == action.Title);
                if (item.Key != null)
                {
                    // If there is no playback activity or no controller, the null-conditional
                    // calls skip the speed change, but the dialog still finishes.
                    PlaybackActivity.GetInstance()?.VideoActionsController?.PlaybackSpeed(item.Value);
                    Activity.Finish();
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

        #endregion
    }
}
