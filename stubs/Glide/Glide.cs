// Stand-in for Bumptech.Glide (Xamarin.Android.Glide, Glide 4): image loading. Nothing is fetched
// or decoded: Into(ImageView) records the requested address on the view (ImageView.RequestedUrl),
// and a CustomTarget is told its load was cleared and never gets a resource.
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using Bumptech.Glide.Load;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;

namespace Bumptech.Glide
{
    public partial class Glide : Java.Lang.Object
    {
        /// <summary>
        /// A new manager on every call here; Glide keeps one per context and ties it to its
        /// lifecycle.
        /// </summary>
        public static RequestManager With(Context context) => new RequestManager();
    }

    public partial class RequestManager : Java.Lang.Object
    {
        internal RequestManager() { }

        public RequestBuilder AsBitmap() => new RequestBuilder();

        public RequestBuilder Load(string @string) => new RequestBuilder().Load(@string);
    }

    public partial class RequestBuilder : Java.Lang.Object
    {
        private string model;

        internal RequestBuilder() { }

        public RequestBuilder Load(string @string)
        {
            model = @string;
            return this;
        }

        public RequestBuilder Apply(BaseRequestOptions requestOptions) => this;

        public void Into(ImageView view) => view.RequestedUrl = model;

        public void Into(CustomTarget target) => target.OnLoadCleared(null);
    }
}

namespace Bumptech.Glide.Request
{
    public abstract partial class BaseRequestOptions : Java.Lang.Object { }

    /// <summary>How an image is to be shown; kept by nothing, since nothing is drawn.</summary>
    public partial class RequestOptions : BaseRequestOptions
    {
        public RequestOptions() { }

        public RequestOptions CenterCrop() => this;

        public RequestOptions CircleCrop() => this;

        public RequestOptions Error(int resourceId) => this;

        public RequestOptions FitCenter() => this;

        public RequestOptions Override(int width, int height) => this;

        public RequestOptions Placeholder(int resourceId) => this;

        public RequestOptions Transform(params ITransformation[] transformations) => this;
    }
}

namespace Bumptech.Glide.Load
{
    public partial interface ITransformation { }
}

namespace Bumptech.Glide.Load.Resource.Bitmap
{
    public abstract partial class BitmapTransformation : Java.Lang.Object, ITransformation { }

    public partial class CenterCrop : BitmapTransformation { }

    public partial class RoundedCorners : BitmapTransformation
    {
        public RoundedCorners(int roundingRadius) { }
    }
}

namespace Bumptech.Glide.Request.Target
{
    public abstract partial class CustomTarget : Java.Lang.Object
    {
        public abstract void OnLoadCleared(Drawable placeholder);

        public abstract void OnResourceReady(Java.Lang.Object resource, Transition.ITransition transition);
    }
}

namespace Bumptech.Glide.Request.Transition
{
    public partial interface ITransition { }
}
