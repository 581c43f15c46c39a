/*
 * Collects a numeric two-factor code and, when the server accepts it, completes the login and
 * opens the main tabbed screen. The single input action has id 100, and its description holds the
 * typed code. That code is sent with the device id through RequestsAsync.Auth.TwoFactorAsync while
 * a loading HUD is shown. A successful reply goes through SetDataLogin, which stores the session
 * in the client, UserDetails and the login cache. IsLogin is set after that, and the task's
 * activities are finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidHUD;
using AndroidX.Leanback.Widget;
using PlayTubeClient.Classes.Auth;
using PlayTubeClient.RestCalls;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.SQLite;
using PlayTubeTv.SQLite.DataTables;
using PlayTubeTv.Ui.Activities.Tab;

namespace PlayTubeTv.Ui.Activities.Options.Fragments
{
    public class VerificationCodeDialog : AndroidX.Leanback.App.GuidedStepSupportFragment
    {
        public VerificationCodeDialog()
        {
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
                string title = Activity.GetText(Resource.String.Lbl_Dialog_Verification_Code_Title);
                string breadcrumb = Activity.GetText(Resource.String.Lbl_Dialog_Verification_Code_Breadcrumb);
                string description = Activity.GetText(Resource.String.Lbl_Dialog_Verification_Code_Description);
                var icon = Context.GetDrawable(Resource.Drawable.icon_verif_code);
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

        // ==============================
        // Actions
        // ==============================
        #region Actions

        public override void OnCreateActions(IList<GuidedAction> actions, Android.OS.Bundle savedInstanceState)
        {
            try
            {
                base.OnCreateActions(actions, savedInstanceState);
                // ClassNumber combined with NumberFlagSigned gives a numeric keyboard that also
                // accepts a sign. Id 100 is the value checked on click.
                OptionsActivity.Instance.AddInputAction(Activity, actions, 100, Resources.GetString(Resource.String.Lbl_Verification), "", Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagSigned);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// As an async void override nothing awaits this method, so the outer try/catch is the only
        /// place its exceptions are reported, including those thrown after the await.
        /// </summary>
        public override async void OnGuidedActionClicked(GuidedAction action)
        {
            try
            {
                base.OnGuidedActionClicked(action);
                if (action.Id == 100)
                {
                    // An empty or blank code shows a warning dialog and sends no request.
                    if (!string.IsNullOrEmpty(action.Description) && !string.IsNullOrWhiteSpace(action.Description))
                    {
                        if (Methods.CheckConnectivity())
                        {
                            AndHUD.Shared.Show(Activity, Activity.GetText(Resource.String.Lbl_Loading));
                            (int apiStatus, var respond) = await RequestsAsync.Auth.TwoFactorAsync(action.Description, UserDetails.DeviceId);
                            if (apiStatus == 200)
                            {
                                if (respond is AuthTwoFactorObject auth)
                                {
                                    // Credentials are stored first. Then IsLogin is set and
                                    // TabbedMainActivity is launched, and FinishAffinity closes
                                    // this activity along with those below it in the same task.
                                    SetDataLogin(auth.Data);

                                    UserDetails.IsLogin = true;

                                    Context.StartActivity(new Android.Content.Intent(Context, typeof(TabbedMainActivity)));
                                    AndHUD.Shared.Dismiss(Activity);
                                    Activity.FinishAffinity();
                                }
                            }
                            else
                            {
                                // For a non-200 status, the text of an ErrorObject is shown in a
                                // warning dialog. The response is also passed to
                                // DisplayReportResult whatever its type.
                                if (respond is PlayTubeClient.Classes.Global.ErrorObject errorMessage)
                                {
                                    Methods.DialogPopup.InvokeAndShowDialog(Activity, Activity.GetText(Resource.String.Lbl_Warning), errorMessage.errors.ErrorText, Activity.GetText(Resource.String.Lbl_Ok));
                                }
                                Methods.DisplayReportResult(Activity, respond);
                            }

                            // Every path after the request reaches this line. The HUD is therefore
                            // dismissed even when the status is 200 but the response is not an
                            // AuthTwoFactorObject, and on success it is dismissed a second time.
                            AndHUD.Shared.Dismiss(Activity);
                        }
                        else
                        {
                            // Without connectivity only a short toast appears, with no HUD and no
                            // request.
                            Android.Widget.Toast.MakeText(Activity, Activity.GetText(Resource.String.Lbl_CheckYourInternetConnection), Android.Widget.ToastLength.Short)?.Show();
                        }
                    }
                    else
                    {
                        Methods.DialogPopup.InvokeAndShowDialog(Activity, Activity.GetText(Resource.String.Lbl_Warning), Activity.GetText(Resource.String.Lbl_Verification_Code_error), Activity.GetText(Resource.String.Lbl_Ok));
                    }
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

        #region SetDataLogin

        /// <summary>
        /// Copies the session id, user id and cookie into PlayTubeClient, UserDetails and the login
        /// cache, then saves them via InsertOrUpdateLogin_Credentials. Exceptions are reported, and
        /// any assignments made before a failure stay in place.
        /// </summary>
        internal static void SetDataLogin(AuthTwoFactor auth)
        {
            try
            {
                // ACCESS TOKEN
                var accessToken = auth.SessionId;
                PlayTubeClient.Current.AccessToken = accessToken;
                UserDetails.AccessToken = accessToken;
                // USER ID
                var user = auth.UserId;
                PlayTubeClient.InitializePlayTube.UserId = user;
                UserDetails.UserId = user;

                UserDetails.Status = "Active";
                UserDetails.Cookie = auth.Cookie;

                // This record is used only when the cache has no first entry. It takes Username,
                // Password and Email from whatever UserDetails already holds.
                var dataLogin = new LoginTb
                {
                    UserId = UserDetails.UserId,
                    AccessToken = UserDetails.AccessToken,
                    Cookie = UserDetails.Cookie,
                    Username = UserDetails.Username,
                    Password = UserDetails.Password,
                    Status = "Active",
                    Lang = "",
                    DeviceId = UserDetails.DeviceId,
                    Email = UserDetails.Email
                };
                var dbDatabase = new SqLiteDatabase();
                var cachedLogin = ListUtils.DataUserLoginList.FirstOrDefault();
                // An existing cached record keeps its other fields, such as username and password.
                // Only the user id, token, cookie and status are overwritten before it is saved.
                if (cachedLogin != null)
                {
                    cachedLogin.UserId = UserDetails.UserId;
                    cachedLogin.AccessToken = UserDetails.AccessToken;
                    cachedLogin.Cookie = UserDetails.Cookie;
                    cachedLogin.Status = "Active";

                    dbDatabase.InsertOrUpdateLogin_Credentials(cachedLogin);
                }
                else
                {
                    // Clearing first makes the new record the only cached entry.
                    ListUtils.DataUserLoginList.Clear();
                    ListUtils.DataUserLoginList.Add(dataLogin);
                    dbDatabase.InsertOrUpdateLogin_Credentials(dataLogin);
                }
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }
        #endregion
    }
}
