/*
 * Binds a site-settings JSON response to plain Newtonsoft.Json classes: a root holding api_status,
 * api_version and data, where data carries a large site_settings object and a categories map.
 * Every scalar setting is declared as a string with a private backing field, a public property and
 * a JsonProperty attribute naming its exact key with NullValueHandling.Ignore, so a missing or
 * null key leaves the property null. The one key that can come in two shapes, sub_categories, goes
 * through SubCategoriesConverter into SubCategoriesUnion, and the branch is picked from the first
 * JSON token. SerializerSettingsHolder bundles that converter with date-handling options as one
 * shared settings object. No member converts or checks values, so numbers and switches stay text
 * until something parses them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Decoding;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Protection;

#pragma warning disable CS8618
#pragma warning disable CS8601
#pragma warning disable CS8603
#pragma warning disable CS8625

namespace PlayTubeClient.Classes.Global
{
    public class GetSettingsObject
    {
        /// <summary>
        /// Bound to api_status. The property is a string, so a numeric status such as 200 in the
        /// JSON is read as its text "200". Any comparison has to use that text or parse it first.
        /// </summary>
        private string _status;
        [JsonProperty("api_status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get { return _status; } set { _status = value; } }

        /// <summary>
        /// Bound to api_version at the root. SiteSettings also has a Version property, but it reads
        /// the key version inside site_settings. The two are separate keys at different levels and
        /// never overwrite each other.
        /// </summary>
        private string _version;
        [JsonProperty("api_version", NullValueHandling = NullValueHandling.Ignore)]
        public string Version { get { return _version; } set { _version = value; } }

        /// <summary>
        /// Stays null when data is missing or null, because NullValueHandling.Ignore skips the key.
        /// Code that reaches into Data.SiteSettings must check each level, since Config's own
        /// members can be null as well.
        /// </summary>
        private Config _data;
        [JsonProperty("data", NullValueHandling = NullValueHandling.Ignore)]
        public Config Data { get { return _data; } set { _data = value; } }

        /// <summary>
        /// Holds what sits under data: the site_settings object and a top-level categories map.
        /// With Newtonsoft's default missing-member handling, any other key under data has no
        /// matching property and is dropped without error.
        /// </summary>
        public class Config
        {
            /// <summary>
            /// Bound to data.site_settings. If the key is absent, SiteSettings stays null and none
            /// of its many properties are available. A caller cannot tell "no settings sent" from
            /// "settings sent as null".
            /// </summary>
            private SiteSettings _siteSettings;
            [JsonProperty("site_settings", NullValueHandling = NullValueHandling.Ignore)]
            public SiteSettings SiteSettings { get { return _siteSettings; } set { _siteSettings = value; } }

            /// <summary>
            /// Reads data.categories, which must be a JSON object whose values deserialize as
            /// strings. A JSON array here, even an empty one, cannot bind to a Dictionary and makes
            /// deserialization throw. sub_categories, by contrast, has a converter that accepts
            /// both an array and an object.
            /// </summary>
            private Dictionary<string, string> _categories;
            [JsonProperty("categories", NullValueHandling = NullValueHandling.Ignore)]
            public Dictionary<string, string> Categories { get { return _categories; } set { _categories = value; } }
        }

        /// <summary>
        /// Flat mirror of data.site_settings, with one string property per key and no logic. Adding
        /// a setting takes a field, a property and an attribute whose key text matches the
        /// server's. Newtonsoft tries an exact match first and then a case-insensitive one, so case
        /// may differ, but underscores and spelling must agree. Keys with no property are ignored,
        /// and properties whose keys are absent stay null.
        /// </summary>
        public class SiteSettings
        {
            /// <summary>
            /// The free-text keys from theme down to description bind one to one. An empty JSON
            /// string arrives as "", which differs from null: null appears only when the key is
            /// missing or sent as null.
            /// </summary>
            private string _theme;
            [JsonProperty("theme", NullValueHandling = NullValueHandling.Ignore)]
            public string Theme { get { return _theme; } set { _theme = value; } }

            /// <summary>
            /// Bound as a single string, not a list. Any separators inside the value are kept
            /// verbatim; nothing here splits it into words.
            /// </summary>
            private string _censoredWords;
            [JsonProperty("censored_words", NullValueHandling = NullValueHandling.Ignore)]
            public string CensoredWords { get { return _censoredWords; } set { _censoredWords = value; } }

            private string _title;
            [JsonProperty("title", NullValueHandling = NullValueHandling.Ignore)]
            public string Title { get { return _title; } set { _title = value; } }

            private string _name;
            [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
            public string Name { get { return _name; } set { _name = value; } }

            private string _keyword;
            [JsonProperty("keyword", NullValueHandling = NullValueHandling.Ignore)]
            public string Keyword { get { return _keyword; } set { _keyword = value; } }

            private string _email;
            [JsonProperty("email", NullValueHandling = NullValueHandling.Ignore)]
            public string Email { get { return _email; } set { _email = value; } }

            private string _description;
            [JsonProperty("description", NullValueHandling = NullValueHandling.Ignore)]
            public string Description { get { return _description; } set { _description = value; } }

            /// <summary>
            /// Like the rest, validation and recaptcha are typed as strings. Numeric JSON values
            /// such as 1 arrive as "1", so a check must compare against text or parse the value
            /// first.
            /// </summary>
            private string _validation;
            [JsonProperty("validation", NullValueHandling = NullValueHandling.Ignore)]
            public string Validation { get { return _validation; } set { _validation = value; } }

            private string _recaptcha;
            [JsonProperty("recaptcha", NullValueHandling = NullValueHandling.Ignore)]
            public string Recaptcha { get { return _recaptcha; } set { _recaptcha = value; } }

            /// <summary>
            /// Nothing in the class ties this key to recaptcha. Either one may be null while the
            /// other is set, so code that needs both must check both.
            /// </summary>
            private string _recaptchaKey;
            [JsonProperty("recaptcha_key", NullValueHandling = NullValueHandling.Ignore)]
            public string RecaptchaKey { get { return _recaptchaKey; } set { _recaptchaKey = value; } }

            private string _language;
            [JsonProperty("language", NullValueHandling = NullValueHandling.Ignore)]
            public string Language { get { return _language; } set { _language = value; } }

            /// <summary>
            /// The key text google_app_ID mixes case. Because Newtonsoft falls back to a
            /// case-insensitive match when no exact match exists, google_app_id from the server
            /// would still bind here.
            /// </summary>
            private string _googleAppId;
            [JsonProperty("google_app_ID", NullValueHandling = NullValueHandling.Ignore)]
            public string GoogleAppId { get { return _googleAppId; } set { _googleAppId = value; } }

            private string _googleAppKey;
            [JsonProperty("google_app_key", NullValueHandling = NullValueHandling.Ignore)]
            public string GoogleAppKey { get { return _googleAppKey; } set { _googleAppKey = value; } }

            /// <summary>
            /// Each id and key pair is two independent properties with nothing linking them. One
            /// can be present while its partner is null.
            /// </summary>
            private string _facebookAppId;
            [JsonProperty("facebook_app_ID", NullValueHandling = NullValueHandling.Ignore)]
            public string FacebookAppId { get { return _facebookAppId; } set { _facebookAppId = value; } }

            private string _facebookAppKey;
            [JsonProperty("facebook_app_key", NullValueHandling = NullValueHandling.Ignore)]
            public string FacebookAppKey { get { return _facebookAppKey; } set { _facebookAppKey = value; } }

            private string _twitterAppId;
            [JsonProperty("twitter_app_ID", NullValueHandling = NullValueHandling.Ignore)]
            public string TwitterAppId { get { return _twitterAppId; } set { _twitterAppId = value; } }

            private string _twitterAppKey;
            [JsonProperty("twitter_app_key", NullValueHandling = NullValueHandling.Ignore)]
            public string TwitterAppKey { get { return _twitterAppKey; } set { _twitterAppKey = value; } }

            /// <summary>
            /// Held exactly as received. Nothing trims or validates it, so surrounding whitespace
            /// in the JSON value is kept.
            /// </summary>
            private string _ytApi;
            [JsonProperty("yt_api", NullValueHandling = NullValueHandling.Ignore)]
            public string YtApi { get { return _ytApi; } set { _ytApi = value; } }

            private string _seoLink;
            [JsonProperty("seo_link", NullValueHandling = NullValueHandling.Ignore)]
            public string SeoLink { get { return _seoLink; } set { _seoLink = value; } }

            private string _commentSystem;
            [JsonProperty("comment_system", NullValueHandling = NullValueHandling.Ignore)]
            public string CommentSystem { get { return _commentSystem; } set { _commentSystem = value; } }

            /// <summary>
            /// The SMTP keys form a group of six plain strings that the serializer treats
            /// independently. No member checks that host, port and credentials are all present
            /// together.
            /// </summary>
            private string _smtpOrMail;
            [JsonProperty("smtp_or_mail", NullValueHandling = NullValueHandling.Ignore)]
            public string SmtpOrMail { get { return _smtpOrMail; } set { _smtpOrMail = value; } }

            private string _smtpHost;
            [JsonProperty("smtp_host", NullValueHandling = NullValueHandling.Ignore)]
            public string SmtpHost { get { return _smtpHost; } set { _smtpHost = value; } }

            private string _smtpUsername;
            [JsonProperty("smtp_username", NullValueHandling = NullValueHandling.Ignore)]
            public string SmtpUsername { get { return _smtpUsername; } set { _smtpUsername = value; } }

            private string _smtpPassword;
            [JsonProperty("smtp_password", NullValueHandling = NullValueHandling.Ignore)]
            public string SmtpPassword { get { return _smtpPassword; } set { _smtpPassword = value; } }

            private string _smtpEncryption;
            [JsonProperty("smtp_encryption", NullValueHandling = NullValueHandling.Ignore)]
            public string SmtpEncryption { get { return _smtpEncryption; } set { _smtpEncryption = value; } }

            /// <summary>
            /// The port is text. A JSON number such as 465 becomes "465", and a quoted "465" binds
            /// the same way. It has to be parsed, for example with int.TryParse, before it can be
            /// used as a number, and an empty string would fail that parse.
            /// </summary>
            private string _smtpPort;
            [JsonProperty("smtp_port", NullValueHandling = NullValueHandling.Ignore)]
            public string SmtpPort { get { return _smtpPort; } set { _smtpPort = value; } }

            private string _deleteAccount;
            [JsonProperty("delete_account", NullValueHandling = NullValueHandling.Ignore)]
            public string DeleteAccount { get { return _deleteAccount; } set { _deleteAccount = value; } }

            /// <summary>
            /// Site-wide totals are strings too. A JSON number such as 1250 becomes "1250" through
            /// the reader's invariant-culture conversion. Since no numeric conversion happens here,
            /// a very large count binds without overflow; the parse a reader chooses decides
            /// whether it fits.
            /// </summary>
            private string _totalVideos;
            [JsonProperty("total_videos", NullValueHandling = NullValueHandling.Ignore)]
            public string TotalVideos { get { return _totalVideos; } set { _totalVideos = value; } }

            private string _totalViews;
            [JsonProperty("total_views", NullValueHandling = NullValueHandling.Ignore)]
            public string TotalViews { get { return _totalViews; } set { _totalViews = value; } }

            private string _totalUsers;
            [JsonProperty("total_users", NullValueHandling = NullValueHandling.Ignore)]
            public string TotalUsers { get { return _totalUsers; } set { _totalUsers = value; } }

            private string _totalSubs;
            [JsonProperty("total_subs", NullValueHandling = NullValueHandling.Ignore)]
            public string TotalSubs { get { return _totalSubs; } set { _totalSubs = value; } }

            private string _totalComments;
            [JsonProperty("total_comments", NullValueHandling = NullValueHandling.Ignore)]
            public string TotalComments { get { return _totalComments; } set { _totalComments = value; } }

            private string _totalLikes;
            [JsonProperty("total_likes", NullValueHandling = NullValueHandling.Ignore)]
            public string TotalLikes { get { return _totalLikes; } set { _totalLikes = value; } }

            private string _totalDislikes;
            [JsonProperty("total_dislikes", NullValueHandling = NullValueHandling.Ignore)]
            public string TotalDislikes { get { return _totalDislikes; } set { _totalDislikes = value; } }

            private string _totalSaved;
            [JsonProperty("total_saved", NullValueHandling = NullValueHandling.Ignore)]
            public string TotalSaved { get { return _totalSaved; } set { _totalSaved = value; } }

            /// <summary>
            /// Timestamp-like keys such as this one stay raw text. Under
            /// SerializerSettingsHolder.Settings, DateParseHandling.None keeps an ISO-formatted
            /// string from being turned into a DateTime and re-formatted before it reaches a string
            /// property.
            /// </summary>
            private string _lastAdminCollection;
            [JsonProperty("last_admin_collection", NullValueHandling = NullValueHandling.Ignore)]
            public string LastAdminCollection { get { return _lastAdminCollection; } set { _lastAdminCollection = value; } }

            /// <summary>
            /// String properties accept only primitive JSON tokens. If the server sent an object or
            /// array for this key, deserialization would fail rather than store it. Structured data
            /// can only come through as text that is decoded separately.
            /// </summary>
            private string _userStatics;
            [JsonProperty("user_statics", NullValueHandling = NullValueHandling.Ignore)]
            public string UserStatics { get { return _userStatics; } set { _userStatics = value; } }

            private string _videosStatics;
            [JsonProperty("videos_statics", NullValueHandling = NullValueHandling.Ignore)]
            public string VideosStatics { get { return _videosStatics; } set { _videosStatics = value; } }

            /// <summary>
            /// The switch-like keys from upload_system to verification_badge are strings as well.
            /// Whatever values the server uses, such as "on" or 1, reach the property as text, with
            /// no mapping to bool.
            /// </summary>
            private string _uploadSystem;
            [JsonProperty("upload_system", NullValueHandling = NullValueHandling.Ignore)]
            public string UploadSystem { get { return _uploadSystem; } set { _uploadSystem = value; } }

            private string _importSystem;
            [JsonProperty("import_system", NullValueHandling = NullValueHandling.Ignore)]
            public string ImportSystem { get { return _importSystem; } set { _importSystem = value; } }

            private string _resizeVideo;
            [JsonProperty("resize_video", NullValueHandling = NullValueHandling.Ignore)]
            public string ResizeVideo { get { return _resizeVideo; } set { _resizeVideo = value; } }

            private string _autoplaySystem;
            [JsonProperty("autoplay_system", NullValueHandling = NullValueHandling.Ignore)]
            public string AutoplaySystem { get { return _autoplaySystem; } set { _autoplaySystem = value; } }

            private string _embedSystem;
            [JsonProperty("embed_system", NullValueHandling = NullValueHandling.Ignore)]
            public string EmbedSystem { get { return _embedSystem; } set { _embedSystem = value; } }

            private string _historySystem;
            [JsonProperty("history_system", NullValueHandling = NullValueHandling.Ignore)]
            public string HistorySystem { get { return _historySystem; } set { _historySystem = value; } }

            private string _userRegistration;
            [JsonProperty("user_registration", NullValueHandling = NullValueHandling.Ignore)]
            public string UserRegistration { get { return _userRegistration; } set { _userRegistration = value; } }

            private string _verificationBadge;
            [JsonProperty("verification_badge", NullValueHandling = NullValueHandling.Ignore)]
            public string VerificationBadge { get { return _verificationBadge; } set { _verificationBadge = value; } }

            /// <summary>
            /// A count held as text. int.TryParse handles an empty string or a non-numeric value
            /// without throwing, while int.Parse would throw on either.
            /// </summary>
            private string _commentsDefaultNum;
            [JsonProperty("comments_default_num", NullValueHandling = NullValueHandling.Ignore)]
            public string CommentsDefaultNum { get { return _commentsDefaultNum; } set { _commentsDefaultNum = value; } }

            private string _vimeoApiKey;
            [JsonProperty("vimeo_api_key", NullValueHandling = NullValueHandling.Ignore)]
            public string VimeoApiKey { get { return _vimeoApiKey; } set { _vimeoApiKey = value; } }

            /// <summary>
            /// The login keys are independent strings. The client sees whatever the server sends
            /// and gets no derived "enabled" value from this class.
            /// </summary>
            private string _fbLogin;
            [JsonProperty("fb_login", NullValueHandling = NullValueHandling.Ignore)]
            public string FbLogin { get { return _fbLogin; } set { _fbLogin = value; } }

            private string _twLogin;
            [JsonProperty("tw_login", NullValueHandling = NullValueHandling.Ignore)]
            public string TwLogin { get { return _twLogin; } set { _twLogin = value; } }

            private string _plusLogin;
            [JsonProperty("plus_login", NullValueHandling = NullValueHandling.Ignore)]
            public string PlusLogin { get { return _plusLogin; } set { _plusLogin = value; } }

            /// <summary>
            /// The wowonder_* group: six strings bound separately. Domain and image values are kept
            /// as received, with no URI parsing, so malformed text still binds.
            /// </summary>
            private string _wowonderAppId;
            [JsonProperty("wowonder_app_ID", NullValueHandling = NullValueHandling.Ignore)]
            public string WowonderAppId { get { return _wowonderAppId; } set { _wowonderAppId = value; } }

            private string _wowonderAppKey;
            [JsonProperty("wowonder_app_key", NullValueHandling = NullValueHandling.Ignore)]
            public string WowonderAppKey { get { return _wowonderAppKey; } set { _wowonderAppKey = value; } }

            private string _wowonderDomainUri;
            [JsonProperty("wowonder_domain_uri", NullValueHandling = NullValueHandling.Ignore)]
            public string WowonderDomainUri { get { return _wowonderDomainUri; } set { _wowonderDomainUri = value; } }

            private string _wowonderSiteName;
            [JsonProperty("wowonder_site_name", NullValueHandling = NullValueHandling.Ignore)]
            public string WowonderSiteName { get { return _wowonderSiteName; } set { _wowonderSiteName = value; } }

            private string _wowonderLogin;
            [JsonProperty("wowonder_login", NullValueHandling = NullValueHandling.Ignore)]
            public string WowonderLogin { get { return _wowonderLogin; } set { _wowonderLogin = value; } }

            private string _wowonderImg;
            [JsonProperty("wowonder_img", NullValueHandling = NullValueHandling.Ignore)]
            public string WowonderImg { get { return _wowonderImg; } set { _wowonderImg = value; } }

            private string _google;
            [JsonProperty("google", NullValueHandling = NullValueHandling.Ignore)]
            public string Google { get { return _google; } set { _google = value; } }

            private string _lastCreatedSitemap;
            [JsonProperty("last_created_sitemap", NullValueHandling = NullValueHandling.Ignore)]
            public string LastCreatedSitemap { get { return _lastCreatedSitemap; } set { _lastCreatedSitemap = value; } }

            /// <summary>
            /// Bound to is_ok as a string. Like the other switches, it carries no bool semantics
            /// here.
            /// </summary>
            private string _isOk;
            [JsonProperty("is_ok", NullValueHandling = NullValueHandling.Ignore)]
            public string IsOk { get { return _isOk; } set { _isOk = value; } }

            /// <summary>
            /// Prices are text. When parsing, use CultureInfo.InvariantCulture: "9.99" then reads
            /// as 9.99, while a culture that uses a comma decimal separator could misread it or
            /// fail.
            /// </summary>
            private string _proPkgPrice;
            [JsonProperty("pro_pkg_price", NullValueHandling = NullValueHandling.Ignore)]
            public string ProPkgPrice { get { return _proPkgPrice; } set { _proPkgPrice = value; } }

            private string _paymentCurrency;
            [JsonProperty("payment_currency", NullValueHandling = NullValueHandling.Ignore)]
            public string PaymentCurrency { get { return _paymentCurrency; } set { _paymentCurrency = value; } }

            private string _goPro;
            [JsonProperty("go_pro", NullValueHandling = NullValueHandling.Ignore)]
            public string GoPro { get { return _goPro; } set { _goPro = value; } }

            /// <summary>
            /// The id, secret and mode keys bind to three independent strings. The mode value is
            /// not mapped to an enum, so any text the server sends is accepted.
            /// </summary>
            private string _paypalId;
            [JsonProperty("paypal_id", NullValueHandling = NullValueHandling.Ignore)]
            public string PaypalId { get { return _paypalId; } set { _paypalId = value; } }

            private string _paypalSecret;
            [JsonProperty("paypal_secret", NullValueHandling = NullValueHandling.Ignore)]
            public string PaypalSecret { get { return _paypalSecret; } set { _paypalSecret = value; } }

            private string _paypalMode;
            [JsonProperty("paypal_mode", NullValueHandling = NullValueHandling.Ignore)]
            public string PaypalMode { get { return _paypalMode; } set { _paypalMode = value; } }

            /// <summary>
            /// Like other date-like keys, this is kept verbatim as a string under the shared
            /// settings' DateParseHandling.None.
            /// </summary>
            private string _lastBackup;
            [JsonProperty("last_backup", NullValueHandling = NullValueHandling.Ignore)]
            public string LastBackup { get { return _lastBackup; } set { _lastBackup = value; } }

            private string _userAds;
            [JsonProperty("user_ads", NullValueHandling = NullValueHandling.Ignore)]
            public string UserAds { get { return _userAds; } set { _userAds = value; } }

            private string _rssExport;
            [JsonProperty("rss_export", NullValueHandling = NullValueHandling.Ignore)]
            public string RssExport { get { return _rssExport; } set { _rssExport = value; } }

            /// <summary>
            /// An upload size held as text with no unit stated in this class. A JSON number binds
            /// as its digits, and nothing here converts or scales it.
            /// </summary>
            private string _maxUpload;
            [JsonProperty("max_upload", NullValueHandling = NullValueHandling.Ignore)]
            public string MaxUpload { get { return _maxUpload; } set { _maxUpload = value; } }

            /// <summary>
            /// The first object-storage group: a switch, a bucket name, two keys and region. The
            /// region key here is plain region. The second storage group further down uses a _2
            /// suffix and binds separately.
            /// </summary>
            private string _s3Upload;
            [JsonProperty("s3_upload", NullValueHandling = NullValueHandling.Ignore)]
            public string S3Upload { get { return _s3Upload; } set { _s3Upload = value; } }

            private string _s3BucketName;
            [JsonProperty("s3_bucket_name", NullValueHandling = NullValueHandling.Ignore)]
            public string S3BucketName { get { return _s3BucketName; } set { _s3BucketName = value; } }

            private string _amazoneS3Key;
            [JsonProperty("amazone_s3_key", NullValueHandling = NullValueHandling.Ignore)]
            public string AmazoneS3Key { get { return _amazoneS3Key; } set { _amazoneS3Key = value; } }

            private string _amazoneS3SKey;
            [JsonProperty("amazone_s3_s_key", NullValueHandling = NullValueHandling.Ignore)]
            public string AmazoneS3SKey { get { return _amazoneS3SKey; } set { _amazoneS3SKey = value; } }

            private string _region;
            [JsonProperty("region", NullValueHandling = NullValueHandling.Ignore)]
            public string Region { get { return _region; } set { _region = value; } }

            /// <summary>
            /// ad_v_price, ad_c_price and pub_price are price strings. The same invariant-culture
            /// parsing applies as for pro_pkg_price.
            /// </summary>
            private string _adVPrice;
            [JsonProperty("ad_v_price", NullValueHandling = NullValueHandling.Ignore)]
            public string AdVPrice { get { return _adVPrice; } set { _adVPrice = value; } }

            private string _adCPrice;
            [JsonProperty("ad_c_price", NullValueHandling = NullValueHandling.Ignore)]
            public string AdCPrice { get { return _adCPrice; } set { _adCPrice = value; } }

            private string _pubPrice;
            [JsonProperty("pub_price", NullValueHandling = NullValueHandling.Ignore)]
            public string PubPrice { get { return _pubPrice; } set { _pubPrice = value; } }

            /// <summary>
            /// Bound to usr_v_mon as a plain string.
            /// </summary>
            private string _usrVMon;
            [JsonProperty("usr_v_mon", NullValueHandling = NullValueHandling.Ignore)]
            public string UsrVMon { get { return _usrVMon; } set { _usrVMon = value; } }

            private string _appsApiId;
            [JsonProperty("apps_api_id", NullValueHandling = NullValueHandling.Ignore)]
            public string AppsApiId { get { return _appsApiId; } set { _appsApiId = value; } }

            private string _appsApiKey;
            [JsonProperty("apps_api_key", NullValueHandling = NullValueHandling.Ignore)]
            public string AppsApiKey { get { return _appsApiKey; } set { _appsApiKey = value; } }

            /// <summary>
            /// The switch and the binary path are separate strings. A path containing backslashes
            /// arrives unescaped, because JSON string escaping is undone by the reader.
            /// </summary>
            private string _ffmpegSystem;
            [JsonProperty("ffmpeg_system", NullValueHandling = NullValueHandling.Ignore)]
            public string FfmpegSystem { get { return _ffmpegSystem; } set { _ffmpegSystem = value; } }

            private string _ffmpegBinaryFile;
            [JsonProperty("ffmpeg_binary_file", NullValueHandling = NullValueHandling.Ignore)]
            public string FfmpegBinaryFile { get { return _ffmpegBinaryFile; } set { _ffmpegBinaryFile = value; } }

            /// <summary>
            /// The per-user upload and import limits are text and are independent of max_upload and
            /// the per-tier limits further down.
            /// </summary>
            private string _userMaxUpload;
            [JsonProperty("user_max_upload", NullValueHandling = NullValueHandling.Ignore)]
            public string UserMaxUpload { get { return _userMaxUpload; } set { _userMaxUpload = value; } }

            private string _userMaxImport;
            [JsonProperty("user_max_import", NullValueHandling = NullValueHandling.Ignore)]
            public string UserMaxImport { get { return _userMaxImport; } set { _userMaxImport = value; } }

            private string _convertSpeed;
            [JsonProperty("convert_speed", NullValueHandling = NullValueHandling.Ignore)]
            public string ConvertSpeed { get { return _convertSpeed; } set { _convertSpeed = value; } }

            private string _nightMode;
            [JsonProperty("night_mode", NullValueHandling = NullValueHandling.Ignore)]
            public string NightMode { get { return _nightMode; } set { _nightMode = value; } }

            private string _server;
            [JsonProperty("server", NullValueHandling = NullValueHandling.Ignore)]
            public string Server { get { return _server; } set { _server = value; } }

            private string _articleSystem;
            [JsonProperty("article_system", NullValueHandling = NullValueHandling.Ignore)]
            public string ArticleSystem { get { return _articleSystem; } set { _articleSystem = value; } }

            /// <summary>
            /// The FTP group of seven strings. Host, credentials, endpoint and path bind
            /// independently, so any subset may be present.
            /// </summary>
            private string _ftpHost;
            [JsonProperty("ftp_host", NullValueHandling = NullValueHandling.Ignore)]
            public string FtpHost { get { return _ftpHost; } set { _ftpHost = value; } }

            /// <summary>
            /// Text like smtp_port: a JSON number 21 becomes "21" and needs parsing before use.
            /// </summary>
            private string _ftpPort;
            [JsonProperty("ftp_port", NullValueHandling = NullValueHandling.Ignore)]
            public string FtpPort { get { return _ftpPort; } set { _ftpPort = value; } }

            private string _ftpUsername;
            [JsonProperty("ftp_username", NullValueHandling = NullValueHandling.Ignore)]
            public string FtpUsername { get { return _ftpUsername; } set { _ftpUsername = value; } }

            private string _ftpPassword;
            [JsonProperty("ftp_password", NullValueHandling = NullValueHandling.Ignore)]
            public string FtpPassword { get { return _ftpPassword; } set { _ftpPassword = value; } }

            private string _ftpUpload;
            [JsonProperty("ftp_upload", NullValueHandling = NullValueHandling.Ignore)]
            public string FtpUpload { get { return _ftpUpload; } set { _ftpUpload = value; } }

            private string _ftpEndpoint;
            [JsonProperty("ftp_endpoint", NullValueHandling = NullValueHandling.Ignore)]
            public string FtpEndpoint { get { return _ftpEndpoint; } set { _ftpEndpoint = value; } }

            /// <summary>
            /// Kept exactly as sent, including any leading or trailing slash. Nothing here
            /// normalizes it.
            /// </summary>
            private string _ftpPath;
            [JsonProperty("ftp_path", NullValueHandling = NullValueHandling.Ignore)]
            public string FtpPath { get { return _ftpPath; } set { _ftpPath = value; } }

            private string _watermark;
            [JsonProperty("watermark", NullValueHandling = NullValueHandling.Ignore)]
            public string Watermark { get { return _watermark; } set { _watermark = value; } }

            private string _downloadVideos;
            [JsonProperty("download_videos", NullValueHandling = NullValueHandling.Ignore)]
            public string DownloadVideos { get { return _downloadVideos; } set { _downloadVideos = value; } }

            private string _facebookImport;
            [JsonProperty("facebook_import", NullValueHandling = NullValueHandling.Ignore)]
            public string FacebookImport { get { return _facebookImport; } set { _facebookImport = value; } }

            private string _donateSystem;
            [JsonProperty("donate_system", NullValueHandling = NullValueHandling.Ignore)]
            public string DonateSystem { get { return _donateSystem; } set { _donateSystem = value; } }

            private string _approveVideos;
            [JsonProperty("approve_videos", NullValueHandling = NullValueHandling.Ignore)]
            public string ApproveVideos { get { return _approveVideos; } set { _approveVideos = value; } }

            /// <summary>
            /// A limit stored as text. An empty or non-numeric value still binds and only fails
            /// when something parses it.
            /// </summary>
            private string _videosUploadLimit;
            [JsonProperty("videos_upload_limit", NullValueHandling = NullValueHandling.Ignore)]
            public string VideosUploadLimit { get { return _videosUploadLimit; } set { _videosUploadLimit = value; } }

            private string _sellVideosSystem;
            [JsonProperty("sell_videos_system", NullValueHandling = NullValueHandling.Ignore)]
            public string SellVideosSystem { get { return _sellVideosSystem; } set { _sellVideosSystem = value; } }

            /// <summary>
            /// Commission-style values such as this one are numeric text. Parsing "30" gives 30;
            /// whether that is a percentage is not settled by this class.
            /// </summary>
            private string _adminComSellVideos;
            [JsonProperty("admin_com_sell_videos", NullValueHandling = NullValueHandling.Ignore)]
            public string AdminComSellVideos { get { return _adminComSellVideos; } set { _adminComSellVideos = value; } }

            private string _whoSell;
            [JsonProperty("who_sell", NullValueHandling = NullValueHandling.Ignore)]
            public string WhoSell { get { return _whoSell; } set { _whoSell = value; } }

            /// <summary>
            /// The key text is auto_approve_ with a trailing underscore, and matching needs that
            /// underscore. A key auto_approve without it would not bind here even with the
            /// case-insensitive fallback.
            /// </summary>
            private string _autoApprove;
            [JsonProperty("auto_approve_", NullValueHandling = NullValueHandling.Ignore)]
            public string AutoApprove { get { return _autoApprove; } set { _autoApprove = value; } }

            private string _comType;
            [JsonProperty("com_type", NullValueHandling = NullValueHandling.Ignore)]
            public string ComType { get { return _comType; } set { _comType = value; } }

            private string _uploadSystemType;
            [JsonProperty("upload_system_type", NullValueHandling = NullValueHandling.Ignore)]
            public string UploadSystemType { get { return _uploadSystemType; } set { _uploadSystemType = value; } }

            /// <summary>
            /// Three upload limits (all users, free users, pro users) bound to separate keys. They
            /// are independent strings, and no member picks one of them for a given user.
            /// </summary>
            private string _maxUploadAllUsers;
            [JsonProperty("max_upload_all_users", NullValueHandling = NullValueHandling.Ignore)]
            public string MaxUploadAllUsers { get { return _maxUploadAllUsers; } set { _maxUploadAllUsers = value; } }

            private string _maxUploadFreeUsers;
            [JsonProperty("max_upload_free_users", NullValueHandling = NullValueHandling.Ignore)]
            public string MaxUploadFreeUsers { get { return _maxUploadFreeUsers; } set { _maxUploadFreeUsers = value; } }

            private string _maxUploadProUsers;
            [JsonProperty("max_upload_pro_users", NullValueHandling = NullValueHandling.Ignore)]
            public string MaxUploadProUsers { get { return _maxUploadProUsers; } set { _maxUploadProUsers = value; } }

            private string _playerType;
            [JsonProperty("player_type", NullValueHandling = NullValueHandling.Ignore)]
            public string PlayerType { get { return _playerType; } set { _playerType = value; } }

            private string _twoFactorSetting;
            [JsonProperty("two_factor_setting", NullValueHandling = NullValueHandling.Ignore)]
            public string TwoFactorSetting { get { return _twoFactorSetting; } set { _twoFactorSetting = value; } }

            /// <summary>
            /// A count as text. A JSON number such as 3 arrives as "3".
            /// </summary>
            private string _queueCount;
            [JsonProperty("queue_count", NullValueHandling = NullValueHandling.Ignore)]
            public string QueueCount { get { return _queueCount; } set { _queueCount = value; } }

            private string _popularChannels;
            [JsonProperty("popular_channels", NullValueHandling = NullValueHandling.Ignore)]
            public string PopularChannels { get { return _popularChannels; } set { _popularChannels = value; } }

            private string _twitchApi;
            [JsonProperty("twitch_api", NullValueHandling = NullValueHandling.Ignore)]
            public string TwitchApi { get { return _twitchApi; } set { _twitchApi = value; } }

            private string _twitchImport;
            [JsonProperty("twitch_import", NullValueHandling = NullValueHandling.Ignore)]
            public string TwitchImport { get { return _twitchImport; } set { _twitchImport = value; } }

            private string _geoBlocking;
            [JsonProperty("geo_blocking", NullValueHandling = NullValueHandling.Ignore)]
            public string GeoBlocking { get { return _geoBlocking; } set { _geoBlocking = value; } }

            /// <summary>
            /// Bound to server_key as received, with no transformation. Like every other string
            /// here, it is null when the key is missing.
            /// </summary>
            private string _serverKey;
            [JsonProperty("server_key", NullValueHandling = NullValueHandling.Ignore)]
            public string ServerKey { get { return _serverKey; } set { _serverKey = value; } }

            private string _earnFromAds;
            [JsonProperty("earn_from_ads", NullValueHandling = NullValueHandling.Ignore)]
            public string EarnFromAds { get { return _earnFromAds; } set { _earnFromAds = value; } }

            /// <summary>
            /// push, push_id and push_key bind independently, so the switch can be present while
            /// the id or key is null.
            /// </summary>
            private string _push;
            [JsonProperty("push", NullValueHandling = NullValueHandling.Ignore)]
            public string Push { get { return _push; } set { _push = value; } }

            private string _pushId;
            [JsonProperty("push_id", NullValueHandling = NullValueHandling.Ignore)]
            public string PushId { get { return _pushId; } set { _pushId = value; } }

            private string _pushKey;
            [JsonProperty("push_key", NullValueHandling = NullValueHandling.Ignore)]
            public string PushKey { get { return _pushKey; } set { _pushKey = value; } }

            /// <summary>
            /// A numeric limit as text. A reader that needs an int must parse it and handle empty
            /// or missing values.
            /// </summary>
            private string _videosLoadLimit;
            [JsonProperty("videos_load_limit", NullValueHandling = NullValueHandling.Ignore)]
            public string VideosLoadLimit { get { return _videosLoadLimit; } set { _videosLoadLimit = value; } }

            private string _demoVideo;
            [JsonProperty("demo_video", NullValueHandling = NullValueHandling.Ignore)]
            public string DemoVideo { get { return _demoVideo; } set { _demoVideo = value; } }

            private string _allCreateArticles;
            [JsonProperty("all_create_articles", NullValueHandling = NullValueHandling.Ignore)]
            public string AllCreateArticles { get { return _allCreateArticles; } set { _allCreateArticles = value; } }

            private string _moviesVideos;
            [JsonProperty("movies_videos", NullValueHandling = NullValueHandling.Ignore)]
            public string MoviesVideos { get { return _moviesVideos; } set { _moviesVideos = value; } }

            private string _dailymotionId;
            [JsonProperty("dailymotion_id", NullValueHandling = NullValueHandling.Ignore)]
            public string DailymotionId { get { return _dailymotionId; } set { _dailymotionId = value; } }

            /// <summary>
            /// Reads version inside site_settings, separate from the root's api_version. Both are
            /// plain strings with no version parsing.
            /// </summary>
            private string _version;
            [JsonProperty("version", NullValueHandling = NullValueHandling.Ignore)]
            public string Version { get { return _version; } set { _version = value; } }

            private string _popUp18;
            [JsonProperty("pop_up_18", NullValueHandling = NullValueHandling.Ignore)]
            public string PopUp18 { get { return _popUp18; } set { _popUp18 = value; } }

            /// <summary>
            /// time_18 is text. Any duration it holds is parsed by whoever reads it, since the
            /// class does no conversion.
            /// </summary>
            private string _time18;
            [JsonProperty("time_18", NullValueHandling = NullValueHandling.Ignore)]
            public string Time18 { get { return _time18; } set { _time18 = value; } }

            private string _okImport;
            [JsonProperty("ok_import", NullValueHandling = NullValueHandling.Ignore)]
            public string OkImport { get { return _okImport; } set { _okImport = value; } }

            private string _gifSystem;
            [JsonProperty("gif_system", NullValueHandling = NullValueHandling.Ignore)]
            public string GifSystem { get { return _gifSystem; } set { _gifSystem = value; } }

            private string _blockSystem;
            [JsonProperty("block_system", NullValueHandling = NullValueHandling.Ignore)]
            public string BlockSystem { get { return _blockSystem; } set { _blockSystem = value; } }

            /// <summary>
            /// The spaces group: a switch, a name, a key, a secret and a region as five independent
            /// strings.
            /// </summary>
            private string _spaces;
            [JsonProperty("spaces", NullValueHandling = NullValueHandling.Ignore)]
            public string Spaces { get { return _spaces; } set { _spaces = value; } }

            private string _spaceName;
            [JsonProperty("space_name", NullValueHandling = NullValueHandling.Ignore)]
            public string SpaceName { get { return _spaceName; } set { _spaceName = value; } }

            private string _spacesKey;
            [JsonProperty("spaces_key", NullValueHandling = NullValueHandling.Ignore)]
            public string SpacesKey { get { return _spacesKey; } set { _spacesKey = value; } }

            private string _spacesSecret;
            [JsonProperty("spaces_secret", NullValueHandling = NullValueHandling.Ignore)]
            public string SpacesSecret { get { return _spacesSecret; } set { _spacesSecret = value; } }

            private string _spaceRegion;
            [JsonProperty("space_region", NullValueHandling = NullValueHandling.Ignore)]
            public string SpaceRegion { get { return _spaceRegion; } set { _spaceRegion = value; } }

            /// <summary>
            /// Bound to a nested object rather than a string. Only the ten currency codes declared
            /// in CurrencySymbolArray have properties, so symbols for other codes in the JSON are
            /// dropped. If the server sent an array here instead of an object, deserialization
            /// would throw.
            /// </summary>
            private CurrencySymbolArray _currencySymbolArray;
            [JsonProperty("currency_symbol_array", NullValueHandling = NullValueHandling.Ignore)]
            public CurrencySymbolArray CurrencySymbolArray { get { return _currencySymbolArray; } set { _currencySymbolArray = value; } }

            /// <summary>
            /// Expects a JSON array of strings. An empty array gives an empty list, a missing key
            /// gives null, and a JSON object here would make deserialization fail.
            /// </summary>
            private List<string> _currencyArray;
            [JsonProperty("currency_array", NullValueHandling = NullValueHandling.Ignore)]
            public List<string> CurrencyArray { get { return _currencyArray; } set { _currencyArray = value; } }

            /// <summary>
            /// Each payment path has its own currency key. These are separate strings, so
            /// paypal_currency, checkout_currency and stripe_currency can differ from one another
            /// and from payment_currency.
            /// </summary>
            private string _paypalCurrency;
            [JsonProperty("paypal_currency", NullValueHandling = NullValueHandling.Ignore)]
            public string PaypalCurrency { get { return _paypalCurrency; } set { _paypalCurrency = value; } }

            private string _checkoutCurrency;
            [JsonProperty("checkout_currency", NullValueHandling = NullValueHandling.Ignore)]
            public string CheckoutCurrency { get { return _checkoutCurrency; } set { _checkoutCurrency = value; } }

            /// <summary>
            /// The checkout group: switch, mode, seller id and publishable and private keys, each
            /// bound separately with no cross-checks.
            /// </summary>
            private string _checkoutPayment;
            [JsonProperty("checkout_payment", NullValueHandling = NullValueHandling.Ignore)]
            public string CheckoutPayment { get { return _checkoutPayment; } set { _checkoutPayment = value; } }

            private string _checkoutMode;
            [JsonProperty("checkout_mode", NullValueHandling = NullValueHandling.Ignore)]
            public string CheckoutMode { get { return _checkoutMode; } set { _checkoutMode = value; } }

            private string _checkoutSellerId;
            [JsonProperty("checkout_seller_id", NullValueHandling = NullValueHandling.Ignore)]
            public string CheckoutSellerId { get { return _checkoutSellerId; } set { _checkoutSellerId = value; } }

            private string _checkoutPublishableKey;
            [JsonProperty("checkout_publishable_key", NullValueHandling = NullValueHandling.Ignore)]
            public string CheckoutPublishableKey { get { return _checkoutPublishableKey; } set { _checkoutPublishableKey = value; } }

            private string _checkoutPrivateKey;
            [JsonProperty("checkout_private_key", NullValueHandling = NullValueHandling.Ignore)]
            public string CheckoutPrivateKey { get { return _checkoutPrivateKey; } set { _checkoutPrivateKey = value; } }

            /// <summary>
            /// credit_card and the stripe_* keys are independent strings. The switch being present
            /// says nothing about whether the ids or keys arrived.
            /// </summary>
            private string _creditCard;
            [JsonProperty("credit_card", NullValueHandling = NullValueHandling.Ignore)]
            public string CreditCard { get { return _creditCard; } set { _creditCard = value; } }

            private string _stripeCurrency;
            [JsonProperty("stripe_currency", NullValueHandling = NullValueHandling.Ignore)]
            public string StripeCurrency { get { return _stripeCurrency; } set { _stripeCurrency = value; } }

            private string _stripeSecret;
            [JsonProperty("stripe_secret", NullValueHandling = NullValueHandling.Ignore)]
            public string StripeSecret { get { return _stripeSecret; } set { _stripeSecret = value; } }

            private string _stripeId;
            [JsonProperty("stripe_id", NullValueHandling = NullValueHandling.Ignore)]
            public string StripeId { get { return _stripeId; } set { _stripeId = value; } }

            /// <summary>
            /// The bank keys hold free text. Line breaks or markup inside the JSON strings arrive
            /// unchanged.
            /// </summary>
            private string _bankPayment;
            [JsonProperty("bank_payment", NullValueHandling = NullValueHandling.Ignore)]
            public string BankPayment { get { return _bankPayment; } set { _bankPayment = value; } }

            private string _bankTransferNote;
            [JsonProperty("bank_transfer_note", NullValueHandling = NullValueHandling.Ignore)]
            public string BankTransferNote { get { return _bankTransferNote; } set { _bankTransferNote = value; } }

            /// <summary>
            /// Bound as text like the other subscription keys. The commission key that follows is
            /// also numeric text.
            /// </summary>
            private string _payedSubscribers;
            [JsonProperty("payed_subscribers", NullValueHandling = NullValueHandling.Ignore)]
            public string PayedSubscribers { get { return _payedSubscribers; } set { _payedSubscribers = value; } }

            private string _adminComSubscribers;
            [JsonProperty("admin_com_subscribers", NullValueHandling = NullValueHandling.Ignore)]
            public string AdminComSubscribers { get { return _adminComSubscribers; } set { _adminComSubscribers = value; } }

            private string _bankDescription;
            [JsonProperty("bank_description", NullValueHandling = NullValueHandling.Ignore)]
            public string BankDescription { get { return _bankDescription; } set { _bankDescription = value; } }

            private string _langModal;
            [JsonProperty("lang_modal", NullValueHandling = NullValueHandling.Ignore)]
            public string LangModal { get { return _langModal; } set { _langModal = value; } }

            private string _whoUpload;
            [JsonProperty("who_upload", NullValueHandling = NullValueHandling.Ignore)]
            public string WhoUpload { get { return _whoUpload; } set { _whoUpload = value; } }

            private string _reportCopyright;
            [JsonProperty("report_copyright", NullValueHandling = NullValueHandling.Ignore)]
            public string ReportCopyright { get { return _reportCopyright; } set { _reportCopyright = value; } }

            private string _userMonApprove;
            [JsonProperty("user_mon_approve", NullValueHandling = NullValueHandling.Ignore)]
            public string UserMonApprove { get { return _userMonApprove; } set { _userMonApprove = value; } }

            private string _requireLogin;
            [JsonProperty("require_login", NullValueHandling = NullValueHandling.Ignore)]
            public string RequireLogin { get { return _requireLogin; } set { _requireLogin = value; } }

            /// <summary>
            /// The rent switch and its commission key bind independently, in the same way as the
            /// sell-videos pair above.
            /// </summary>
            private string _rentVideosSystem;
            [JsonProperty("rent_videos_system", NullValueHandling = NullValueHandling.Ignore)]
            public string RentVideosSystem { get { return _rentVideosSystem; } set { _rentVideosSystem = value; } }

            private string _adminComRentVideos;
            [JsonProperty("admin_com_rent_videos", NullValueHandling = NullValueHandling.Ignore)]
            public string AdminComRentVideos { get { return _adminComRentVideos; } set { _adminComRentVideos = value; } }

            private string _playlistSubscribe;
            [JsonProperty("playlist_subscribe", NullValueHandling = NullValueHandling.Ignore)]
            public string PlaylistSubscribe { get { return _playlistSubscribe; } set { _playlistSubscribe = value; } }

            /// <summary>
            /// The key is spelled require_subcription and must match that spelling exactly. A
            /// correctly spelled require_subscription key from the server would not bind here.
            /// </summary>
            private string _requireSubcription;
            [JsonProperty("require_subcription", NullValueHandling = NullValueHandling.Ignore)]
            public string RequireSubcription { get { return _requireSubcription; } set { _requireSubcription = value; } }

            private string _autoSubscribe;
            [JsonProperty("auto_subscribe", NullValueHandling = NullValueHandling.Ignore)]
            public string AutoSubscribe { get { return _autoSubscribe; } set { _autoSubscribe = value; } }

            private string _postSystem;
            [JsonProperty("post_system", NullValueHandling = NullValueHandling.Ignore)]
            public string PostSystem { get { return _postSystem; } set { _postSystem = value; } }

            /// <summary>
            /// The live-video switches are strings, with no bool mapping.
            /// </summary>
            private string _liveVideo;
            [JsonProperty("live_video", NullValueHandling = NullValueHandling.Ignore)]
            public string LiveVideo { get { return _liveVideo; } set { _liveVideo = value; } }

            private string _liveVideoSave;
            [JsonProperty("live_video_save", NullValueHandling = NullValueHandling.Ignore)]
            public string LiveVideoSave { get { return _liveVideoSave; } set { _liveVideoSave = value; } }

            /// <summary>
            /// The agora_* keys bind as independent strings. agora_app_certificate is declared
            /// further down but binds the same way.
            /// </summary>
            private string _agoraLiveVideo;
            [JsonProperty("agora_live_video", NullValueHandling = NullValueHandling.Ignore)]
            public string AgoraLiveVideo { get { return _agoraLiveVideo; } set { _agoraLiveVideo = value; } }

            private string _agoraAppId;
            [JsonProperty("agora_app_id", NullValueHandling = NullValueHandling.Ignore)]
            public string AgoraAppId { get { return _agoraAppId; } set { _agoraAppId = value; } }

            private string _agoraCustomerId;
            [JsonProperty("agora_customer_id", NullValueHandling = NullValueHandling.Ignore)]
            public string AgoraCustomerId { get { return _agoraCustomerId; } set { _agoraCustomerId = value; } }

            private string _agoraCustomerCertificate;
            [JsonProperty("agora_customer_certificate", NullValueHandling = NullValueHandling.Ignore)]
            public string AgoraCustomerCertificate { get { return _agoraCustomerCertificate; } set { _agoraCustomerCertificate = value; } }

            /// <summary>
            /// A second object-storage group with keys ending in _2. Its properties are separate
            /// from the unsuffixed group, so both sets can be filled at once.
            /// </summary>
            private string _amazoneS32;
            [JsonProperty("amazone_s3_2", NullValueHandling = NullValueHandling.Ignore)]
            public string AmazoneS32 { get { return _amazoneS32; } set { _amazoneS32 = value; } }

            private string _bucketName2;
            [JsonProperty("bucket_name_2", NullValueHandling = NullValueHandling.Ignore)]
            public string BucketName2 { get { return _bucketName2; } set { _bucketName2 = value; } }

            private string _amazoneS3Key2;
            [JsonProperty("amazone_s3_key_2", NullValueHandling = NullValueHandling.Ignore)]
            public string AmazoneS3Key2 { get { return _amazoneS3Key2; } set { _amazoneS3Key2 = value; } }

            private string _amazoneS3SKey2;
            [JsonProperty("amazone_s3_s_key_2", NullValueHandling = NullValueHandling.Ignore)]
            public string AmazoneS3SKey2 { get { return _amazoneS3SKey2; } set { _amazoneS3SKey2 = value; } }

            private string _region2;
            [JsonProperty("region_2", NullValueHandling = NullValueHandling.Ignore)]
            public string Region2 { get { return _region2; } set { _region2 = value; } }

            private string _whoUseLive;
            [JsonProperty("who_use_live", NullValueHandling = NullValueHandling.Ignore)]
            public string WhoUseLive { get { return _whoUseLive; } set { _whoUseLive = value; } }

            /// <summary>
            /// From here on, each payment provider adds its own switch, mode and key strings. Each
            /// group is independent of the others, and no member selects which provider is active.
            /// </summary>
            private string _paystackPayment;
            [JsonProperty("paystack_payment", NullValueHandling = NullValueHandling.Ignore)]
            public string PaystackPayment { get { return _paystackPayment; } set { _paystackPayment = value; } }

            private string _paystackSecretKey;
            [JsonProperty("paystack_secret_key", NullValueHandling = NullValueHandling.Ignore)]
            public string PaystackSecretKey { get { return _paystackSecretKey; } set { _paystackSecretKey = value; } }

            private string _cashfreePayment;
            [JsonProperty("cashfree_payment", NullValueHandling = NullValueHandling.Ignore)]
            public string CashfreePayment { get { return _cashfreePayment; } set { _cashfreePayment = value; } }

            private string _cashfreeMode;
            [JsonProperty("cashfree_mode", NullValueHandling = NullValueHandling.Ignore)]
            public string CashfreeMode { get { return _cashfreeMode; } set { _cashfreeMode = value; } }

            private string _cashfreeClientKey;
            [JsonProperty("cashfree_client_key", NullValueHandling = NullValueHandling.Ignore)]
            public string CashfreeClientKey { get { return _cashfreeClientKey; } set { _cashfreeClientKey = value; } }

            private string _cashfreeSecretKey;
            [JsonProperty("cashfree_secret_key", NullValueHandling = NullValueHandling.Ignore)]
            public string CashfreeSecretKey { get { return _cashfreeSecretKey; } set { _cashfreeSecretKey = value; } }

            private string _razorpayPayment;
            [JsonProperty("razorpay_payment", NullValueHandling = NullValueHandling.Ignore)]
            public string RazorpayPayment { get { return _razorpayPayment; } set { _razorpayPayment = value; } }

            private string _razorpayKeyId;
            [JsonProperty("razorpay_key_id", NullValueHandling = NullValueHandling.Ignore)]
            public string RazorpayKeyId { get { return _razorpayKeyId; } set { _razorpayKeyId = value; } }

            private string _razorpayKeySecret;
            [JsonProperty("razorpay_key_secret", NullValueHandling = NullValueHandling.Ignore)]
            public string RazorpayKeySecret { get { return _razorpayKeySecret; } set { _razorpayKeySecret = value; } }

            private string _payseraPayment;
            [JsonProperty("paysera_payment", NullValueHandling = NullValueHandling.Ignore)]
            public string PayseraPayment { get { return _payseraPayment; } set { _payseraPayment = value; } }

            private string _payseraMode;
            [JsonProperty("paysera_mode", NullValueHandling = NullValueHandling.Ignore)]
            public string PayseraMode { get { return _payseraMode; } set { _payseraMode = value; } }

            private string _payseraProjectId;
            [JsonProperty("paysera_project_id", NullValueHandling = NullValueHandling.Ignore)]
            public string PayseraProjectId { get { return _payseraProjectId; } set { _payseraProjectId = value; } }

            private string _payseraSignPassword;
            [JsonProperty("paysera_sign_password", NullValueHandling = NullValueHandling.Ignore)]
            public string PayseraSignPassword { get { return _payseraSignPassword; } set { _payseraSignPassword = value; } }

            /// <summary>
            /// The iyzipay_* group is the largest provider block: switch, mode, keys and a full set
            /// of buyer fields. All of them are plain strings.
            /// </summary>
            private string _iyzipayPayment;
            [JsonProperty("iyzipay_payment", NullValueHandling = NullValueHandling.Ignore)]
            public string IyzipayPayment { get { return _iyzipayPayment; } set { _iyzipayPayment = value; } }

            private string _iyzipayMode;
            [JsonProperty("iyzipay_mode", NullValueHandling = NullValueHandling.Ignore)]
            public string IyzipayMode { get { return _iyzipayMode; } set { _iyzipayMode = value; } }

            private string _iyzipayKey;
            [JsonProperty("iyzipay_key", NullValueHandling = NullValueHandling.Ignore)]
            public string IyzipayKey { get { return _iyzipayKey; } set { _iyzipayKey = value; } }

            private string _iyzipaySecretKey;
            [JsonProperty("iyzipay_secret_key", NullValueHandling = NullValueHandling.Ignore)]
            public string IyzipaySecretKey { get { return _iyzipaySecretKey; } set { _iyzipaySecretKey = value; } }

            private string _iyzipayBuyerId;
            [JsonProperty("iyzipay_buyer_id", NullValueHandling = NullValueHandling.Ignore)]
            public string IyzipayBuyerId { get { return _iyzipayBuyerId; } set { _iyzipayBuyerId = value; } }

            private string _iyzipayBuyerName;
            [JsonProperty("iyzipay_buyer_name", NullValueHandling = NullValueHandling.Ignore)]
            public string IyzipayBuyerName { get { return _iyzipayBuyerName; } set { _iyzipayBuyerName = value; } }

            private string _iyzipayBuyerSurname;
            [JsonProperty("iyzipay_buyer_surname", NullValueHandling = NullValueHandling.Ignore)]
            public string IyzipayBuyerSurname { get { return _iyzipayBuyerSurname; } set { _iyzipayBuyerSurname = value; } }

            /// <summary>
            /// A phone number kept as text, so a leading plus sign or leading zeros survive. If the
            /// server sent it as a JSON number, only the digits would survive.
            /// </summary>
            private string _iyzipayBuyerGsmNumber;
            [JsonProperty("iyzipay_buyer_gsm_number", NullValueHandling = NullValueHandling.Ignore)]
            public string IyzipayBuyerGsmNumber { get { return _iyzipayBuyerGsmNumber; } set { _iyzipayBuyerGsmNumber = value; } }

            private string _iyzipayBuyerEmail;
            [JsonProperty("iyzipay_buyer_email", NullValueHandling = NullValueHandling.Ignore)]
            public string IyzipayBuyerEmail { get { return _iyzipayBuyerEmail; } set { _iyzipayBuyerEmail = value; } }

            private string _iyzipayIdentityNumber;
            [JsonProperty("iyzipay_identity_number", NullValueHandling = NullValueHandling.Ignore)]
            public string IyzipayIdentityNumber { get { return _iyzipayIdentityNumber; } set { _iyzipayIdentityNumber = value; } }

            private string _iyzipayCity;
            [JsonProperty("iyzipay_city", NullValueHandling = NullValueHandling.Ignore)]
            public string IyzipayCity { get { return _iyzipayCity; } set { _iyzipayCity = value; } }

            private string _iyzipayAddress;
            [JsonProperty("iyzipay_address", NullValueHandling = NullValueHandling.Ignore)]
            public string IyzipayAddress { get { return _iyzipayAddress; } set { _iyzipayAddress = value; } }

            /// <summary>
            /// Country and zip are text, so a postal code with leading zeros or letters keeps its
            /// form.
            /// </summary>
            private string _iyzipayCountry;
            [JsonProperty("iyzipay_country", NullValueHandling = NullValueHandling.Ignore)]
            public string IyzipayCountry { get { return _iyzipayCountry; } set { _iyzipayCountry = value; } }

            private string _iyzipayZip;
            [JsonProperty("iyzipay_zip", NullValueHandling = NullValueHandling.Ignore)]
            public string IyzipayZip { get { return _iyzipayZip; } set { _iyzipayZip = value; } }

            private string _favCategory;
            [JsonProperty("fav_category", NullValueHandling = NullValueHandling.Ignore)]
            public string FavCategory { get { return _favCategory; } set { _favCategory = value; } }

            private string _showArticles;
            [JsonProperty("show_articles", NullValueHandling = NullValueHandling.Ignore)]
            public string ShowArticles { get { return _showArticles; } set { _showArticles = value; } }

            private string _stickyVideo;
            [JsonProperty("sticky_video", NullValueHandling = NullValueHandling.Ignore)]
            public string StickyVideo { get { return _stickyVideo; } set { _stickyVideo = value; } }

            /// <summary>
            /// The point-system keys from point_level_system to comments_point are numeric or
            /// switch text, each parsed separately by whatever uses it.
            /// </summary>
            private string _pointLevelSystem;
            [JsonProperty("point_level_system", NullValueHandling = NullValueHandling.Ignore)]
            public string PointLevelSystem { get { return _pointLevelSystem; } set { _pointLevelSystem = value; } }

            private string _pointAllowWithdrawal;
            [JsonProperty("point_allow_withdrawal", NullValueHandling = NullValueHandling.Ignore)]
            public string PointAllowWithdrawal { get { return _pointAllowWithdrawal; } set { _pointAllowWithdrawal = value; } }

            /// <summary>
            /// A conversion rate stored as text. Parsing "10" gives 10. For a decimal such as
            /// "0.5", parse with the invariant culture so the dot is read as the separator.
            /// </summary>
            private string _dollarToPointCost;
            [JsonProperty("dollar_to_point_cost", NullValueHandling = NullValueHandling.Ignore)]
            public string DollarToPointCost { get { return _dollarToPointCost; } set { _dollarToPointCost = value; } }

            private string _likesPoint;
            [JsonProperty("likes_point", NullValueHandling = NullValueHandling.Ignore)]
            public string LikesPoint { get { return _likesPoint; } set { _likesPoint = value; } }

            private string _dislikesPoint;
            [JsonProperty("dislikes_point", NullValueHandling = NullValueHandling.Ignore)]
            public string DislikesPoint { get { return _dislikesPoint; } set { _dislikesPoint = value; } }

            private string _watchingPoint;
            [JsonProperty("watching_point", NullValueHandling = NullValueHandling.Ignore)]
            public string WatchingPoint { get { return _watchingPoint; } set { _watchingPoint = value; } }

            /// <summary>
            /// Free and pro day limits are separate strings. A caller picking one by account type
            /// must parse it first.
            /// </summary>
            private string _freeDayLimit;
            [JsonProperty("free_day_limit", NullValueHandling = NullValueHandling.Ignore)]
            public string FreeDayLimit { get { return _freeDayLimit; } set { _freeDayLimit = value; } }

            private string _proDayLimit;
            [JsonProperty("pro_day_limit", NullValueHandling = NullValueHandling.Ignore)]
            public string ProDayLimit { get { return _proDayLimit; } set { _proDayLimit = value; } }

            private string _uploadPoint;
            [JsonProperty("upload_point", NullValueHandling = NullValueHandling.Ignore)]
            public string UploadPoint { get { return _uploadPoint; } set { _uploadPoint = value; } }

            private string _stockVideos;
            [JsonProperty("stock_videos", NullValueHandling = NullValueHandling.Ignore)]
            public string StockVideos { get { return _stockVideos; } set { _stockVideos = value; } }

            private string _commentsPoint;
            [JsonProperty("comments_point", NullValueHandling = NullValueHandling.Ignore)]
            public string CommentsPoint { get { return _commentsPoint; } set { _commentsPoint = value; } }

            /// <summary>
            /// URLs are plain strings, not Uri objects. A malformed or relative value binds without
            /// error, so building a Uri from it may throw later.
            /// </summary>
            private string _themeUrl;
            [JsonProperty("theme_url", NullValueHandling = NullValueHandling.Ignore)]
            public string ThemeUrl { get { return _themeUrl; } set { _themeUrl = value; } }

            private string _siteUrl;
            [JsonProperty("site_url", NullValueHandling = NullValueHandling.Ignore)]
            public string SiteUrl { get { return _siteUrl; } set { _siteUrl = value; } }

            private string _scriptVersion;
            [JsonProperty("script_version", NullValueHandling = NullValueHandling.Ignore)]
            public string ScriptVersion { get { return _scriptVersion; } set { _scriptVersion = value; } }

            /// <summary>
            /// Host name and server_port are separate text values. server_port needs parsing like
            /// the other port keys.
            /// </summary>
            private string _hostname;
            [JsonProperty("hostname", NullValueHandling = NullValueHandling.Ignore)]
            public string Hostname { get { return _hostname; } set { _hostname = value; } }

            private string _serverPort;
            [JsonProperty("server_port", NullValueHandling = NullValueHandling.Ignore)]
            public string ServerPort { get { return _serverPort; } set { _serverPort = value; } }

            private string _trailerSystem;
            [JsonProperty("trailer_system", NullValueHandling = NullValueHandling.Ignore)]
            public string TrailerSystem { get { return _trailerSystem; } set { _trailerSystem = value; } }

            private string _restrictEmbeddingSystem;
            [JsonProperty("restrict_embedding_system", NullValueHandling = NullValueHandling.Ignore)]
            public string RestrictEmbeddingSystem { get { return _restrictEmbeddingSystem; } set { _restrictEmbeddingSystem = value; } }

            /// <summary>
            /// Bound to pro_google as a plain string.
            /// </summary>
            private string _proGoogle;
            [JsonProperty("pro_google", NullValueHandling = NullValueHandling.Ignore)]
            public string ProGoogle { get { return _proGoogle; } set { _proGoogle = value; } }

            /// <summary>
            /// The payu_* group: switch, mode, merchant id, secret and buyer fields, bound
            /// independently.
            /// </summary>
            private string _payuPayment;
            [JsonProperty("payu_payment", NullValueHandling = NullValueHandling.Ignore)]
            public string PayuPayment { get { return _payuPayment; } set { _payuPayment = value; } }

            private string _payuMode;
            [JsonProperty("payu_mode", NullValueHandling = NullValueHandling.Ignore)]
            public string PayuMode { get { return _payuMode; } set { _payuMode = value; } }

            private string _payuMerchantId;
            [JsonProperty("payu_merchant_id", NullValueHandling = NullValueHandling.Ignore)]
            public string PayuMerchantId { get { return _payuMerchantId; } set { _payuMerchantId = value; } }

            private string _payuSecretKey;
            [JsonProperty("payu_secret_key", NullValueHandling = NullValueHandling.Ignore)]
            public string PayuSecretKey { get { return _payuSecretKey; } set { _payuSecretKey = value; } }

            private string _payuBuyerName;
            [JsonProperty("payu_buyer_name", NullValueHandling = NullValueHandling.Ignore)]
            public string PayuBuyerName { get { return _payuBuyerName; } set { _payuBuyerName = value; } }

            private string _payuBuyerSurname;
            [JsonProperty("payu_buyer_surname", NullValueHandling = NullValueHandling.Ignore)]
            public string PayuBuyerSurname { get { return _payuBuyerSurname; } set { _payuBuyerSurname = value; } }

            private string _payuBuyerGsmNumber;
            [JsonProperty("payu_buyer_gsm_number", NullValueHandling = NullValueHandling.Ignore)]
            public string PayuBuyerGsmNumber { get { return _payuBuyerGsmNumber; } set { _payuBuyerGsmNumber = value; } }

            private string _payuBuyerEmail;
            [JsonProperty("payu_buyer_email", NullValueHandling = NullValueHandling.Ignore)]
            public string PayuBuyerEmail { get { return _payuBuyerEmail; } set { _payuBuyerEmail = value; } }

            private string _videoTextSystem;
            [JsonProperty("video_text_system", NullValueHandling = NullValueHandling.Ignore)]
            public string VideoTextSystem { get { return _videoTextSystem; } set { _videoTextSystem = value; } }

            private string _agoraAppCertificate;
            [JsonProperty("agora_app_certificate", NullValueHandling = NullValueHandling.Ignore)]
            public string AgoraAppCertificate { get { return _agoraAppCertificate; } set { _agoraAppCertificate = value; } }

            /// <summary>
            /// A switch stored as text. Nothing here interprets it, so a value such as "1" is only
            /// a string until something compares it.
            /// </summary>
            private string _maintenanceMode;
            [JsonProperty("maintenance_mode", NullValueHandling = NullValueHandling.Ignore)]
            public string MaintenanceMode { get { return _maintenanceMode; } set { _maintenanceMode = value; } }

            /// <summary>
            /// This key, and the other app-id and app-key keys down to MailruAppkey, are camelCase
            /// or PascalCase rather than snake_case. Newtonsoft matches the exact text first and
            /// then ignores case, so linkedinappid would still bind, but linkedin_app_id would not.
            /// </summary>
            private string _linkedinAppId;
            [JsonProperty("linkedinAppId", NullValueHandling = NullValueHandling.Ignore)]
            public string LinkedinAppId { get { return _linkedinAppId; } set { _linkedinAppId = value; } }

            /// <summary>
            /// One string per key from p240 to p4096, seven keys in all. They bind independently,
            /// so any subset may be present, and each holds whatever text the server sends.
            /// </summary>
            private string _p240;
            [JsonProperty("p240", NullValueHandling = NullValueHandling.Ignore)]
            public string P240 { get { return _p240; } set { _p240 = value; } }

            private string _p360;
            [JsonProperty("p360", NullValueHandling = NullValueHandling.Ignore)]
            public string P360 { get { return _p360; } set { _p360 = value; } }

            private string _p480;
            [JsonProperty("p480", NullValueHandling = NullValueHandling.Ignore)]
            public string P480 { get { return _p480; } set { _p480 = value; } }

            private string _p720;
            [JsonProperty("p720", NullValueHandling = NullValueHandling.Ignore)]
            public string P720 { get { return _p720; } set { _p720 = value; } }

            private string _p1080;
            [JsonProperty("p1080", NullValueHandling = NullValueHandling.Ignore)]
            public string P1080 { get { return _p1080; } set { _p1080 = value; } }

            private string _p2048;
            [JsonProperty("p2048", NullValueHandling = NullValueHandling.Ignore)]
            public string P2048 { get { return _p2048; } set { _p2048 = value; } }

            private string _p4096;
            [JsonProperty("p4096", NullValueHandling = NullValueHandling.Ignore)]
            public string P4096 { get { return _p4096; } set { _p4096 = value; } }

            private string _linkedinAppKey;
            [JsonProperty("linkedinAppKey", NullValueHandling = NullValueHandling.Ignore)]
            public string LinkedinAppKey { get { return _linkedinAppKey; } set { _linkedinAppKey = value; } }

            /// <summary>
            /// The PascalCase keys here differ from the snake_case login switches below, such as
            /// vkontakte_login. The id and key pair and the login switch are separate properties.
            /// </summary>
            private string _vkontakteAppId;
            [JsonProperty("VkontakteAppId", NullValueHandling = NullValueHandling.Ignore)]
            public string VkontakteAppId { get { return _vkontakteAppId; } set { _vkontakteAppId = value; } }

            private string _vkontakteAppKey;
            [JsonProperty("VkontakteAppKey", NullValueHandling = NullValueHandling.Ignore)]
            public string VkontakteAppKey { get { return _vkontakteAppKey; } set { _vkontakteAppKey = value; } }

            private string _instagramAppkey;
            [JsonProperty("instagramAppkey", NullValueHandling = NullValueHandling.Ignore)]
            public string InstagramAppkey { get { return _instagramAppkey; } set { _instagramAppkey = value; } }

            private string _instagramAppId;
            [JsonProperty("instagramAppId", NullValueHandling = NullValueHandling.Ignore)]
            public string InstagramAppId { get { return _instagramAppId; } set { _instagramAppId = value; } }

            private string _qqAppId;
            [JsonProperty("qqAppId", NullValueHandling = NullValueHandling.Ignore)]
            public string QqAppId { get { return _qqAppId; } set { _qqAppId = value; } }

            private string _qqAppkey;
            [JsonProperty("qqAppkey", NullValueHandling = NullValueHandling.Ignore)]
            public string QqAppkey { get { return _qqAppkey; } set { _qqAppkey = value; } }

            private string _weChatAppId;
            [JsonProperty("WeChatAppId", NullValueHandling = NullValueHandling.Ignore)]
            public string WeChatAppId { get { return _weChatAppId; } set { _weChatAppId = value; } }

            private string _weChatAppkey;
            [JsonProperty("WeChatAppkey", NullValueHandling = NullValueHandling.Ignore)]
            public string WeChatAppkey { get { return _weChatAppkey; } set { _weChatAppkey = value; } }

            private string _discordAppId;
            [JsonProperty("DiscordAppId", NullValueHandling = NullValueHandling.Ignore)]
            public string DiscordAppId { get { return _discordAppId; } set { _discordAppId = value; } }

            private string _discordAppkey;
            [JsonProperty("DiscordAppkey", NullValueHandling = NullValueHandling.Ignore)]
            public string DiscordAppkey { get { return _discordAppkey; } set { _discordAppkey = value; } }

            private string _mailruAppId;
            [JsonProperty("MailruAppId", NullValueHandling = NullValueHandling.Ignore)]
            public string MailruAppId { get { return _mailruAppId; } set { _mailruAppId = value; } }

            private string _mailruAppkey;
            [JsonProperty("MailruAppkey", NullValueHandling = NullValueHandling.Ignore)]
            public string MailruAppkey { get { return _mailruAppkey; } set { _mailruAppkey = value; } }

            /// <summary>
            /// The *_login switches are separate from the app id and key properties above. A switch
            /// can be set while its credentials are null.
            /// </summary>
            private string _mailruLogin;
            [JsonProperty("mailru_login", NullValueHandling = NullValueHandling.Ignore)]
            public string MailruLogin { get { return _mailruLogin; } set { _mailruLogin = value; } }

            private string _discordLogin;
            [JsonProperty("discord_login", NullValueHandling = NullValueHandling.Ignore)]
            public string DiscordLogin { get { return _discordLogin; } set { _discordLogin = value; } }

            private string _wechatLogin;
            [JsonProperty("wechat_login", NullValueHandling = NullValueHandling.Ignore)]
            public string WechatLogin { get { return _wechatLogin; } set { _wechatLogin = value; } }

            private string _qqLogin;
            [JsonProperty("qq_login", NullValueHandling = NullValueHandling.Ignore)]
            public string QqLogin { get { return _qqLogin; } set { _qqLogin = value; } }

            private string _instagramLogin;
            [JsonProperty("instagram_login", NullValueHandling = NullValueHandling.Ignore)]
            public string InstagramLogin { get { return _instagramLogin; } set { _instagramLogin = value; } }

            private string _vkontakteLogin;
            [JsonProperty("vkontakte_login", NullValueHandling = NullValueHandling.Ignore)]
            public string VkontakteLogin { get { return _vkontakteLogin; } set { _vkontakteLogin = value; } }

            private string _linkedinLogin;
            [JsonProperty("linkedin_login", NullValueHandling = NullValueHandling.Ignore)]
            public string LinkedinLogin { get { return _linkedinLogin; } set { _linkedinLogin = value; } }

            /// <summary>
            /// The wasabi_* group: switch, bucket, access key, secret and region, each an
            /// independent string.
            /// </summary>
            private string _wasabiStorage;
            [JsonProperty("wasabi_storage", NullValueHandling = NullValueHandling.Ignore)]
            public string WasabiStorage { get { return _wasabiStorage; } set { _wasabiStorage = value; } }

            private string _wasabiBucketName;
            [JsonProperty("wasabi_bucket_name", NullValueHandling = NullValueHandling.Ignore)]
            public string WasabiBucketName { get { return _wasabiBucketName; } set { _wasabiBucketName = value; } }

            private string _wasabiAccessKey;
            [JsonProperty("wasabi_access_key", NullValueHandling = NullValueHandling.Ignore)]
            public string WasabiAccessKey { get { return _wasabiAccessKey; } set { _wasabiAccessKey = value; } }

            private string _wasabiSecretKey;
            [JsonProperty("wasabi_secret_key", NullValueHandling = NullValueHandling.Ignore)]
            public string WasabiSecretKey { get { return _wasabiSecretKey; } set { _wasabiSecretKey = value; } }

            private string _wasabiBucketRegion;
            [JsonProperty("wasabi_bucket_region", NullValueHandling = NullValueHandling.Ignore)]
            public string WasabiBucketRegion { get { return _wasabiBucketRegion; } set { _wasabiBucketRegion = value; } }

            private string _seo;
            [JsonProperty("seo", NullValueHandling = NullValueHandling.Ignore)]
            public string Seo { get { return _seo; } set { _seo = value; } }

            private string _shortsSystem;
            [JsonProperty("shorts_system", NullValueHandling = NullValueHandling.Ignore)]
            public string ShortsSystem { get { return _shortsSystem; } set { _shortsSystem = value; } }

            /// <summary>
            /// A duration held as text. Parsing "60" gives 60; the unit is not stated by this
            /// class.
            /// </summary>
            private string _shortsDuration;
            [JsonProperty("shorts_duration", NullValueHandling = NullValueHandling.Ignore)]
            public string ShortsDuration { get { return _shortsDuration; } set { _shortsDuration = value; } }

            /// <summary>
            /// Kept verbatim. Any date format pattern it carries is not applied anywhere in this
            /// class.
            /// </summary>
            private string _dateStyle;
            [JsonProperty("date_style", NullValueHandling = NullValueHandling.Ignore)]
            public string DateStyle { get { return _dateStyle; } set { _dateStyle = value; } }

            /// <summary>
            /// This key is just paypal, separate from the paypal_* keys above. The two bind to
            /// different properties.
            /// </summary>
            private string _paypal;
            [JsonProperty("paypal", NullValueHandling = NullValueHandling.Ignore)]
            public string Paypal { get { return _paypal; } set { _paypal = value; } }

            /// <summary>
            /// More provider blocks follow, each with its own switch and credentials and no link
            /// between them.
            /// </summary>
            private string _securionpayPayment;
            [JsonProperty("securionpay_payment", NullValueHandling = NullValueHandling.Ignore)]
            public string SecurionpayPayment { get { return _securionpayPayment; } set { _securionpayPayment = value; } }

            private string _securionpayPublicKey;
            [JsonProperty("securionpay_public_key", NullValueHandling = NullValueHandling.Ignore)]
            public string SecurionpayPublicKey { get { return _securionpayPublicKey; } set { _securionpayPublicKey = value; } }

            private string _securionpaySecretKey;
            [JsonProperty("securionpay_secret_key", NullValueHandling = NullValueHandling.Ignore)]
            public string SecurionpaySecretKey { get { return _securionpaySecretKey; } set { _securionpaySecretKey = value; } }

            private string _authorizePayment;
            [JsonProperty("authorize_payment", NullValueHandling = NullValueHandling.Ignore)]
            public string AuthorizePayment { get { return _authorizePayment; } set { _authorizePayment = value; } }

            /// <summary>
            /// A test-mode switch as text. Whether "0" means live is up to whoever reads it.
            /// </summary>
            private string _authorizeTestMode;
            [JsonProperty("authorize_test_mode", NullValueHandling = NullValueHandling.Ignore)]
            public string AuthorizeTestMode { get { return _authorizeTestMode; } set { _authorizeTestMode = value; } }

            private string _authorizeLoginId;
            [JsonProperty("authorize_login_id", NullValueHandling = NullValueHandling.Ignore)]
            public string AuthorizeLoginId { get { return _authorizeLoginId; } set { _authorizeLoginId = value; } }

            private string _authorizeTransactionKey;
            [JsonProperty("authorize_transaction_key", NullValueHandling = NullValueHandling.Ignore)]
            public string AuthorizeTransactionKey { get { return _authorizeTransactionKey; } set { _authorizeTransactionKey = value; } }

            private string _yoomoneyPayment;
            [JsonProperty("yoomoney_payment", NullValueHandling = NullValueHandling.Ignore)]
            public string YoomoneyPayment { get { return _yoomoneyPayment; } set { _yoomoneyPayment = value; } }

            private string _yoomoneyWalletId;
            [JsonProperty("yoomoney_wallet_id", NullValueHandling = NullValueHandling.Ignore)]
            public string YoomoneyWalletId { get { return _yoomoneyWalletId; } set { _yoomoneyWalletId = value; } }

            private string _yoomoneyNotificationsSecret;
            [JsonProperty("yoomoney_notifications_secret", NullValueHandling = NullValueHandling.Ignore)]
            public string YoomoneyNotificationsSecret { get { return _yoomoneyNotificationsSecret; } set { _yoomoneyNotificationsSecret = value; } }

            private string _fortumoPayment;
            [JsonProperty("fortumo_payment", NullValueHandling = NullValueHandling.Ignore)]
            public string FortumoPayment { get { return _fortumoPayment; } set { _fortumoPayment = value; } }

            private string _fortumoServiceId;
            [JsonProperty("fortumo_service_id", NullValueHandling = NullValueHandling.Ignore)]
            public string FortumoServiceId { get { return _fortumoServiceId; } set { _fortumoServiceId = value; } }

            private string _coinbasePayment;
            [JsonProperty("coinbase_payment", NullValueHandling = NullValueHandling.Ignore)]
            public string CoinbasePayment { get { return _coinbasePayment; } set { _coinbasePayment = value; } }

            private string _coinbaseKey;
            [JsonProperty("coinbase_key", NullValueHandling = NullValueHandling.Ignore)]
            public string CoinbaseKey { get { return _coinbaseKey; } set { _coinbaseKey = value; } }

            private string _ngeniusPayment;
            [JsonProperty("ngenius_payment", NullValueHandling = NullValueHandling.Ignore)]
            public string NgeniusPayment { get { return _ngeniusPayment; } set { _ngeniusPayment = value; } }

            private string _ngeniusMode;
            [JsonProperty("ngenius_mode", NullValueHandling = NullValueHandling.Ignore)]
            public string NgeniusMode { get { return _ngeniusMode; } set { _ngeniusMode = value; } }

            private string _ngeniusApiKey;
            [JsonProperty("ngenius_api_key", NullValueHandling = NullValueHandling.Ignore)]
            public string NgeniusApiKey { get { return _ngeniusApiKey; } set { _ngeniusApiKey = value; } }

            private string _ngeniusOutletId;
            [JsonProperty("ngenius_outlet_id", NullValueHandling = NullValueHandling.Ignore)]
            public string NgeniusOutletId { get { return _ngeniusOutletId; } set { _ngeniusOutletId = value; } }

            private string _aamarpayPayment;
            [JsonProperty("aamarpay_payment", NullValueHandling = NullValueHandling.Ignore)]
            public string AamarpayPayment { get { return _aamarpayPayment; } set { _aamarpayPayment = value; } }

            private string _aamarpayMode;
            [JsonProperty("aamarpay_mode", NullValueHandling = NullValueHandling.Ignore)]
            public string AamarpayMode { get { return _aamarpayMode; } set { _aamarpayMode = value; } }

            private string _aamarpayStoreId;
            [JsonProperty("aamarpay_store_id", NullValueHandling = NullValueHandling.Ignore)]
            public string AamarpayStoreId { get { return _aamarpayStoreId; } set { _aamarpayStoreId = value; } }

            private string _aamarpaySignatureKey;
            [JsonProperty("aamarpay_signature_key", NullValueHandling = NullValueHandling.Ignore)]
            public string AamarpaySignatureKey { get { return _aamarpaySignatureKey; } set { _aamarpaySignatureKey = value; } }

            /// <summary>
            /// coinpayments_coin and coinpayments_coins are different keys bound to different
            /// properties. A single list-like value in coinpayments_coins stays one string.
            /// </summary>
            private string _coinpayments;
            [JsonProperty("coinpayments", NullValueHandling = NullValueHandling.Ignore)]
            public string Coinpayments { get { return _coinpayments; } set { _coinpayments = value; } }

            private string _coinpaymentsSecret;
            [JsonProperty("coinpayments_secret", NullValueHandling = NullValueHandling.Ignore)]
            public string CoinpaymentsSecret { get { return _coinpaymentsSecret; } set { _coinpaymentsSecret = value; } }

            private string _coinpaymentsPublicKey;
            [JsonProperty("coinpayments_public_key", NullValueHandling = NullValueHandling.Ignore)]
            public string CoinpaymentsPublicKey { get { return _coinpaymentsPublicKey; } set { _coinpaymentsPublicKey = value; } }

            private string _coinpaymentsCoin;
            [JsonProperty("coinpayments_coin", NullValueHandling = NullValueHandling.Ignore)]
            public string CoinpaymentsCoin { get { return _coinpaymentsCoin; } set { _coinpaymentsCoin = value; } }

            private string _coinpaymentsCoins;
            [JsonProperty("coinpayments_coins", NullValueHandling = NullValueHandling.Ignore)]
            public string CoinpaymentsCoins { get { return _coinpaymentsCoins; } set { _coinpaymentsCoins = value; } }

            /// <summary>
            /// Login-protection settings: the switch, bad_login_limit and lock_time are text. For
            /// example, "5" must be parsed to 5 before it can be compared with a failed-attempt
            /// count.
            /// </summary>
            private string _preventSystem;
            [JsonProperty("prevent_system", NullValueHandling = NullValueHandling.Ignore)]
            public string PreventSystem { get { return _preventSystem; } set { _preventSystem = value; } }

            private string _badLoginLimit;
            [JsonProperty("bad_login_limit", NullValueHandling = NullValueHandling.Ignore)]
            public string BadLoginLimit { get { return _badLoginLimit; } set { _badLoginLimit = value; } }

            /// <summary>
            /// A lock duration as text, with no unit enforced here.
            /// </summary>
            private string _lockTime;
            [JsonProperty("lock_time", NullValueHandling = NullValueHandling.Ignore)]
            public string LockTime { get { return _lockTime; } set { _lockTime = value; } }

            private string _rememberDevice;
            [JsonProperty("remember_device", NullValueHandling = NullValueHandling.Ignore)]
            public string RememberDevice { get { return _rememberDevice; } set { _rememberDevice = value; } }

            private string _passwordComplexitySystem;
            [JsonProperty("password_complexity_system", NullValueHandling = NullValueHandling.Ignore)]
            public string PasswordComplexitySystem { get { return _passwordComplexitySystem; } set { _passwordComplexitySystem = value; } }

            private string _autoUsername;
            [JsonProperty("auto_username", NullValueHandling = NullValueHandling.Ignore)]
            public string AutoUsername { get { return _autoUsername; } set { _autoUsername = value; } }

            private string _inviteLinksSystem;
            [JsonProperty("invite_links_system", NullValueHandling = NullValueHandling.Ignore)]
            public string InviteLinksSystem { get { return _inviteLinksSystem; } set { _inviteLinksSystem = value; } }

            /// <summary>
            /// The invite-link limit and its expiry are independent numeric strings.
            /// </summary>
            private string _userLinksLimit;
            [JsonProperty("user_links_limit", NullValueHandling = NullValueHandling.Ignore)]
            public string UserLinksLimit { get { return _userLinksLimit; } set { _userLinksLimit = value; } }

            private string _expireUserLinks;
            [JsonProperty("expire_user_links", NullValueHandling = NullValueHandling.Ignore)]
            public string ExpireUserLinks { get { return _expireUserLinks; } set { _expireUserLinks = value; } }

            /// <summary>
            /// The main currency code as text. Nothing checks that it matches one of the
            /// CurrencySymbolArray properties or an entry in currency_array.
            /// </summary>
            private string _mainCurrency;
            [JsonProperty("main_currency", NullValueHandling = NullValueHandling.Ignore)]
            public string MainCurrency { get { return _mainCurrency; } set { _mainCurrency = value; } }

            /// <summary>
            /// Expects a JSON array of strings. [] gives an empty list, a missing key gives null,
            /// and a JSON object fails to bind.
            /// </summary>
            private List<string> _continents;
            [JsonProperty("continents", NullValueHandling = NullValueHandling.Ignore)]
            public List<string> Continents { get { return _continents; } set { _continents = value; } }

            /// <summary>
            /// Expects a JSON object of string values, like Config.Categories. An empty JSON array
            /// here would make deserialization throw instead of giving an empty map.
            /// </summary>
            private Dictionary<string, string> _moviesCategories;
            [JsonProperty("movies_categories", NullValueHandling = NullValueHandling.Ignore)]
            public Dictionary<string, string> MoviesCategories { get { return _moviesCategories; } set { _moviesCategories = value; } }

            /// <summary>
            /// Nullable so that a missing or null key leaves no value, instead of a union with both
            /// fields null. The JsonConverter attribute means SubCategoriesConverter runs for this
            /// property whatever converters the serializer was given, so both the array and the
            /// object form are accepted.
            /// </summary>
            private SubCategoriesUnion? _subCategories;
            [JsonProperty("sub_categories", NullValueHandling = NullValueHandling.Ignore)]
            [JsonConverter(typeof(SubCategoriesConverter))]
            public SubCategoriesUnion? SubCategories { get { return _subCategories; } set { _subCategories = value; } }

            /// <summary>
            /// Reads the categories key inside site_settings. It is separate from
            /// Config.Categories, which reads categories directly under data, and both can hold
            /// values at once.
            /// </summary>
            private Dictionary<string, string> _categories;
            [JsonProperty("categories", NullValueHandling = NullValueHandling.Ignore)]
            public Dictionary<string, string> Categories { get { return _categories; } set { _categories = value; } }
        }

        /// <summary>
        /// Maps currency_symbol_array by fixed upper-case currency codes. The case-insensitive
        /// fallback would also accept lower-case keys, but any code without a property here is
        /// dropped.
        /// </summary>
        public class CurrencySymbolArray
        {
            /// <summary>
            /// Each symbol is a string kept as sent. A multi-character symbol binds unchanged.
            /// </summary>
            private string _usd;
            [JsonProperty("USD", NullValueHandling = NullValueHandling.Ignore)]
            public string Usd { get { return _usd; } set { _usd = value; } }

            private string _eur;
            [JsonProperty("EUR", NullValueHandling = NullValueHandling.Ignore)]
            public string Eur { get { return _eur; } set { _eur = value; } }

            private string _jpy;
            [JsonProperty("JPY", NullValueHandling = NullValueHandling.Ignore)]
            public string Jpy { get { return _jpy; } set { _jpy = value; } }

            /// <summary>
            /// The backing field is _try and the property Try. try is a C# keyword, but neither of
            /// these identifiers is, so no @ escape is needed.
            /// </summary>
            private string _try;
            [JsonProperty("TRY", NullValueHandling = NullValueHandling.Ignore)]
            public string Try { get { return _try; } set { _try = value; } }

            private string _gbp;
            [JsonProperty("GBP", NullValueHandling = NullValueHandling.Ignore)]
            public string Gbp { get { return _gbp; } set { _gbp = value; } }

            private string _rub;
            [JsonProperty("RUB", NullValueHandling = NullValueHandling.Ignore)]
            public string Rub { get { return _rub; } set { _rub = value; } }

            private string _pln;
            [JsonProperty("PLN", NullValueHandling = NullValueHandling.Ignore)]
            public string Pln { get { return _pln; } set { _pln = value; } }

            private string _ils;
            [JsonProperty("ILS", NullValueHandling = NullValueHandling.Ignore)]
            public string Ils { get { return _ils; } set { _ils = value; } }

            private string _brl;
            [JsonProperty("BRL", NullValueHandling = NullValueHandling.Ignore)]
            public string Brl { get { return _brl; } set { _brl = value; } }

            private string _inr;
            [JsonProperty("INR", NullValueHandling = NullValueHandling.Ignore)]
            public string Inr { get { return _inr; } set { _inr = value; } }
        }

        /// <summary>
        /// Holds whichever of two shapes sub_categories came in. The converter sets one field per
        /// value. A default instance has both fields null, and WriteJson rejects that.
        /// </summary>
        public struct SubCategoriesUnion
        {
            /// <summary>
            /// Set when the JSON is an array. Elements are deserialized as object, so nested
            /// objects and arrays come through as JObject and JArray, and primitives as their CLR
            /// values.
            /// </summary>
            public List<object> AnythingArray;
            /// <summary>
            /// Set when the JSON is an object: each key maps to a list of string-to-string
            /// dictionaries. For {"1":[{"id":"5","name":"a"}]} the map has one key, "1", whose list
            /// holds one dictionary with two pairs.
            /// </summary>
            public Dictionary<string, List<Dictionary<string, string>>> SubCategoriessList;

            /// <summary>
            /// Lets a List&lt;object&gt; be assigned wherever a SubCategoriesUnion is expected,
            /// producing a union whose only set field is AnythingArray.
            /// </summary>
            public static implicit operator SubCategoriesUnion(List<object> anythingArray) => new SubCategoriesUnion { AnythingArray = anythingArray };
            /// <summary>
            /// The counterpart for the object form: assigning the nested dictionary yields a union
            /// with only SubCategoriessList set.
            /// </summary>
            public static implicit operator SubCategoriesUnion(Dictionary<string, List<Dictionary<string, string>>> subCategoriesList) => new SubCategoriesUnion { SubCategoriessList = subCategoriesList };
        }

        /// <summary>
        /// Picks the union branch from the current JSON token, not from the declared type. It is
        /// reached through the property attribute and through SerializerSettingsHolder's converter
        /// list.
        /// </summary>
        internal class SubCategoriesConverter : JsonConverter
        {
            /// <summary>
            /// Accepts both the struct and its nullable form, so it applies to the SubCategories
            /// property and to a bare SubCategoriesUnion. In the shared Converters list it claims
            /// only these two types.
            /// </summary>
            public override bool CanConvert(Type objectType) => objectType == typeof(SubCategoriesUnion) || objectType == typeof(SubCategoriesUnion?);

            /// <summary>
            /// Called with the reader on the value's first token. serializer.Deserialize consumes
            /// the whole array or object. existingValue is not consulted, so each read builds a
            /// fresh union.
            /// </summary>
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                // Only StartArray and StartObject lead to a value. Every other token type falls
                // through to the throw below.
                switch (reader.TokenType)
                {
                    // An array such as [] or [1,"x"] becomes AnythingArray. [] yields an empty
                    // list, not null, and SubCategoriessList stays null.
                    case JsonToken.StartArray:
                        return new SubCategoriesUnion { AnythingArray = serializer.Deserialize<List<object>>(reader) };
                    // An object becomes SubCategoriessList. Its values must be arrays of
                    // string-valued objects; any other inner shape makes the nested Deserialize
                    // call throw.
                    case JsonToken.StartObject:
                        return new SubCategoriesUnion { SubCategoriessList = serializer.Deserialize<Dictionary<string, List<Dictionary<string, string>>>>(reader) };
                }
                // A string, number or boolean token for this key throws. The message is built only
                // at throw time, through StringDecoder.Decrypt over a
                // ResourceStringReader.GetResourceString lookup. A JSON null for the property does
                // not get here, since NullValueHandling.Ignore skips it first.
                throw new Exception(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(unchecked(1226676319 - 960378356) ^ 266266393), 57713));
            }

            /// <summary>
            /// Writes the union back out as whichever branch it holds.
            /// </summary>
            public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
            {
                // The unboxing cast expects a SubCategoriesUnion. A null SubCategories is normally
                // not written at all, because the property is marked NullValueHandling.Ignore.
                var value = (SubCategoriesUnion)untypedValue;
                // AnythingArray is checked first. Because both fields are public, a caller could
                // set both, and then only the array is written.
                if (value.AnythingArray != null) { serializer.Serialize(writer, value.AnythingArray); return; }
                // Reached only when AnythingArray is null, so the dictionary form is written
                // alone.
                if (value.SubCategoriessList != null) { serializer.Serialize(writer, value.SubCategoriessList); return; }
                // A union with both fields null, such as default(SubCategoriesUnion), throws here
                // rather than writing an empty array or object.
                throw new Exception(StringDecoder.Decrypt(ResourceStringReader.GetResourceString(483221931 ^ 483189869), 63649));
            }

            /// <summary>
            /// A single shared instance. The converter keeps no state, so one object serves every
            /// use, including the settings list below.
            /// </summary>
            public static readonly SubCategoriesConverter Instance = new SubCategoriesConverter();
        }

        /// <summary>
        /// Static holder, so the settings object is built once on first access and shared from then
        /// on.
        /// </summary>
        internal static class SerializerSettingsHolder
        {
            /// <summary>
            /// MetadataPropertyHandling.Ignore stops keys such as $type or $id from being read as
            /// metadata; they are treated as ordinary keys and dropped when no property matches.
            /// DateParseHandling.None keeps ISO-looking strings as strings, so date-like settings
            /// reach their string properties unchanged. The IsoDateTimeConverter with
            /// AssumeUniversal reads an offset-free ISO date as UTC for any DateTime handled with
            /// these settings. The object is shared and mutable, so changing it affects every user.
            /// </summary>
            public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
            {
                MetadataPropertyHandling = MetadataPropertyHandling.Ignore,
                DateParseHandling = DateParseHandling.None,
                Converters = { SubCategoriesConverter.Instance, new IsoDateTimeConverter { DateTimeStyles = DateTimeStyles.AssumeUniversal } },
            };
        }
    }
}
