/*
 * Hosts the guided-step dialogs and supplies the helpers they use to build their actions. OnCreate
 * stores the activity in the static Instance and then reads the TypeDialog extra. Logout and
 * VerificationCode open their fragments directly, while AddTo and Speed first deserialize the
 * VideoData JSON extra into a video object and pass it to the fragment. Each Add* helper builds
 * one GuidedAction and appends it to the list that a fragment is filling.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Text;
using AndroidX.Fragment.App;
using AndroidX.Leanback.App;
using AndroidX.Leanback.Widget;
using Android.OS;
using Android.App;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.Ui.Activities.Base;
using PlayTubeTv.Ui.Activities.Options.Fragments;

namespace PlayTubeTv.Ui.Activities.Options
{
    [Activity(Icon = "@drawable/logo_banner", Logo = "@drawable/logo_banner", Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Landscape)]
    public class OptionsActivity : BaseActivity
    {
        /// <summary>
        /// Holds the most recently created instance, which the dialog fragments read while building
        /// their actions. It is set before any fragment is added, so it is ready when they call in.
        /// </summary>
        public static OptionsActivity Instance;
        protected override void OnCreate (Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate (savedInstanceState);
                SetContentView (Resource.Layout.cardview_options_layout);
                Instance = this;

                // A missing extra becomes an empty string. That matches none of the cases below,
                // so no fragment is added and only the layout is shown.
                var typeDialog = Intent?.GetStringExtra("TypeDialog") ?? "";
                if (typeDialog == "Logout")
                    GuidedStepSupportFragment.AddAsRoot (this, new LogOutDialog(), Resource.Id.right_fragment);
                else if (typeDialog == "VerificationCode")
                    GuidedStepSupportFragment.AddAsRoot(this, new VerificationCodeDialog(), Resource.Id.right_fragment);
                else
                {
                    var videoId = Intent?.GetStringExtra("VideoId") ?? "";
                    // The JSON is parsed with the shared deserializer settings for every type
                    // other than Logout and VerificationCode, even when the switch below then adds
                    // no fragment.
                    var dataVideo = JsonConvert.DeserializeObject<VideoDataObject>(Intent?.GetStringExtra("VideoData") ?? "", UserDetails.JsonSettingsDeserialize!);

                    switch (typeDialog)
                    {
                        case "AddTo":
                            GuidedStepSupportFragment.AddAsRoot(this, new AddToDialog(dataVideo), Resource.Id.right_fragment);
                            break;
                        case "Speed":
                            GuidedStepSupportFragment.AddAsRoot(this, new SpeedDialog(dataVideo), Resource.Id.right_fragment);
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack (exception);
            }
        }

        /// <summary>
        /// Adds a plain clickable action whose id the fragment reads back on click. On any
        /// exception the action is skipped and the error is reported.
        /// </summary>
        public void AddAction (Activity activity, IList<GuidedAction> actions, int id, string title, string desc = "")
        {
            try
            {
                var builder = new GuidedAction.Builder(activity);
                builder.Id(id);
                builder.Title(title);
                builder.Description(desc);
                actions.Add(builder.Build());
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack (exception);
            }
        }

        /// <summary>
        /// Works like AddAction but attaches subActions, which Leanback shows as a nested list
        /// under this entry. Clicks on those entries go to the fragment's sub-action handler.
        /// </summary>
        public void AddActionWithSub (Activity activity, IList<GuidedAction> actions, IList<GuidedAction> subActions, int id, string title, string desc)
        {
            try
            {
                var builder = new GuidedAction.Builder(activity);
                builder.Id(id);
                builder.Title(title);
                builder.Description(desc);
                builder.SubActions(subActions);
                actions.Add(builder.Build());
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack (exception);
            }
        }

        /// <summary>
        /// In Leanback, actions that share a check-set id act as one choice group. Here id becomes
        /// that check-set id and no action id is set, so clicks on these entries carry the
        /// builder's default id.
        /// </summary>
        public void AddCheckedAction (Activity activity, IList<GuidedAction> actions, int id, int iconResId, string title, string desc, bool check)
        {
            try
            {
                var builder = new GuidedAction.Builder(activity);
                builder.Title(title);
                builder.Description(desc);
                builder.Icon(iconResId);
                builder.CheckSetId(id);
                builder.Checked(check);
                actions.Add(builder.Build());
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack (exception);
            }
        }
         
        /// <summary>
        /// Builds an action whose description is editable text. editInputType is passed as its raw
        /// integer flags to choose the keyboard.
        /// </summary>
        public void AddInputAction (Activity activity, IList<GuidedAction> actions, int id, string title, string desc, InputTypes editInputType)
        {
            try
            {
                var builder = new GuidedAction.Builder(activity);
                builder.Id(id);
                builder.Title(title);
                builder.Description(desc);
                builder.DescriptionEditInputType((int)editInputType);
                builder.DescriptionEditable(true);
                actions.Add(builder.Build());
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack (exception);
            }
        }
    }
}
