// Stand-in for Android's activity manager (what Mono.Android's runtime does around the app): the
// task's activity stack, run on the main loop, and the input the host sends (adb's `input`): clicks,
// keys, typed text, and the printed screen of the top activity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public static partial class ActivityThread
    {
        private static readonly List<Activity> stack = new();

        /// <summary>The task's activities, bottom first.</summary>
        public static IReadOnlyList<Activity> Activities { get { lock (stack) return stack.ToList(); } }

        /// <summary>The activity shown (the top of the stack), or null.</summary>
        public static Activity Top { get { lock (stack) return stack.LastOrDefault(); } }

        /// <summary>Queues the start: the activity the intent names is made with it and runs OnCreate, OnStart, OnResume.</summary>
        internal static void StartActivity(Intent intent) => Looper.MainLooper.Post(() => Launch(intent), 0);

        private static void Launch(Intent intent)
        {
            if (intent.ComponentType == null)
            {
                Console.WriteLine("[intent] " + intent.Action + " " + intent.Data);
                return;
            }
            var previous = Top;
            previous?.PerformPause();
            var activity = (Activity)Activator.CreateInstance(intent.ComponentType)!;
            activity.Intent = intent;
            lock (stack)
                stack.Add(activity);
            activity.PerformCreate();
            activity.PerformStart(false);
            activity.PerformResume();
            if (!activity.IsFinishing)
                previous?.PerformStop();
        }

        internal static void Finish(Activity activity)
        {
            if (activity.IsFinishing)
                return;
            activity.IsFinishing = true;
            Looper.MainLooper.Post(() => Destroy(activity), 0);
        }

        internal static void FinishAffinity(Activity activity)
        {
            List<Activity> below;
            lock (stack)
                below = stack.Take(stack.IndexOf(activity) + 1).Reverse().ToList();
            Finish(activity);
            below.ForEach(Finish);
        }

        /// <summary>Pauses, stops and destroys the activity; the one below, if it was on top, comes back.</summary>
        private static void Destroy(Activity activity)
        {
            bool wasTop;
            lock (stack)
            {
                if (!stack.Contains(activity))
                    return;
                wasTop = stack[^1] == activity;
            }
            activity.PerformPause();
            lock (stack)
                stack.Remove(activity);
            if (wasTop && Top is { } below)
            {
                below.PerformStart(true);
                below.PerformResume();
            }
            activity.PerformDestroy();
        }

        /// <summary>The top activity's views, in tree order.</summary>
        public static IEnumerable<View> Views() => Top == null ? Enumerable.Empty<View>() : Walk(Top.Content);

        private static IEnumerable<View> Walk(View view)
        {
            yield return view;
            if (view is ViewGroup group)
                foreach (var child in group.Children.ToList())
                    foreach (var v in Walk(child))
                        yield return v;
        }

        /// <summary>The shown views of the top activity whose id name or text is the target, in tree order.</summary>
        private static IEnumerable<View> FindAll(string target) =>
            Views().Where(v => v.IsShown && (LayoutInflater.IdName(v.Id) == target
                || string.Equals(v.ScreenText?.Trim(), target, StringComparison.OrdinalIgnoreCase)));

        /// <summary>Clicks the shown dialog's button, or the first matching view that takes the click (focusing
        /// it; the click goes up to the first parent that takes it, as a tap does).</summary>
        public static bool Click(string target)
        {
            if (AlertDialog.Last is { IsShowing: true } dialog && string.Equals(dialog.PositiveText, target, StringComparison.OrdinalIgnoreCase))
            {
                dialog.ClickPositive();
                return true;
            }
            foreach (var match in FindAll(target).ToList())
            {
                if (match.CanTakeFocus)
                    match.TakeFocus();
                for (var view = match; view != null; view = view.Parent)
                    if (view.Enabled && view.PerformClick())
                        return true;
            }
            return false;
        }

        /// <summary>Presses and releases a key in the top activity: the focused view's key listener and
        /// handlers first, then the activity's; an arrow nobody takes moves the focus.</summary>
        public static bool Key(Keycode code)
        {
            var activity = Top;
            if (activity == null)
                return false;
            var down = new KeyEvent(KeyEventActions.Down, code);
            var handled = activity.DispatchKeyEvent(down) || MoveFocus(activity, code);
            var up = new KeyEvent(KeyEventActions.Up, code) { IsTracking = handled && down.TrackingStarted };
            return activity.DispatchKeyEvent(up) || handled;
        }

        private static bool MoveFocus(Activity activity, Keycode code)
        {
            if (code is not (Keycode.DpadDown or Keycode.DpadUp or Keycode.DpadLeft or Keycode.DpadRight))
                return false;
            var from = activity.CurrentFocus;
            var nextId = from == null ? View.NoId : code switch
            {
                Keycode.DpadDown => from.NextFocusDownId,
                Keycode.DpadUp => from.NextFocusUpId,
                Keycode.DpadLeft => from.NextFocusLeftId,
                _ => from.NextFocusRightId,
            };
            var target = nextId != View.NoId ? activity.FindViewById(nextId) : null;
            if (target == null)
            {
                var focusables = Walk(activity.Content).Where(v => v.IsShown && v.CanTakeFocus).ToList();
                var at = focusables.IndexOf(from);
                target = code is Keycode.DpadDown or Keycode.DpadRight ? focusables.ElementAtOrDefault(at + 1)
                    : at > 0 ? focusables[at - 1] : null;
            }
            if (target == null || !target.IsShown || !target.CanTakeFocus)
                return false;
            target.TakeFocus();
            return true;
        }

        /// <summary>Types text into the focused input, else into the first shown view that takes text, which
        /// then has the focus, as a tap on it gives.</summary>
        public static bool Text(string value)
        {
            if (Top is not { } activity)
                return false;
            if (activity.CurrentFocus?.EnterText(value) == true)
                return true;
            var input = Views().FirstOrDefault(v => v.IsShown && v.EnterText(value));
            if (input != null && input.CanTakeFocus)
                input.TakeFocus();
            return input != null;
        }

        /// <summary>The top activity's view tree, one view a line, indented: type, #id name, "text", state.</summary>
        public static string Screen()
        {
            var text = new StringBuilder();
            if (Top is { } activity)
            {
                text.AppendLine(activity.GetType().Name);
                foreach (var child in activity.Content.Children)
                    Print(text, child, 1);
            }
            else
                text.AppendLine("(no activity)");
            if (AlertDialog.Last is { IsShowing: true } dialog)
                text.AppendLine("AlertDialog \"" + dialog.Title + ": " + dialog.Message + "\" [" + dialog.PositiveText + "]");
            return text.ToString();
        }

        private static void Print(StringBuilder text, View view, int depth)
        {
            text.Append(' ', depth * 2).Append(view.GetType().Name);
            if (LayoutInflater.IdName(view.Id) is { } id)
                text.Append(" #").Append(id);
            if (!string.IsNullOrEmpty(view.ScreenText))
                text.Append(" \"").Append(view.ScreenText.Replace('\n', ' ')).Append('"');
            if (view.Visibility != ViewStates.Visible)
                text.Append(" (").Append(view.Visibility.ToString().ToLowerInvariant()).Append(')');
            if (!view.Enabled)
                text.Append(" (disabled)");
            if (view.IsFocused)
                text.Append(" (focused)");
            text.AppendLine();
            if (view.Visibility == ViewStates.Visible && view is ViewGroup group)
                foreach (var child in group.Children)
                    Print(text, child, depth + 1);
        }
    }
}
