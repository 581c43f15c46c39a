/*
 * Holds one video record read from or written to JSON, with each value in a private field behind a
 * plain get/set property. Newtonsoft.Json maps every attributed property to the exact key in its
 * JsonProperty string. NullValueHandling.Ignore makes a JSON null leave the field as it was, and
 * makes a null property drop out of the output. Only the owner key goes through
 * OwnerUnionConverter, so how that value is parsed is decided in the converter, not here. The
 * properties from VideoAuto onward have no attribute and travel under their own C# names.
 */
using System;
using Newtonsoft.Json;
using Converter = PlayTubeClient.Serialization.Converters.OwnerUnionConverter;
namespace PlayTubeClient.Classes.Global;

/// <summary>
/// No constructor is declared. A new instance therefore starts with every string and nullable field
/// null and the three int fields at 0, and deserialization fills only the keys present in the JSON.
/// Deriving from Java.Lang.Object gives each instance a Java-side peer, so it can be passed to
/// Android APIs that take a Java object.
/// </summary>
public class VideoDataObject : Java.Lang.Object
{
    /// <summary>
    /// Backing fields store exactly what the setters receive. Nothing is trimmed, parsed or
    /// checked, so values that look numeric or boolean stay as the text or number they arrived as.
    /// </summary>
    private string id;

    private string videoId;

    private string userId;

    private string shortId;

    private string historyId;

    private string title;

    private string description;

    private string thumbnail;

    private string videoLocation;

    /// <summary>
    /// youtube, vimeo, daily, facebook, ok and twitch are separate slots, one per key. Nothing here
    /// checks that only one of them is set, or that any is.
    /// </summary>
    private string youtube;

    private string vimeo;

    private string daily;

    private string facebook;

    private string ok;

    private string twitch;

    private string twitchType;

    /// <summary>
    /// time and timeDate are kept as raw strings. This type does no date parsing, so whatever
    /// format the server sends passes through unchanged.
    /// </summary>
    private string time;

    private string timeDate;

    private string active;

    private string tags;

    private string duration;

    private string size;

    private string converted;

    private string categoryId;

    /// <summary>
    /// Counts such as views, likes and dislikes are strings. Arithmetic on them needs a parse
    /// first, and a non-numeric value is kept without complaint.
    /// </summary>
    private string views;

    private string featured;

    private string registered;

    private string privacy;

    private string ageRestriction;

    private string type;

    private string approved;

    /// <summary>
    /// quality240P to quality4096P are filled from the 240p to 4096p keys. The video240P to
    /// video4096P fields further down have no key of their own, and no code here links the two
    /// sets.
    /// </summary>
    private string quality240P;

    private string quality360P;

    private string quality480P;

    private string quality720P;

    private string quality1080P;

    private string quality2048P;

    private string quality4096P;

    private string sellVideo;

    private string subCategory;

    private string geoBlocking;

    private string demo;

    private string gif;

    private string isMovie;

    private string stars;

    private string producer;

    private string country;

    private string movieRelease;

    private string quality;

    private string rating;

    private string monetization;

    private string rentPrice;

    private string orgThumbnail;

    private string dataVideoId;

    private string source;

    private string videoType;

    private string url;

    private string editDescription;

    private string markupDescription;

    /// <summary>
    /// Set only through the Owner property. When it is deserialized, OwnerUnionConverter produces
    /// the value; the field itself does no conversion.
    /// </summary>
    private OwnerUnion? owner;

    /// <summary>
    /// isLiked, isDisliked, isPurchased and isSubscribed read like flags but are strings, so any
    /// test on them compares text.
    /// </summary>
    private string isLiked;

    private string isDisliked;

    /// <summary>
    /// The only bool? field. Null means is_owner was absent or null, which is a distinct state from
    /// false.
    /// </summary>
    private bool? isOwner;

    private string isPurchased;

    private string timeAlpha;

    private string timeAgo;

    private string categoryName;

    private string likes;

    private string dislikes;

    private string likesPercent;

    private string dislikesPercent;

    private string isSubscribed;

    private string trId;

    private string playlistLink;

    private string streamName;

    /// <summary>
    /// liveTime, liveEnded and isStock are value types with no null state, so 0 stands both for a
    /// real zero and for a missing key.
    /// </summary>
    private int liveTime;

    private int liveEnded;

    /// <summary>
    /// agoraResourceId, agoraSid and agoraToken are three independent strings. Nothing here keeps
    /// them consistent with one another.
    /// </summary>
    private string agoraResourceId;

    private string agoraSid;

    private string license;

    private int isStock;

    private string agoraToken;

    private string trailer;

    /// <summary>
    /// embedding, publicationDate and isShort are long?, so a missing or null key leaves null
    /// rather than 0.
    /// </summary>
    private long? embedding;

    private string liveChating;

    private long? publicationDate;

    private long? isShort;

    private string ajaxUrl;

    private string pausedTime;

    private string videoAuto;

    /// <summary>
    /// This field and the six below, like videoAuto and qualityVideoSelect, are reached only
    /// through properties that have no JsonProperty attribute.
    /// </summary>
    private string video240P;

    private string video360P;

    private string video480P;

    private string video720P;

    private string video1080P;

    private string video2048P;

    private string video4096P;

    private string qualityVideoSelect;

    /// <summary>
    /// Every attributed property follows this pattern: the string is the exact key used in both
    /// directions. Reading {"id":"7"} sets Id to "7". Reading {"id":null} leaves Id as it was.
    /// Writing a fresh instance emits no id key at all, because Id is null.
    /// </summary>
    [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
    public string Id
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
        }
    }

    /// <summary>
    /// Bound to video_id. DataVideoId uses video_id_ with a trailing underscore, so a JSON object
    /// carrying both keys fills both properties separately.
    /// </summary>
    [JsonProperty("video_id", NullValueHandling = NullValueHandling.Ignore)]
    public string VideoId
    {
        get
        {
            return videoId;
        }
        set
        {
            videoId = value;
        }
    }

    /// <summary>
    /// Kept as text, so matching it against a numeric user id needs a conversion on one side first.
    /// </summary>
    [JsonProperty("user_id", NullValueHandling = NullValueHandling.Ignore)]
    public string UserId
    {
        get
        {
            return userId;
        }
        set
        {
            userId = value;
        }
    }

    [JsonProperty("short_id", NullValueHandling = NullValueHandling.Ignore)]
    public string ShortId
    {
        get
        {
            return shortId;
        }
        set
        {
            shortId = value;
        }
    }

    [JsonProperty("history_id", NullValueHandling = NullValueHandling.Ignore)]
    public string HistoryId
    {
        get
        {
            return historyId;
        }
        set
        {
            historyId = value;
        }
    }

    [JsonProperty("title", NullValueHandling = NullValueHandling.Ignore)]
    public string Title
    {
        get
        {
            return title;
        }
        set
        {
            title = value;
        }
    }

    /// <summary>
    /// Description, EditDescription and MarkupDescription come from three different keys and are
    /// stored side by side. Setting one does not update the others.
    /// </summary>
    [JsonProperty("description", NullValueHandling = NullValueHandling.Ignore)]
    public string Description
    {
        get
        {
            return description;
        }
        set
        {
            description = value;
        }
    }

    [JsonProperty("thumbnail", NullValueHandling = NullValueHandling.Ignore)]
    public string Thumbnail
    {
        get
        {
            return thumbnail;
        }
        set
        {
            thumbnail = value;
        }
    }

    [JsonProperty("video_location", NullValueHandling = NullValueHandling.Ignore)]
    public string VideoLocation
    {
        get
        {
            return videoLocation;
        }
        set
        {
            videoLocation = value;
        }
    }

    [JsonProperty("youtube", NullValueHandling = NullValueHandling.Ignore)]
    public string Youtube
    {
        get
        {
            return youtube;
        }
        set
        {
            youtube = value;
        }
    }

    [JsonProperty("vimeo", NullValueHandling = NullValueHandling.Ignore)]
    public string Vimeo
    {
        get
        {
            return vimeo;
        }
        set
        {
            vimeo = value;
        }
    }

    [JsonProperty("daily", NullValueHandling = NullValueHandling.Ignore)]
    public string Daily
    {
        get
        {
            return daily;
        }
        set
        {
            daily = value;
        }
    }

    [JsonProperty("facebook", NullValueHandling = NullValueHandling.Ignore)]
    public string Facebook
    {
        get
        {
            return facebook;
        }
        set
        {
            facebook = value;
        }
    }

    [JsonProperty("ok", NullValueHandling = NullValueHandling.Ignore)]
    public string Ok
    {
        get
        {
            return ok;
        }
        set
        {
            ok = value;
        }
    }

    [JsonProperty("twitch", NullValueHandling = NullValueHandling.Ignore)]
    public string Twitch
    {
        get
        {
            return twitch;
        }
        set
        {
            twitch = value;
        }
    }

    [JsonProperty("twitch_type", NullValueHandling = NullValueHandling.Ignore)]
    public string TwitchType
    {
        get
        {
            return twitchType;
        }
        set
        {
            twitchType = value;
        }
    }

    [JsonProperty("time", NullValueHandling = NullValueHandling.Ignore)]
    public string Time
    {
        get
        {
            return time;
        }
        set
        {
            time = value;
        }
    }

    [JsonProperty("time_date", NullValueHandling = NullValueHandling.Ignore)]
    public string TimeDate
    {
        get
        {
            return timeDate;
        }
        set
        {
            timeDate = value;
        }
    }

    [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
    public string Active
    {
        get
        {
            return active;
        }
        set
        {
            active = value;
        }
    }

    [JsonProperty("tags", NullValueHandling = NullValueHandling.Ignore)]
    public string Tags
    {
        get
        {
            return tags;
        }
        set
        {
            tags = value;
        }
    }

    /// <summary>
    /// Declared as string. If the server sends a JSON number, Newtonsoft stores its text form, so
    /// 125 becomes "125".
    /// </summary>
    [JsonProperty("duration", NullValueHandling = NullValueHandling.Ignore)]
    public string Duration
    {
        get
        {
            return duration;
        }
        set
        {
            duration = value;
        }
    }

    [JsonProperty("size", NullValueHandling = NullValueHandling.Ignore)]
    public string Size
    {
        get
        {
            return size;
        }
        set
        {
            size = value;
        }
    }

    [JsonProperty("converted", NullValueHandling = NullValueHandling.Ignore)]
    public string Converted
    {
        get
        {
            return converted;
        }
        set
        {
            converted = value;
        }
    }

    [JsonProperty("category_id", NullValueHandling = NullValueHandling.Ignore)]
    public string CategoryId
    {
        get
        {
            return categoryId;
        }
        set
        {
            categoryId = value;
        }
    }

    /// <summary>
    /// Example: {"views": 1500} is stored as "1500". Comparing two such strings orders them as
    /// text, so "900" sorts after "1500".
    /// </summary>
    [JsonProperty("views", NullValueHandling = NullValueHandling.Ignore)]
    public string Views
    {
        get
        {
            return views;
        }
        set
        {
            views = value;
        }
    }

    [JsonProperty("featured", NullValueHandling = NullValueHandling.Ignore)]
    public string Featured
    {
        get
        {
            return featured;
        }
        set
        {
            featured = value;
        }
    }

    [JsonProperty("registered", NullValueHandling = NullValueHandling.Ignore)]
    public string Registered
    {
        get
        {
            return registered;
        }
        set
        {
            registered = value;
        }
    }

    /// <summary>
    /// privacy, age_restriction, approved and featured are read as text. Whatever values the server
    /// uses for them are kept verbatim, not mapped to enums.
    /// </summary>
    [JsonProperty("privacy", NullValueHandling = NullValueHandling.Ignore)]
    public string Privacy
    {
        get
        {
            return privacy;
        }
        set
        {
            privacy = value;
        }
    }

    [JsonProperty("age_restriction", NullValueHandling = NullValueHandling.Ignore)]
    public string AgeRestriction
    {
        get
        {
            return ageRestriction;
        }
        set
        {
            ageRestriction = value;
        }
    }

    [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
    public string Type
    {
        get
        {
            return type;
        }
        set
        {
            type = value;
        }
    }

    [JsonProperty("approved", NullValueHandling = NullValueHandling.Ignore)]
    public string Approved
    {
        get
        {
            return approved;
        }
        set
        {
            approved = value;
        }
    }

    /// <summary>
    /// The key starts with a digit, which a C# identifier cannot. This attribute is what links 240p
    /// to the property; without it, only the name Quality240P would match.
    /// </summary>
    [JsonProperty("240p", NullValueHandling = NullValueHandling.Ignore)]
    public string Quality240P
    {
        get
        {
            return quality240P;
        }
        set
        {
            quality240P = value;
        }
    }

    [JsonProperty("360p", NullValueHandling = NullValueHandling.Ignore)]
    public string Quality360P
    {
        get
        {
            return quality360P;
        }
        set
        {
            quality360P = value;
        }
    }

    [JsonProperty("480p", NullValueHandling = NullValueHandling.Ignore)]
    public string Quality480P
    {
        get
        {
            return quality480P;
        }
        set
        {
            quality480P = value;
        }
    }

    [JsonProperty("720p", NullValueHandling = NullValueHandling.Ignore)]
    public string Quality720P
    {
        get
        {
            return quality720P;
        }
        set
        {
            quality720P = value;
        }
    }

    [JsonProperty("1080p", NullValueHandling = NullValueHandling.Ignore)]
    public string Quality1080P
    {
        get
        {
            return quality1080P;
        }
        set
        {
            quality1080P = value;
        }
    }

    [JsonProperty("2048p", NullValueHandling = NullValueHandling.Ignore)]
    public string Quality2048P
    {
        get
        {
            return quality2048P;
        }
        set
        {
            quality2048P = value;
        }
    }

    [JsonProperty("4096p", NullValueHandling = NullValueHandling.Ignore)]
    public string Quality4096P
    {
        get
        {
            return quality4096P;
        }
        set
        {
            quality4096P = value;
        }
    }

    [JsonProperty("sell_video", NullValueHandling = NullValueHandling.Ignore)]
    public string SellVideo
    {
        get
        {
            return sellVideo;
        }
        set
        {
            sellVideo = value;
        }
    }

    [JsonProperty("sub_category", NullValueHandling = NullValueHandling.Ignore)]
    public string SubCategory
    {
        get
        {
            return subCategory;
        }
        set
        {
            subCategory = value;
        }
    }

    [JsonProperty("geo_blocking", NullValueHandling = NullValueHandling.Ignore)]
    public string GeoBlocking
    {
        get
        {
            return geoBlocking;
        }
        set
        {
            geoBlocking = value;
        }
    }

    [JsonProperty("demo", NullValueHandling = NullValueHandling.Ignore)]
    public string Demo
    {
        get
        {
            return demo;
        }
        set
        {
            demo = value;
        }
    }

    [JsonProperty("gif", NullValueHandling = NullValueHandling.Ignore)]
    public string Gif
    {
        get
        {
            return gif;
        }
        set
        {
            gif = value;
        }
    }

    [JsonProperty("is_movie", NullValueHandling = NullValueHandling.Ignore)]
    public string IsMovie
    {
        get
        {
            return isMovie;
        }
        set
        {
            isMovie = value;
        }
    }

    [JsonProperty("stars", NullValueHandling = NullValueHandling.Ignore)]
    public string Stars
    {
        get
        {
            return stars;
        }
        set
        {
            stars = value;
        }
    }

    [JsonProperty("producer", NullValueHandling = NullValueHandling.Ignore)]
    public string Producer
    {
        get
        {
            return producer;
        }
        set
        {
            producer = value;
        }
    }

    [JsonProperty("country", NullValueHandling = NullValueHandling.Ignore)]
    public string Country
    {
        get
        {
            return country;
        }
        set
        {
            country = value;
        }
    }

    [JsonProperty("movie_release", NullValueHandling = NullValueHandling.Ignore)]
    public string MovieRelease
    {
        get
        {
            return movieRelease;
        }
        set
        {
            movieRelease = value;
        }
    }

    /// <summary>
    /// Separate from QualityVideoSelect at the end of the class. This one is read from the quality
    /// key; the other has no attribute and travels as QualityVideoSelect.
    /// </summary>
    [JsonProperty("quality", NullValueHandling = NullValueHandling.Ignore)]
    public string Quality
    {
        get
        {
            return quality;
        }
        set
        {
            quality = value;
        }
    }

    [JsonProperty("rating", NullValueHandling = NullValueHandling.Ignore)]
    public string Rating
    {
        get
        {
            return rating;
        }
        set
        {
            rating = value;
        }
    }

    [JsonProperty("monetization", NullValueHandling = NullValueHandling.Ignore)]
    public string Monetization
    {
        get
        {
            return monetization;
        }
        set
        {
            monetization = value;
        }
    }

    /// <summary>
    /// A JSON number such as 2.5 is stored as the text "2.5". Any parse back to a number needs a
    /// culture that uses the dot as decimal separator.
    /// </summary>
    [JsonProperty("rent_price", NullValueHandling = NullValueHandling.Ignore)]
    public string RentPrice
    {
        get
        {
            return rentPrice;
        }
        set
        {
            rentPrice = value;
        }
    }

    [JsonProperty("org_thumbnail", NullValueHandling = NullValueHandling.Ignore)]
    public string OrgThumbnail
    {
        get
        {
            return orgThumbnail;
        }
        set
        {
            orgThumbnail = value;
        }
    }

    /// <summary>
    /// The trailing underscore in video_id_ is what keeps this key apart from video_id. Removing it
    /// would make both properties claim the same key.
    /// </summary>
    [JsonProperty("video_id_", NullValueHandling = NullValueHandling.Ignore)]
    public string DataVideoId
    {
        get
        {
            return dataVideoId;
        }
        set
        {
            dataVideoId = value;
        }
    }

    [JsonProperty("source", NullValueHandling = NullValueHandling.Ignore)]
    public string Source
    {
        get
        {
            return source;
        }
        set
        {
            source = value;
        }
    }

    [JsonProperty("video_type", NullValueHandling = NullValueHandling.Ignore)]
    public string VideoType
    {
        get
        {
            return videoType;
        }
        set
        {
            videoType = value;
        }
    }

    [JsonProperty("url", NullValueHandling = NullValueHandling.Ignore)]
    public string Url
    {
        get
        {
            return url;
        }
        set
        {
            url = value;
        }
    }

    [JsonProperty("edit_description", NullValueHandling = NullValueHandling.Ignore)]
    public string EditDescription
    {
        get
        {
            return editDescription;
        }
        set
        {
            editDescription = value;
        }
    }

    [JsonProperty("markup_description", NullValueHandling = NullValueHandling.Ignore)]
    public string MarkupDescription
    {
        get
        {
            return markupDescription;
        }
        set
        {
            markupDescription = value;
        }
    }

    /// <summary>
    /// The only property with its own converter. Reading and writing the owner value both go
    /// through OwnerUnionConverter, so the shapes accepted for owner are defined there.
    /// </summary>
    [JsonProperty("owner", NullValueHandling = NullValueHandling.Ignore)]
    [JsonConverter(typeof(Converter))]
    public OwnerUnion? Owner
    {
        get
        {
            return owner;
        }
        set
        {
            owner = value;
        }
    }

    [JsonProperty("is_liked", NullValueHandling = NullValueHandling.Ignore)]
    public string IsLiked
    {
        get
        {
            return isLiked;
        }
        set
        {
            isLiked = value;
        }
    }

    [JsonProperty("is_disliked", NullValueHandling = NullValueHandling.Ignore)]
    public string IsDisliked
    {
        get
        {
            return isDisliked;
        }
        set
        {
            isDisliked = value;
        }
    }

    /// <summary>
    /// Unlike IsLiked, IsDisliked and IsPurchased, this flag is typed, so callers compare a bool?
    /// rather than text and must treat null separately from false.
    /// </summary>
    [JsonProperty("is_owner", NullValueHandling = NullValueHandling.Ignore)]
    public bool? IsOwner
    {
        get
        {
            return isOwner;
        }
        set
        {
            isOwner = value;
        }
    }

    [JsonProperty("is_purchased", NullValueHandling = NullValueHandling.Ignore)]
    public string IsPurchased
    {
        get
        {
            return isPurchased;
        }
        set
        {
            isPurchased = value;
        }
    }

    [JsonProperty("time_alpha", NullValueHandling = NullValueHandling.Ignore)]
    public string TimeAlpha
    {
        get
        {
            return timeAlpha;
        }
        set
        {
            timeAlpha = value;
        }
    }

    [JsonProperty("time_ago", NullValueHandling = NullValueHandling.Ignore)]
    public string TimeAgo
    {
        get
        {
            return timeAgo;
        }
        set
        {
            timeAgo = value;
        }
    }

    [JsonProperty("category_name", NullValueHandling = NullValueHandling.Ignore)]
    public string CategoryName
    {
        get
        {
            return categoryName;
        }
        set
        {
            categoryName = value;
        }
    }

    [JsonProperty("likes", NullValueHandling = NullValueHandling.Ignore)]
    public string Likes
    {
        get
        {
            return likes;
        }
        set
        {
            likes = value;
        }
    }

    [JsonProperty("dislikes", NullValueHandling = NullValueHandling.Ignore)]
    public string Dislikes
    {
        get
        {
            return dislikes;
        }
        set
        {
            dislikes = value;
        }
    }

    /// <summary>
    /// Both percent values are stored as received. Nothing here recomputes them from Likes and
    /// Dislikes, so changing Likes locally leaves LikesPercent at its old value.
    /// </summary>
    [JsonProperty("likes_percent", NullValueHandling = NullValueHandling.Ignore)]
    public string LikesPercent
    {
        get
        {
            return likesPercent;
        }
        set
        {
            likesPercent = value;
        }
    }

    [JsonProperty("dislikes_percent", NullValueHandling = NullValueHandling.Ignore)]
    public string DislikesPercent
    {
        get
        {
            return dislikesPercent;
        }
        set
        {
            dislikesPercent = value;
        }
    }

    [JsonProperty("is_subscribed", NullValueHandling = NullValueHandling.Ignore)]
    public string IsSubscribed
    {
        get
        {
            return isSubscribed;
        }
        set
        {
            isSubscribed = value;
        }
    }

    [JsonProperty("tr_id", NullValueHandling = NullValueHandling.Ignore)]
    public string TrId
    {
        get
        {
            return trId;
        }
        set
        {
            trId = value;
        }
    }

    [JsonProperty("playlist_link", NullValueHandling = NullValueHandling.Ignore)]
    public string PlaylistLink
    {
        get
        {
            return playlistLink;
        }
        set
        {
            playlistLink = value;
        }
    }

    [JsonProperty("stream_name", NullValueHandling = NullValueHandling.Ignore)]
    public string StreamName
    {
        get
        {
            return streamName;
        }
        set
        {
            streamName = value;
        }
    }

    /// <summary>
    /// Example: {"live_time": 42} gives 42, while {"live_time": null} is skipped and leaves 0.
    /// Because an int is never null, the Ignore setting never drops it on write, so a fresh
    /// instance writes live_time as 0.
    /// </summary>
    [JsonProperty("live_time", NullValueHandling = NullValueHandling.Ignore)]
    public int LiveTime
    {
        get
        {
            return liveTime;
        }
        set
        {
            liveTime = value;
        }
    }

    [JsonProperty("live_ended", NullValueHandling = NullValueHandling.Ignore)]
    public int LiveEnded
    {
        get
        {
            return liveEnded;
        }
        set
        {
            liveEnded = value;
        }
    }

    [JsonProperty("agora_resource_id", NullValueHandling = NullValueHandling.Ignore)]
    public string AgoraResourceId
    {
        get
        {
            return agoraResourceId;
        }
        set
        {
            agoraResourceId = value;
        }
    }

    [JsonProperty("agora_sid", NullValueHandling = NullValueHandling.Ignore)]
    public string AgoraSid
    {
        get
        {
            return agoraSid;
        }
        set
        {
            agoraSid = value;
        }
    }

    [JsonProperty("license", NullValueHandling = NullValueHandling.Ignore)]
    public string License
    {
        get
        {
            return license;
        }
        set
        {
            license = value;
        }
    }

    /// <summary>
    /// Also an int. By default, a value that cannot be read as a whole number, such as "yes", makes
    /// deserialization of the whole object fail instead of being kept as text.
    /// </summary>
    [JsonProperty("is_stock", NullValueHandling = NullValueHandling.Ignore)]
    public int IsStock
    {
        get
        {
            return isStock;
        }
        set
        {
            isStock = value;
        }
    }

    [JsonProperty("agora_token", NullValueHandling = NullValueHandling.Ignore)]
    public string AgoraToken
    {
        get
        {
            return agoraToken;
        }
        set
        {
            agoraToken = value;
        }
    }

    [JsonProperty("trailer", NullValueHandling = NullValueHandling.Ignore)]
    public string Trailer
    {
        get
        {
            return trailer;
        }
        set
        {
            trailer = value;
        }
    }

    /// <summary>
    /// Example: {"embedding": 1} stores 1. An absent key leaves null, which callers can tell apart
    /// from 0.
    /// </summary>
    [JsonProperty("embedding", NullValueHandling = NullValueHandling.Ignore)]
    public long? Embedding
    {
        get
        {
            return embedding;
        }
        set
        {
            embedding = value;
        }
    }

    [JsonProperty("live_chating", NullValueHandling = NullValueHandling.Ignore)]
    public string LiveChating
    {
        get
        {
            return liveChating;
        }
        set
        {
            liveChating = value;
        }
    }

    /// <summary>
    /// Held as a number, not a DateTime, so no time zone or format conversion happens on read or
    /// write.
    /// </summary>
    [JsonProperty("publication_date", NullValueHandling = NullValueHandling.Ignore)]
    public long? PublicationDate
    {
        get
        {
            return publicationDate;
        }
        set
        {
            publicationDate = value;
        }
    }

    /// <summary>
    /// Numeric, unlike the string flags above, so a check compares against a number. Null means the
    /// key was missing or null.
    /// </summary>
    [JsonProperty("is_short", NullValueHandling = NullValueHandling.Ignore)]
    public long? IsShort
    {
        get
        {
            return isShort;
        }
        set
        {
            isShort = value;
        }
    }

    [JsonProperty("ajax_url", NullValueHandling = NullValueHandling.Ignore)]
    public string AjaxUrl
    {
        get
        {
            return ajaxUrl;
        }
        set
        {
            ajaxUrl = value;
        }
    }

    [JsonProperty("paused_time", NullValueHandling = NullValueHandling.Ignore)]
    public string PausedTime
    {
        get
        {
            return pausedTime;
        }
        set
        {
            pausedTime = value;
        }
    }

    /// <summary>
    /// No attribute from here to the end. Newtonsoft still includes these public properties, under
    /// names such as VideoAuto, and on read also matches those names case-insensitively. Their null
    /// handling follows the serializer's settings rather than the Ignore used above.
    /// </summary>
    public string VideoAuto
    {
        get
        {
            return videoAuto;
        }
        set
        {
            videoAuto = value;
        }
    }

    /// <summary>
    /// Independent of Quality240P: nothing in this class copies one into the other, so each has to
    /// be set on its own.
    /// </summary>
    public string Video240P
    {
        get
        {
            return video240P;
        }
        set
        {
            video240P = value;
        }
    }

    public string Video360P
    {
        get
        {
            return video360P;
        }
        set
        {
            video360P = value;
        }
    }

    public string Video480P
    {
        get
        {
            return video480P;
        }
        set
        {
            video480P = value;
        }
    }

    public string Video720P
    {
        get
        {
            return video720P;
        }
        set
        {
            video720P = value;
        }
    }

    public string Video1080P
    {
        get
        {
            return video1080P;
        }
        set
        {
            video1080P = value;
        }
    }

    public string Video2048P
    {
        get
        {
            return video2048P;
        }
        set
        {
            video2048P = value;
        }
    }

    public string Video4096P
    {
        get
        {
            return video4096P;
        }
        set
        {
            video4096P = value;
        }
    }

    /// <summary>
    /// A plain slot with no link to Quality or the Video properties. Setting it changes nothing
    /// else in the object.
    /// </summary>
    public string QualityVideoSelect
    {
        get
        {
            return qualityVideoSelect;
        }
        set
        {
            qualityVideoSelect = value;
        }
    }
}
