// Stand-in for Android.App.Activity and its manifest attributes (Mono.Android): one screen of the
// app. ActivityThread creates it from an Intent and runs its lifecycle on the main loop; its views
// hang under a content root, and keys go to its focused view first, then to OnKeyDown/OnKeyUp.
using System;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum Result { Canceled = 0, FirstUser = 1, Ok = -1 }

    public partial class Activity : ContextThemeWrapper
    {
        /// <summary>0 none or destroyed, 1 created, 2 started, 3 resumed.</summary>
        internal int State;
        internal View focused;
        private readonly FrameLayout content;
        private LayoutInflater inflater;

        public Activity()
        {
            content = new FrameLayout(this) { OwnerActivity = this };
            Window = new Window(content);
        }

        public Intent Intent { get; set; }

        public Window Window { get; }

        public bool IsFinishing { get; internal set; }

        public bool IsDestroyed { get; internal set; }

        /// <summary>The focused view, while it is still in this activity's tree.</summary>
        public View CurrentFocus => focused?.AttachedTo == this && focused.IsShown ? focused : null;

        public virtual LayoutInflater LayoutInflater => inflater ??= new LayoutInflater(this);

        public Application Application => Android.App.Application.Context as Application;

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        protected virtual void OnRestart() { }

        protected virtual void OnStart() { }

        protected virtual void OnResume() { }

        protected virtual void OnPause() { }

        protected virtual void OnStop() { }

        protected virtual void OnDestroy() { }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void OnTrimMemory(TrimMemory level) { }

        public virtual void OnLowMemory() { }

        public virtual void OnBackPressed() => Finish();

        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (CurrentFocus?.DispatchKeyEvent(e) == true)
                return true;
            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);
        }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back)
                return false;
            e.StartTracking();
            return true;
        }

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back || !e.IsTracking)
                return false;
            OnBackPressed();
            return true;
        }

        public void SetContentView(int layoutResID)
        {
            content.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, content, true);
        }

        public void SetContentView(View view)
        {
            content.RemoveAllViews();
            content.AddView(view);
        }

        public View FindViewById(int id) => content.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => content.FindViewById<T>(id);

        /// <summary>Runs the action now on the main thread, else queues it on the main loop.</summary>
        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
                action();
            else
                Looper.MainLooper.Post(action, 0);
        }

        public void Finish() => ActivityThread.Finish(this);

        /// <summary>Finishes this activity and every one below it.</summary>
        public void FinishAffinity() => ActivityThread.FinishAffinity(this);

        /// <summary>
        /// The enter and exit animations are ignored in this stub, unlike Android, which plays them
        /// for the activity switch just started or finished.
        /// </summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim) { }

        /// <summary>No one is there to grant a permission: the answer is Denied for each.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            Console.WriteLine("[permission] " + string.Join(", ", permissions) + ": denied");
            // Android shows its permission dialog and reports what the user picks, which may be
            // Granted; this stub never grants, and the answer arrives through the main loop after
            // the method returns.
            Looper.MainLooper.Post(() => OnRequestPermissionsResult(requestCode, permissions, permissions.Select(_ => Permission.Denied).ToArray()), 0);
        }

        internal void PerformCreate()
        {
            State = 1;
            // The saved state is always null in this stub, unlike Android, which passes the Bundle
            // saved earlier when it recreates an activity.
            OnCreate(null);
            MoveFragments(1);
        }

        internal void PerformStart(bool restart)
        {
            if (State >= 2 || IsFinishing)
                return;
            if (restart)
                OnRestart();
            OnStart();
            State = 2;
            MoveFragments(2);
        }

        internal void PerformResume()
        {
            if (State >= 3 || State < 2 || IsFinishing)
                return;
            OnResume();
            State = 3;
            MoveFragments(3);
        }

        internal void PerformPause()
        {
            if (State < 3)
                return;
            MoveFragments(2);
            State = 2;
            OnPause();
        }

        internal void PerformStop()
        {
            if (State < 2)
                return;
            MoveFragments(1);
            State = 1;
            OnStop();
        }

        internal void PerformDestroy()
        {
            PerformPause();
            PerformStop();
            MoveFragments(0);
            State = 0;
            IsDestroyed = true;
            OnDestroy();
        }

        /// <summary>Brings the hosted fragments to the activity's state (FragmentActivity).</summary>
        internal virtual void MoveFragments(int state) { }

        /// <summary>The root of the activity's views (SetContentView puts its layout under it).</summary>
        internal ViewGroup Content => content;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class ActivityAttribute : Attribute
    {
        public string Icon { get; set; }
        public string Label { get; set; }
        public string Logo { get; set; }
        public bool MainLauncher { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public string Theme { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed partial class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }

        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }
}
