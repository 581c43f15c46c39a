// Stand-in for the AndroidX.Leanback.Widget adapters and rows (Xamarin.AndroidX.Leanback): an
// ObjectAdapter holds items and the presenter that shows them, and tells the views showing it when
// it changes; a ListRow is a header and an adapter of items.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace AndroidX.Leanback.Widget
{
    public abstract partial class ObjectAdapter : Java.Lang.Object
    {
        private readonly Presenter presenter;

        protected ObjectAdapter() { }

        protected ObjectAdapter(Presenter presenter) { this.presenter = presenter; }

        protected ObjectAdapter(PresenterSelector presenterSelector) { PresenterSelector = presenterSelector; }

        public PresenterSelector PresenterSelector { get; set; }

        public Presenter GetPresenter(Java.Lang.Object item) => PresenterSelector?.GetPresenter(item) ?? presenter;

        public abstract int Size();

        public abstract Java.Lang.Object Get(int position);

        /// <summary>Raised when the items change, so the views showing them show them again.</summary>
        internal event Action Changed;

        protected void NotifyChanged() => Changed?.Invoke();
    }

    public partial class ArrayObjectAdapter : ObjectAdapter
    {
        private readonly List<Java.Lang.Object> items = new();

        public ArrayObjectAdapter(Presenter presenter) : base(presenter) { }

        public override int Size() => items.Count;

        public override Java.Lang.Object Get(int position) => items[position];

        public int IndexOf(Java.Lang.Object item) => items.IndexOf(item);

        public void Add(Java.Lang.Object item)
        {
            items.Add(item);
            NotifyChanged();
        }

        public void AddAll(int index, ICollection items)
        {
            var added = new List<Java.Lang.Object>();
            foreach (var item in items)
                added.Add((Java.Lang.Object)item);
            this.items.InsertRange(index, added);
            NotifyChanged();
        }

        /// <summary>
        /// Raises Changed even when the list was already empty; the library's Clear returns without
        /// notifying then.
        /// </summary>
        public void Clear()
        {
            items.Clear();
            NotifyChanged();
        }
    }

    public partial class HeaderItem : Java.Lang.Object
    {
        public HeaderItem(string name) : this(-1, name) { }

        public HeaderItem(long id, string name)
        {
            Id = id;
            Name = name;
        }

        protected HeaderItem(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public long Id { get; }

        public string Name { get; }
    }

    public partial class Row : Java.Lang.Object
    {
        public Row() { }

        public Row(HeaderItem headerItem) { HeaderItem = headerItem; }

        public HeaderItem HeaderItem { get; set; }
    }

    public partial class ListRow : Row
    {
        public ListRow(HeaderItem header, ObjectAdapter adapter) : base(header) { Adapter = adapter; }

        public ObjectAdapter Adapter { get; }
    }

    public partial class DetailsOverviewRow : Row
    {
        public DetailsOverviewRow(Java.Lang.Object item) { Item = item; }

        public Java.Lang.Object Item { get; set; }

        public Android.Graphics.Drawables.Drawable ImageDrawable { get; set; }

        internal Android.Graphics.Bitmap ImageBitmap { get; private set; }

        /// <summary>
        /// Keeps the bitmap apart and leaves ImageDrawable as it was; the library wraps the bitmap
        /// in a drawable and sets ImageDrawable.
        /// </summary>
        public void SetImageBitmap(Android.Content.Context context, Android.Graphics.Bitmap bm) => ImageBitmap = bm;
    }
}
