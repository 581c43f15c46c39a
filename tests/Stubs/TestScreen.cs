using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;

namespace Tests.Stubs
{
    /// <summary>The test's own designer ids, beside the app's (values the app's never take).</summary>
    public partial class Resource
    {
        public static class Id
        {
            public const int test_title = 0x7e010001;
            public const int test_button = 0x7e010002;
            public const int test_container = 0x7e010003;
            public const int test_list = 0x7e010004;
            public const int test_absent = 0x7e010005;
        }

        public static class Layout
        {
            public const int test_stubs_screen = 0x7e020001;
            public const int test_stubs_fragment = 0x7e020002;
        }
    }

    /// <summary>A screen that logs its lifecycle (with its "VideoId" extra) and hosts one fragment.</summary>
    public class TestScreenActivity : FragmentActivity
    {
        public static readonly List<string> Log = new();

        private string Name => Intent.GetStringExtra("VideoId");

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Log.Add(Name + " OnCreate");
            SetContentView(Resource.Layout.test_stubs_screen);
            FindViewById<Button>(Resource.Id.test_button).Click += (s, e) => Log.Add(Name + " clicked");
            SupportFragmentManager.BeginTransaction().Add(Resource.Id.test_container, new TestFragment(), "list").Commit();
        }

        protected override void OnStart() { base.OnStart(); Log.Add(Name + " OnStart"); }

        protected override void OnResume() { base.OnResume(); Log.Add(Name + " OnResume"); }

        protected override void OnPause() { base.OnPause(); Log.Add(Name + " OnPause"); }

        protected override void OnStop() { base.OnStop(); Log.Add(Name + " OnStop"); }

        protected override void OnDestroy() { base.OnDestroy(); Log.Add(Name + " OnDestroy"); }
    }

    public class TestFragment : Fragment
    {
        private string name;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            name = Activity.Intent.GetStringExtra("VideoId");
            return inflater.Inflate(Resource.Layout.test_stubs_fragment, container, false);
        }

        public override void OnResume() => TestScreenActivity.Log.Add(name + " fragment OnResume");

        public override void OnDestroy() => TestScreenActivity.Log.Add(name + " fragment OnDestroy");
    }
}
