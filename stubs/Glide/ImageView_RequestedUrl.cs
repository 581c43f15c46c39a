// Stand-in part of Android.Widget.ImageView (Mono.Android) for the Glide stand-in: the address the
// app asked Glide to show in this view, kept since nothing is loaded.
namespace Android.Widget
{
    public partial class ImageView
    {
        public string RequestedUrl { get; internal set; }
    }
}
