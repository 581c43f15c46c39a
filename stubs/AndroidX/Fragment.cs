// Stand-in for AndroidX.Fragment.App (Xamarin.AndroidX.Fragment): fragments and the activity that
// hosts them. The fragment manager runs this lifecycle and puts the created view into its container.
using Android.OS;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public partial class Fragment : Java.Lang.Object
    {
        public FragmentActivity Activity { get; internal set; }

        public Android.Content.Context Context => Activity;

        public View View { get; internal set; }

        public string Tag { get; internal set; }

        public virtual void OnCreate(Bundle savedInstanceState) { }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }

        public virtual void OnStart() { }

        public virtual void OnResume() { }

        public virtual void OnPause() { }

        public virtual void OnStop() { }

        public virtual void OnDestroy() { }
    }

    public partial class FragmentActivity : Android.App.Activity { }
}
