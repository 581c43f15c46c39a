// Stand-in for the AndroidX.Leanback.Widget views (Xamarin.AndroidX.Leanback): cards, grids, the
// list-row view and the text inputs of the search bar and guided actions. They keep their state
// and children; nothing is drawn, so sizes, spacing and colours are taken and not kept.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;

namespace AndroidX.Leanback.Widget
{
    public partial class BaseCardView : FrameLayout
    {
        public const int CardTypeInfoUnder = 2;
        public const int CardRegionVisibleAlways = 0;

        public BaseCardView(Context context) : base(context) { }

        public int CardType { get; set; }

        public int InfoVisibility { get; set; }
    }

    /// <summary>A card: the main image, then the title (id title_text) and content (id content_text) lines.</summary>
    public partial class ImageCardView : BaseCardView
    {
        public ImageCardView(Context context) : base(context)
        {
            MainImageView = new ImageView(context);
            AddView(WithId(MainImageView, "main_image"));
            AddView(WithId(new TextView(context), "title_text"));
            AddView(WithId(new TextView(context), "content_text"));
        }

        private static Android.Views.View WithId(Android.Views.View view, string name)
        {
            var id = AppResource.Id(name);
            if (id != 0)
                view.Id = id;
            return view;
        }

        public ImageView MainImageView { get; }

        public Drawable MainImage { get; set; }

        public Drawable BadgeImage { get; set; }

        public void SetMainImageDimensions(int width, int height) { }

        public void SetInfoAreaBackgroundColor(int color) { }
    }

    public abstract partial class BaseGridView : AndroidX.RecyclerView.Widget.RecyclerView
    {
        protected BaseGridView(Context context) : base(context) { }

        public int SelectedPosition { get; set; }

        public void SetItemSpacing(int spacing) { }
    }

    public partial class VerticalGridView : BaseGridView
    {
        public VerticalGridView(Context context) : base(context) { }

        public void SetNumColumns(int numColumns) { }
    }

    public partial class HorizontalGridView : BaseGridView
    {
        public HorizontalGridView(Context context) : base(context) { }

        public void SetNumRows(int numRows) { }
    }

    /// <summary>A row's view: the HorizontalGridView that shows the row's items.</summary>
    public partial class ListRowView : LinearLayout
    {
        public ListRowView(Context context) : base(context)
        {
            GridView = new HorizontalGridView(context);
            AddView(GridView);
        }

        public HorizontalGridView GridView { get; }
    }

    /// <summary>The search bar's text input: what is typed into it goes to the search fragment.</summary>
    public partial class SearchEditText : EditText
    {
        internal Action<string> TextChanged;

        public SearchEditText(Context context) : base(context) { }

        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                TextChanged?.Invoke(value);
            }
        }
    }

    /// <summary>A guided action's editable text: what is typed into it becomes the action's description.</summary>
    public partial class GuidedActionEditText : EditText
    {
        internal Action<string> TextChanged;

        public GuidedActionEditText(Context context) : base(context) { }

        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                TextChanged?.Invoke(value);
            }
        }
    }
}
