using SQLite;

namespace PlayTubeTv.SQLite.DataTables
{
    /// <summary>
    /// The saved sign-in: one row, read at start into UserDetails.
    /// </summary>
    [Table("LoginTb")]
    public class LoginTb
    {
        [PrimaryKey, AutoIncrement]
        public int AutoIdLogin { get; set; }

        public string UserId { get; set; }
        public string AccessToken { get; set; }
        public string Cookie { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Status { get; set; }
        public string Lang { get; set; }
        public string DeviceId { get; set; }
        public string Email { get; set; }
    }

    /// <summary>
    /// The last site settings the server sent, kept as their JSON so the app has them before the
    /// next request answers.
    /// </summary>
    [Table("SettingsTb")]
    public class SettingsTb
    {
        [PrimaryKey]
        public int AutoIdSettings { get; set; }

        public string SiteSettings { get; set; }
    }
}
