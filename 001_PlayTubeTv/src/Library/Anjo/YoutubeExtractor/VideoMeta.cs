/*
 * Holds fixed details for one video (id, title, author, channel id, length, view count, live flag,
 * short description) and builds thumbnail image addresses from the id. The constructor sets every
 * field once, and virtual properties read them back. Equals and GetHashCode cover every field
 * except the short description, so instances differing only there compare equal.
 */
using System;

namespace PlayTubeTv.Library.Anjo.YoutubeExtractor {
    /// <summary>
    /// Represent the meta data of a YouTube Video including
    /// ID and Title
    /// </summary>
    public class VideoMeta {
        /// <summary>
        /// Each image property appends the video id, a slash and a file name to this prefix; a null
        /// id concatenates as empty text, leaving no id in the path.
        /// </summary>
        private const string ImageBaseUrl = "https://img.youtube.com/vi/";

        private readonly string videoId;
        private readonly string title;
        private readonly string shortDescription;
        private readonly string author;
        private readonly string channelId;
        private readonly long videoLength;
        private readonly long viewCount;

        /// <summary>
        /// Despite the capitalized name this is a private field, exposed through LiveStream.
        /// </summary>
        private readonly bool IsLiveStream;

        /// <summary>
        /// The parameter order differs from the field order: shortDescription comes last, after
        /// isLiveStream.
        /// </summary>
        protected internal VideoMeta(string videoId, string title, string author, string channelId, long videoLength, long viewCount, bool isLiveStream, string shortDescription) {
            this.videoId = videoId;
            this.title = title;
            this.author = author;
            this.channelId = channelId;
            this.videoLength = videoLength;
            this.viewCount = viewCount;
            this.IsLiveStream = isLiveStream;
            this.shortDescription = shortDescription;
        }

        public virtual string ThumbUrl {
            get {
                // For id "abc" this yields the prefix followed by abc/default.jpg; the other image
                // properties differ only in the file name.
                return ImageBaseUrl + videoId + "/default.jpg";
            }
        }

        public virtual string MqImageUrl {
            get {
                return ImageBaseUrl + videoId + "/mqdefault.jpg";
            }
        }

        public virtual string HqImageUrl {
            get {
                return ImageBaseUrl + videoId + "/hqdefault.jpg";
            }
        }

        public virtual string SdImageUrl {
            get {
                return ImageBaseUrl + videoId + "/sddefault.jpg";
            }
        }

        public virtual string MaxResImageUrl {
            get {
                return ImageBaseUrl + videoId + "/maxresdefault.jpg";
            }
        }

        public virtual string VideoId {
            get {
                return videoId;
            }
        }

        public virtual string Title {
            get {
                return title;
            }
        }

        public virtual string Author {
            get {
                return author;
            }
        }

        public virtual string ChannelId {
            get {
                return channelId;
            }
        }

        public virtual bool LiveStream {
            get {
                return IsLiveStream;
            }
        }

        public virtual long VideoLength {
            get {
                return videoLength;
            }
        }

        public virtual long ViewCount {
            get {
                return viewCount;
            }
        }

        public virtual string ShortDescription {
			get {
				return shortDescription;
			}
		}

        public override bool Equals(object o) {
            if (this == o) {
                return true;
            }
            // An exact runtime type match is required, so a subclass instance never equals a base
            // VideoMeta, even with identical fields.
            if (o == null || this.GetType() != o.GetType()) {
                return false;
            }

            VideoMeta videoMeta = (VideoMeta)o;

            if (videoLength != videoMeta.videoLength) {
                return false;
            }
            if (viewCount != videoMeta.viewCount) {
                return false;
            }
            if (IsLiveStream != videoMeta.IsLiveStream) {
                return false;
            }
            // Each string check treats two nulls as equal and null against non-null as unequal;
            // otherwise it uses the ordinal string Equals.
            if (videoId != null ? !videoId.Equals(videoMeta.videoId) : videoMeta.videoId != null) {
                return false;
            }

            if (title != null ? !title.Equals(videoMeta.title) : videoMeta.title != null) {
                return false;
            }
            if (author != null ? !author.Equals(videoMeta.author) : videoMeta.author != null) {
                return false;
            }
            // Negated so that matching channel ids return true; shortDescription is never
            // compared.
            return !(channelId != null ? !channelId.Equals(videoMeta.channelId) : videoMeta.channelId != null);
        }

        /// <summary>
        /// Hashes the same fields Equals compares, so equal instances hash equally: it starts from
        /// the id hash and, for each further field, multiplies the running result by 31 before
        /// adding it, wrapping on overflow in the default unchecked context.
        /// </summary>
        public override int GetHashCode() {
            int result = videoId != null ? videoId.GetHashCode() : 0;
            result = 31 * result + (title != null ? title.GetHashCode() : 0);
            result = 31 * result + (author != null ? author.GetHashCode() : 0);
            result = 31 * result + (channelId != null ? channelId.GetHashCode() : 0);
            // Folds 64 bits into 32 by XOR-ing the value with its upper half (an unsigned shift),
            // then truncating: for 0x100000002 the upper half is 1, the XOR gives 0x100000003, and
            // the int cast keeps 3.
            result = 31 * result + (int) (videoLength ^ ((long)((ulong)videoLength >> 32)));
            result = 31 * result + (int) (viewCount ^ ((long)((ulong)viewCount >> 32)));
            result = 31 * result + (IsLiveStream ? 1 : 0);
            return result;
        }

        /// <summary>
        /// shortDescription is left out, and null strings print as nothing between the quotes.
        /// </summary>
        public override string ToString() {
            return "VideoMeta{" +
                    "videoId='" + videoId + '\'' +
                    ", title='" + title + '\'' +
                    ", author='" + author + '\'' +
                    ", channelId='" + channelId + '\'' +
                    ", videoLength=" + videoLength +
                    ", viewCount=" + viewCount +
                    ", isLiveStream=" + IsLiveStream +
                    '}';
        }

    }
}
