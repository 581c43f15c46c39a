using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using AndroidHUD;
using AndroidX.Leanback.App;
using AndroidX.Leanback.Widget;
using PlayTubeClient.Classes.Auth;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.RestCalls;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.Ui.Activities.Base;
using PlayTubeTv.Ui.Activities.Options;
using PlayTubeTv.Ui.Activities.Options.Fragments;
using PlayTubeTv.Ui.Activities.Tab;

namespace PlayTubeTv.Ui.Activities.Auth
{
    /// <summary>
    /// The sign-in entry for a signed-out user: a guided step that takes the username and password.
    /// A reply with a session opens the main screen; a reply without one means the site asks for
    /// the two-factor code, which the verification dialog takes.
    /// </summary>
    [Activity(Icon = "@drawable/logo_banner", Logo = "@drawable/logo_banner", Theme = "@style/MyTheme", ScreenOrientation = ScreenOrientation.Landscape)]
    public class FirstActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.cardview_options_layout);
                GuidedStepSupportFragment.AddAsRoot(this, new SignInDialog(), Resource.Id.right_fragment);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        public class SignInDialog : GuidedStepSupportFragment
        {
            private const int UsernameId = 1, PasswordId = 2, SignInId = 3;

            public override GuidanceStylist.Guidance OnCreateGuidance(Bundle savedInstanceState)
            {
                try
                {
                    base.OnCreateGuidance(savedInstanceState);
                    return new GuidanceStylist.Guidance(Activity.GetText(Resource.String.Lbl_Login), Activity.GetText(Resource.String.Lbl_TextLogin), AppSettings.ApplicationName, Context.GetDrawable(Resource.Drawable.icon));
                }
                catch (Exception exception)
                {
                    Methods.DisplayReportResultTrack(exception);
                    return base.OnCreateGuidance(savedInstanceState);
                }
            }

            public override void OnCreateActions(IList<GuidedAction> actions, Bundle savedInstanceState)
            {
                try
                {
                    base.OnCreateActions(actions, savedInstanceState);
                    actions.Add(new GuidedAction.Builder(Activity).Id(UsernameId).Title(Activity.GetText(Resource.String.Lbl_Username)).Description("").DescriptionEditable(true).Build());
                    actions.Add(new GuidedAction.Builder(Activity).Id(PasswordId).Title(Activity.GetText(Resource.String.Lbl_Password)).Description("")
                        .DescriptionEditInputType((int)(Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword)).DescriptionEditable(true).Build());
                    actions.Add(new GuidedAction.Builder(Activity).Id(SignInId).Title(Activity.GetText(Resource.String.Lbl_SignIn)).Build());
                }
                catch (Exception exception)
                {
                    Methods.DisplayReportResultTrack(exception);
                }
            }

            public override async void OnGuidedActionClicked(GuidedAction action)
            {
                try
                {
                    base.OnGuidedActionClicked(action);
                    if (action.Id != SignInId)
                        return;

                    var username = Actions.FirstOrDefault(a => a.Id == UsernameId)?.Description;
                    var password = Actions.FirstOrDefault(a => a.Id == PasswordId)?.Description;
                    if (string.IsNullOrWhiteSpace(username) || string.IsNullOrWhiteSpace(password))
                    {
                        Methods.DialogPopup.InvokeAndShowDialog(Activity, Activity.GetText(Resource.String.Lbl_Warning), Activity.GetText(Resource.String.Lbl_Error_Login), Activity.GetText(Resource.String.Lbl_Ok));
                        return;
                    }

                    if (!Methods.CheckConnectivity())
                    {
                        Android.Widget.Toast.MakeText(Activity, Activity.GetText(Resource.String.Lbl_CheckYourInternetConnection), Android.Widget.ToastLength.Short)?.Show();
                        return;
                    }

                    AndHUD.Shared.Show(Activity, Activity.GetText(Resource.String.Lbl_Loading));
                    var (apiStatus, respond) = await RequestsAsync.Auth.RequestLoginAsync(username, password, UserDetails.DeviceId);
                    AndHUD.Shared.Dismiss(Activity);
                    if (apiStatus == 200 && respond is LoginObject login)
                    {
                        UserDetails.Username = username;
                        UserDetails.Password = password;
                        if (string.IsNullOrEmpty(login.data?.SessionId))
                        {
                            UserDetails.UserId = login.data?.UserId;
                            var intent = new Intent(Activity, typeof(OptionsActivity));
                            intent.PutExtra("TypeDialog", "VerificationCode");
                            Activity.StartActivity(intent);
                            return;
                        }

                        VerificationCodeDialog.SetDataLogin(new AuthTwoFactor { SessionId = login.data.SessionId, UserId = login.data.UserId });
                        UserDetails.IsLogin = true;
                        Activity.StartActivity(new Intent(Activity, typeof(TabbedMainActivity)));
                        Activity.FinishAffinity();
                    }
                    else
                    {
                        if (respond is ErrorObject errorMessage)
                            Methods.DialogPopup.InvokeAndShowDialog(Activity, Activity.GetText(Resource.String.Lbl_Warning), errorMessage.errors?.ErrorText, Activity.GetText(Resource.String.Lbl_Ok));
                        Methods.DisplayReportResult(Activity, respond);
                    }
                }
                catch (Exception exception)
                {
                    Methods.DisplayReportResultTrack(exception);
                }
            }
        }
    }
}
