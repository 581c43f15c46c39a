// Stand-in for AndroidX.Leanback.Widget.GuidedAction and GuidanceStylist (Xamarin.AndroidX.Leanback):
// the actions of a guided step and the guidance (title, description, breadcrumb, icon) beside them.
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;

namespace AndroidX.Leanback.Widget
{
    public partial class GuidedAction : Java.Lang.Object
    {
        public long Id { get; private set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public int Icon { get; private set; }

        public int CheckSetId { get; private set; }

        public bool Checked { get; set; }

        public bool DescriptionEditable { get; private set; }

        public int DescriptionEditInputType { get; private set; }

        public IList<GuidedAction> SubActions { get; private set; }

        public bool HasSubActions => SubActions?.Count > 0;

        public partial class Builder : Java.Lang.Object
        {
            private readonly GuidedAction action = new GuidedAction();

            public Builder(Context context) { }

            public Builder Id(long id) { action.Id = id; return this; }

            public Builder Title(string title) { action.Title = title; return this; }

            public Builder Description(string description) { action.Description = description; return this; }

            /// <summary>
            /// Keeps the resource id as given; the library's builder instead loads the drawable
            /// through its context, which this stub ignores.
            /// </summary>
            public Builder Icon(int iconResourceId) { action.Icon = iconResourceId; return this; }

            public Builder CheckSetId(int checkSetId) { action.CheckSetId = checkSetId; return this; }

            public Builder Checked(bool isChecked) { action.Checked = isChecked; return this; }

            public Builder DescriptionEditable(bool editable) { action.DescriptionEditable = editable; return this; }

            public Builder DescriptionEditInputType(int inputType) { action.DescriptionEditInputType = inputType; return this; }

            public Builder SubActions(IList<GuidedAction> subActions) { action.SubActions = subActions; return this; }

            public GuidedAction Build() => action;
        }
    }

    public partial class GuidanceStylist : Java.Lang.Object
    {
        public partial class Guidance : Java.Lang.Object
        {
            public Guidance(string title, string description, string breadcrumb, Drawable icon)
            {
                Title = title;
                Description = description;
                Breadcrumb = breadcrumb;
                IconDrawable = icon;
            }

            public string Title { get; }

            public string Description { get; }

            public string Breadcrumb { get; }

            public Drawable IconDrawable { get; }
        }
    }
}
