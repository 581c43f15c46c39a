// Stand-in for AndroidX.Fragment.App (Xamarin.AndroidX.Fragment): fragments and the activity that
// hosts them. Committed transactions run on the main loop: the manager brings each added fragment to
// its activity's state (OnCreate, OnCreateView with the activity's inflater and the container,
// OnViewCreated, OnStart, OnResume; removal runs OnPause, OnStop, OnDestroy) and puts the created
// view into its container; Hide and Show set that view's visibility.
using System;
using System.Collections.Generic;
using System.Linq;

using Android.OS;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public partial class Fragment : Java.Lang.Object
    {
        /// <summary>0 none or destroyed, 1 created, 2 started, 3 resumed.</summary>
        internal int State;
        internal int ContainerId;

        public FragmentActivity Activity { get; internal set; }

        public Android.Content.Context Context => Activity;

        public View View { get; internal set; }

        public string Tag { get; internal set; }

        public bool IsAdded => Activity != null;

        public bool IsHidden { get; internal set; }

        /// <summary>
        /// A detached fragment falls back to the application's resources here; Android's Fragment
        /// throws an IllegalStateException when not attached to a context.
        /// </summary>
        public Android.Content.Res.Resources Resources => (Activity ?? Android.App.Application.Context).Resources;

        public string GetString(int resId) => Resources.GetString(resId);

        public string GetText(int resId) => Resources.GetString(resId);

        public virtual void OnCreate(Bundle savedInstanceState) { }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }

        public virtual void OnStart() { }

        public virtual void OnResume() { }

        public virtual void OnPause() { }

        public virtual void OnStop() { }

        public virtual void OnDestroy() { }
    }

    public partial class FragmentActivity : Android.App.Activity
    {
        private FragmentManager manager;

        public FragmentManager SupportFragmentManager => manager ??= new FragmentManager(this);

        internal override void MoveFragments(int state) => SupportFragmentManager.Dispatch(state);
    }

    public partial class FragmentManager : Java.Lang.Object
    {
        private readonly FragmentActivity activity;
        private readonly List<Fragment> added = new();
        private readonly List<Action> pending = new();
        private int state;

        internal FragmentManager(FragmentActivity activity) { this.activity = activity; }

        public IList<Fragment> Fragments => added.ToList();

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        internal void Enqueue(List<Action> ops)
        {
            lock (pending)
                pending.AddRange(ops);
            Looper.MainLooper.Post(ExecPendingActions, 0);
        }

        internal void ExecPendingActions()
        {
            List<Action> ops;
            lock (pending)
            {
                ops = pending.ToList();
                pending.Clear();
            }
            ops.ForEach(op => op());
        }

        internal void Dispatch(int newState)
        {
            ExecPendingActions();
            state = newState;
            foreach (var fragment in added.ToList())
                MoveTo(fragment, newState);
        }

        internal void Add(int containerId, Fragment fragment, string tag)
        {
            // A second add of the same fragment is ignored here; Android throws an
            // IllegalStateException because the fragment is already added.
            if (added.Contains(fragment))
                return;
            fragment.ContainerId = containerId;
            fragment.Tag = tag ?? fragment.Tag;
            fragment.Activity = activity;
            added.Add(fragment);
            MoveTo(fragment, state);
        }

        internal void Replace(int containerId, Fragment fragment)
        {
            foreach (var old in added.Where(f => f.ContainerId == containerId && f != fragment).ToList())
            {
                MoveTo(old, 0);
                added.Remove(old);
                old.Activity = null;
            }
            Add(containerId, fragment, null);
        }

        internal static void SetHidden(Fragment fragment, bool hidden)
        {
            fragment.IsHidden = hidden;
            if (fragment.View != null)
                fragment.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
        }

        private void MoveTo(Fragment f, int target)
        {
            if (f.State < 1 && target >= 1)
            {
                f.State = 1;
                f.OnCreate(null);
                var container = f.ContainerId == 0 ? null
                    : activity.FindViewById(f.ContainerId) as ViewGroup ?? throw new ArgumentException("No view found for id 0x" + f.ContainerId.ToString("x") + " for fragment " + f.GetType().Name);
                f.View = f.OnCreateView(activity.LayoutInflater, container, null);
                if (f.View != null)
                {
                    container?.AddView(f.View);
                    SetHidden(f, f.IsHidden);
                    f.OnViewCreated(f.View, null);
                }
            }
            if (f.State < 2 && target >= 2)
            {
                f.State = 2;
                f.OnStart();
            }
            if (f.State < 3 && target >= 3)
            {
                f.State = 3;
                f.OnResume();
            }
            if (f.State > 2 && target < 3)
            {
                f.State = 2;
                f.OnPause();
            }
            if (f.State > 1 && target < 2)
            {
                f.State = 1;
                f.OnStop();
            }
            if (f.State > 0 && target < 1)
            {
                f.State = 0;
                f.View?.Parent?.RemoveView(f.View);
                f.View = null;
                f.OnDestroy();
            }
        }
    }

    public partial class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager manager;
        private readonly List<Action> ops = new();

        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            ops.Add(() => manager.Add(containerViewId, fragment, tag));
            return this;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            ops.Add(() => manager.Replace(containerViewId, fragment));
            return this;
        }

        public FragmentTransaction Show(Fragment fragment)
        {
            ops.Add(() => FragmentManager.SetHidden(fragment, false));
            return this;
        }

        public FragmentTransaction Hide(Fragment fragment)
        {
            ops.Add(() => FragmentManager.SetHidden(fragment, true));
            return this;
        }

        /// <summary>Queues the operations; they run on the main loop, as on Android.</summary>
        public int Commit()
        {
            // Committing the same transaction twice queues its operations again here; Android
            // throws an IllegalStateException on a second commit.
            manager.Enqueue(ops);
            // Always 0 here; Android returns a back stack entry id, or a negative number when the
            // transaction was not added to the back stack.
            return 0;
        }
    }
}
