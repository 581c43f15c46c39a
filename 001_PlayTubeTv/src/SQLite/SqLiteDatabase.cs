using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using PlayTubeClient.Classes.Global;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Utils;
using PlayTubeTv.SQLite.DataTables;
using SQLite;

namespace PlayTubeTv.SQLite
{
    /// <summary>
    /// The app's local database in its files folder: the saved sign-in and the cached site settings.
    /// </summary>
    public class SqLiteDatabase
    {
        private static string DatabasePath => Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, "PlayTubeTv.db");

        private SQLiteConnection OpenConnection()
        {
            var connection = new SQLiteConnection(DatabasePath);
            connection.CreateTable<LoginTb>();
            connection.CreateTable<SettingsTb>();
            return connection;
        }

        /// <summary>Saves the sign-in: the one saved row is updated, or the row is added.</summary>
        public void InsertOrUpdateLogin_Credentials(LoginTb login)
        {
            try
            {
                using var connection = OpenConnection();
                var saved = connection.Table<LoginTb>().FirstOrDefault();
                if (saved == null)
                {
                    connection.Insert(login);
                    return;
                }

                login.AutoIdLogin = saved.AutoIdLogin;
                connection.Update(login);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        /// <summary>Loads the saved sign-in into UserDetails and ListUtils; null when there is none.</summary>
        public LoginTb Get_data_Login_Credentials()
        {
            try
            {
                using var connection = OpenConnection();
                var login = connection.Table<LoginTb>().FirstOrDefault();
                if (login == null)
                    return null;

                UserDetails.UserId = login.UserId;
                UserDetails.AccessToken = login.AccessToken;
                UserDetails.Cookie = login.Cookie;
                UserDetails.Username = login.Username;
                UserDetails.Password = login.Password;
                UserDetails.Status = login.Status;
                UserDetails.DeviceId = login.DeviceId;
                UserDetails.Email = login.Email;

                ListUtils.DataUserLoginList.Clear();
                ListUtils.DataUserLoginList.Add(login);
                return login;
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
                return null;
            }
        }

        /// <summary>Forgets the saved sign-in.</summary>
        public void DeleteLogin_Credentials()
        {
            try
            {
                using var connection = OpenConnection();
                connection.DeleteAll<LoginTb>();
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        public void InsertOrUpdateSettings(GetSettingsObject.SiteSettings settings)
        {
            try
            {
                using var connection = OpenConnection();
                connection.InsertOrReplace(new SettingsTb { AutoIdSettings = 1, SiteSettings = JsonConvert.SerializeObject(settings) });
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        /// <summary>The cached site settings, or null when none are saved.</summary>
        public GetSettingsObject.SiteSettings Get_Settings()
        {
            try
            {
                using var connection = OpenConnection();
                var row = connection.Find<SettingsTb>(1);
                return row == null ? null : JsonConvert.DeserializeObject<GetSettingsObject.SiteSettings>(row.SiteSettings);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
                return null;
            }
        }
    }
}
