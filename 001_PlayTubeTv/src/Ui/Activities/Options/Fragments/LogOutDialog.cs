/*
 * Shows a leanback guided-step screen that asks whether to log out and offers No and Yes actions.
 * Clicking Yes passes the host activity to ApiRequest.Logout, and clicking No closes the activity.
 * The actions are added through the shared OptionsActivity.Instance helper, so that instance must
 * exist before the framework asks this fragment for its actions.
 */
using System;
using System.Collections.Generic;
using AndroidX.Leanback.Widget;
using PlayTubeTv.Helpers.Controller;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeTv.Ui.Activities.Options.Fragments
{
    public class LogOutDialog : AndroidX.Leanback.App.GuidedStepSupportFragment
    {
        public override GuidanceStylist.Guidance OnCreateGuidance(Android.OS.Bundle savedInstanceState)
        {
            try
            {
                base.OnCreateGuidance(savedInstanceState);
                // The title is the localized question, then a space, then the application name
                // from AppSettings. The breadcrumb stays empty.
                string title = Activity.GetText(Resource.String.Lbl_Ask_logout) + " " + AppSettings.ApplicationName;
                string breadcrumb = "";
                string description = Activity.GetText(Resource.String.Lbl_Dialog_LogOut_Description);
                var icon = Context.GetDrawable(Resource.Drawable.icon_logout); 
                var guidance = new GuidanceStylist.Guidance(title, description, breadcrumb, icon);
                return guidance;
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
                // If building the custom guidance throws, the error is reported and the
                // framework's default guidance is returned, so the screen still has a header.
                return base.OnCreateGuidance(savedInstanceState);
            }
        }

        public override void OnCreateActions(IList<GuidedAction> actions, Android.OS.Bundle savedInstanceState)
        {
            try
            {
                base.OnCreateActions(actions, savedInstanceState);
                // No is added before Yes, so it is listed first. The ids given here are the values
                // OnGuidedActionClicked compares against.
                OptionsActivity.Instance.AddAction(Activity, actions, ActionIdNegative, Activity.GetText(Resource.String.Lbl_No));
                OptionsActivity.Instance.AddAction(Activity, actions, ActionIdPositive, Activity.GetText(Resource.String.Lbl_Yes));
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        private static readonly int ActionIdPositive = 1;
        private static readonly int ActionIdNegative = 2;

        public override void OnGuidedActionClicked(GuidedAction action)
        {
            try
            {
                base.OnGuidedActionClicked(action);
                // Clicks are matched by id. Any id other than 1 or 2 only writes a console
                // message.
                if (action.Id == ActionIdPositive)
                {
                    // This branch does not finish the activity. What follows the Yes choice is
                    // left to ApiRequest.Logout.
                    ApiRequest.Logout(Activity);
                }
                else if (action.Id == ActionIdNegative)
                {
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
    }
}
