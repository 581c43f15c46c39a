// Stand-in for AndroidX.RecyclerView.Widget (Xamarin.AndroidX.RecyclerView): a list view that
// shows items through its adapter's view holders.
using Android.Content;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView : ViewGroup
    {
        public RecyclerView(Context context) : base(context) { }
    }
}
