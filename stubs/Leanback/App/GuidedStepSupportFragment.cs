// Stand-in for AndroidX.Leanback.App.GuidedStepSupportFragment (Xamarin.AndroidX.Leanback): a step
// of guidance and actions. Its view is a LinearLayout holding the guidance (breadcrumb, title and
// description texts) and a VerticalGridView with, per action, a clickable TextView of its title
// (a click calls OnGuidedActionClicked, and opens or closes its sub-actions, each a clickable
// TextView that calls OnSubGuidedActionClicked), then its description: a GuidedActionEditText where
// the description is editable (what is typed into it becomes the action's description; Enter ends
// the edit as a click), else a TextView. On resume the first input, else the first action, has focus.
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.Leanback.Widget;

namespace AndroidX.Leanback.App
{
    public partial class GuidedStepSupportFragment : AndroidX.Fragment.App.Fragment
    {
        private IList<GuidedAction> actions = new List<GuidedAction>();
        private readonly Dictionary<GuidedAction, View> subActionViews = new();
        private VerticalGridView actionsView;
        private View focusTarget;
        private GuidedAction expanded;

        /// <summary>Adds the step as the activity's first fragment, in the view with the given id.</summary>
        public static int AddAsRoot(FragmentActivity activity, GuidedStepSupportFragment fragment, int id) =>
            activity.SupportFragmentManager.BeginTransaction().Add(id, fragment, "leanBackGuidedStepSupportFragment").Commit();

        public IList<GuidedAction> Actions
        {
            get => actions;
            set
            {
                actions = value ?? new List<GuidedAction>();
                ShowActions();
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var created = new List<GuidedAction>();
            OnCreateActions(created, savedInstanceState);
            Actions = created;
        }

        public virtual GuidanceStylist.Guidance OnCreateGuidance(Bundle savedInstanceState) => new GuidanceStylist.Guidance("", "", "", null);

        public virtual void OnCreateActions(IList<GuidedAction> actions, Bundle savedInstanceState) { }

        public virtual void OnGuidedActionClicked(GuidedAction action) { }

        public virtual bool OnSubGuidedActionClicked(GuidedAction action) => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // In this stub the view is a plain LinearLayout of TextViews, unlike Leanback, which
            // inflates its guidance and action layouts through GuidanceStylist and
            // GuidedActionsStylist.
            var root = new LinearLayout(container?.Context ?? Context);
            var guidance = OnCreateGuidance(savedInstanceState);
            var guidanceView = new LinearLayout(root.Context);
            foreach (var text in new[] { guidance?.Breadcrumb, guidance?.Title, guidance?.Description })
                guidanceView.AddView(new TextView(root.Context) { Text = text });
            root.AddView(guidanceView);
            actionsView = new VerticalGridView(root.Context);
            root.AddView(actionsView);
            ShowActions();
            return root;
        }

        public override void OnResume()
        {
            base.OnResume();
            focusTarget?.RequestFocus();
        }

        private void ShowActions()
        {
            if (actionsView == null)
                return;
            actionsView.RemoveAllViews();
            subActionViews.Clear();
            focusTarget = null;
            expanded = null;
            foreach (var action in actions)
            {
                var title = new TextView(actionsView.Context) { Text = action.Title };
                title.Click += (_, _) => ActionClicked(action);
                actionsView.AddView(title);
                if (action.DescriptionEditable)
                {
                    var input = new GuidedActionEditText(actionsView.Context) { Text = action.Description };
                    input.TextChanged = text => action.Description = text;
                    input.Click += (_, _) => ActionClicked(action);
                    // In this stub, Enter in an editable description calls OnGuidedActionClicked
                    // (through ActionClicked); Leanback instead reports a finished edit through
                    // OnGuidedActionEditedAndProceed and moves on to the next action.
                    input.SetOnKeyListener(new EditorAction(() => ActionClicked(action)));
                    actionsView.AddView(input);
                    focusTarget ??= input;
                }
                else if (!string.IsNullOrEmpty(action.Description))
                    actionsView.AddView(new TextView(actionsView.Context) { Text = action.Description });
                if (action.HasSubActions)
                {
                    var subViews = new LinearLayout(actionsView.Context) { Visibility = ViewStates.Gone };
                    foreach (var sub in action.SubActions)
                    {
                        var subView = new TextView(actionsView.Context) { Text = sub.Title };
                        subView.Click += (_, _) =>
                        {
                            if (OnSubGuidedActionClicked(sub))
                                Collapse();
                        };
                        subViews.AddView(subView);
                    }
                    actionsView.AddView(subViews);
                    subActionViews[action] = subViews;
                }
            }
            focusTarget ??= actionsView.GetChildAt(0);
        }

        private void ActionClicked(GuidedAction action)
        {
            OnGuidedActionClicked(action);
            if (expanded != null)
                Collapse();
            else if (subActionViews.TryGetValue(action, out var subViews))
            {
                expanded = action;
                subViews.Visibility = ViewStates.Visible;
            }
        }

        private void Collapse()
        {
            if (expanded != null && subActionViews.TryGetValue(expanded, out var subViews))
                subViews.Visibility = ViewStates.Gone;
            expanded = null;
        }
    }
}
