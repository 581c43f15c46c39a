/*
 * Shows the library screen as a RecyclerView list. Rows are LibraryItem entries in the public
 * LibraryList, filled by AddLibrarySectionViews (fixed sections and a playlists heading) and
 * AddCategorySectionViews (one row per category). OnBindViewHolder styles each row by its
 * ItemType. Clicks go from LibraryAdapterViewHolder through OnClick/OnLongClick to the
 * ItemClick/ItemLongClick events. Only AddLibrarySectionViews calls NotifyDataSetChanged, so
 * category rows added before it are refreshed by that call. Every method catches exceptions and
 * passes them to Methods.DisplayReportResultTrack.
 */
using System;
using System.Collections.ObjectModel;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using PlayTubeTv.Helpers.CacheLoaders;
using PlayTubeTv.Helpers.Controller;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Models.Classes;
using PlayTubeTv.Helpers.Utils;
using Exception = System.Exception;

namespace PlayTubeTv.Ui.Activities.Library.Adapters
{
    public class LibraryAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Holds the row data read by ItemCount, GetItem and OnBindViewHolder. The adapter does not
        /// listen to this collection's change events, so code that edits it must notify the
        /// RecyclerView itself.
        /// </summary>
        public ObservableCollection<LibraryItem> LibraryList = new ObservableCollection<LibraryItem>();

        /// <summary>
        /// Used both as the Glide context for row images and to resolve the section titles from
        /// string resources.
        /// </summary>
        private readonly Activity ActivityContext;

        /// <summary>
        /// Raised through OnClick with the row view and the adapter position read at click time.
        /// </summary>
        public event EventHandler<LibraryAdapterClickEventArgs> ItemClick;
        public event EventHandler<LibraryAdapterClickEventArgs> ItemLongClick;

        public LibraryAdapter(Activity context)
        {
            try
            {
                ActivityContext = context;
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                // attachToRoot is false because the RecyclerView adds the row to its parent
                // itself.
                View itemView = LayoutInflater.From(parent.Context)?.Inflate(Resource.Layout.LibrarySampleView, parent, false);
                // The holder gets the adapter's private OnClick/OnLongClick as delegates, so it
                // raises the adapter events without holding a reference to the adapter.
                LibraryAdapterViewHolder viewHolder = new LibraryAdapterViewHolder(itemView, OnClick, OnLongClick);
                return viewHolder;
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
                // On failure no holder is created and null is returned to the RecyclerView.
                return null;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            try
            {
                // A negative position is ignored and the holder keeps its previous content.
                if (position < 0) return;
                if (viewHolder is LibraryAdapterViewHolder holder)
                {
                    var item = LibraryList[position];
                    if (item != null)
                    {
                        // The title is set for every type first; the Section case then overwrites
                        // it with an upper-case copy.
                        holder.SectionTextView.Text = item.SectionText;

                        // Category and Library rows have no case and fall to default: no image, no
                        // divider, clickable card. For example, the "Watch Later" row built with
                        // ItemType.Library binds through default.
                        switch (item.ItemType)
                        {
                            case ItemType.Playlist:
                                holder.SectionImage.Visibility = ViewStates.Visible;
                                holder.SectionDivider.Visibility = ViewStates.Gone;
                                // Playlist images are centre-cropped, while Channel images below
                                // use a circle crop.
                                GlideImageLoader.LoadImage(ActivityContext, item.BackgroundImage, holder.SectionImage, ImageStyle.CenterCrop, ImagePlaceholders.Drawable);

                                holder.CardView.Enabled = true;
                                break;
                            case ItemType.Channel:
                                holder.SectionImage.Visibility = ViewStates.Visible;
                                holder.SectionDivider.Visibility = ViewStates.Gone;
                                GlideImageLoader.LoadImage(ActivityContext, item.BackgroundImage, holder.SectionImage, ImageStyle.CircleCrop, ImagePlaceholders.Drawable);

                                holder.CardView.Enabled = true;
                                break;
                            case ItemType.Section:
                                holder.SectionImage.Visibility = ViewStates.Gone;
                                holder.SectionDivider.Visibility = ViewStates.Visible;

                                // A Section row is a heading: its card is disabled and its title
                                // is grey, 12sp and upper case, with the divider shown instead of
                                // the image.
                                holder.CardView.Enabled = false;
                                holder.SectionTextView.SetTextColor(Android.Graphics.Color.ParseColor("#757575"));

                                holder.SectionTextView.SetTextSize(Android.Util.ComplexUnitType.Sp, 12);
                                holder.SectionTextView.Text = item.SectionText.ToUpper();
                                break;
                            default:
                                holder.SectionImage.Visibility = ViewStates.Gone;
                                holder.SectionDivider.Visibility = ViewStates.Gone;

                                holder.CardView.Enabled = true;
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        /// <summary>
        /// There is no range check, so a position outside LibraryList throws from the collection
        /// indexer.
        /// </summary>
        public LibraryItem GetItem(int position)
        {
            return LibraryList[position];
        }

        /// <summary>
        /// A null list counts as zero rows.
        /// </summary>
        public override int ItemCount => LibraryList?.Count ?? 0;

        /// <summary>
        /// The id is just the position, so it changes when rows move.
        /// </summary>
        public override long GetItemId(int position)
        {
            try
            {
                return position;
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
                return 0;
            }
        }

        /// <summary>
        /// Returning the position gives each row its own view type. A recycled holder is then only
        /// rebound at the same position, so the Section styling is not carried into other
        /// positions' rows.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            try
            {
                return position;
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
                return 0;
            }
        }

        /// <summary>
        /// The null-conditional invoke makes a click with no subscriber a no-op.
        /// </summary>
        void OnClick(LibraryAdapterClickEventArgs args) { ItemClick?.Invoke(this, args); }
        void OnLongClick(LibraryAdapterClickEventArgs args) { ItemLongClick?.Invoke(this, args); }

        public void AddCategorySectionViews()
        {
            try
            {
                // With no categories nothing is added. Each category becomes a Category row with
                // VideoCount 0; Category rows bind through the default branch, so their
                // BackgroundImage is not loaded.
                if (CategoriesController.ListCategories.Count > 0)
                {
                    foreach (var category in CategoriesController.ListCategories)
                    {
                        LibraryList.Add(new LibraryItem
                        {
                            SectionId = category.Id,
                            SectionText = category.Name,
                            VideoCount = 0,
                            BackgroundImage = "blackdefault",
                            ItemType = ItemType.Category
                        });
                    } 
                }
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        public void AddLibrarySectionViews()
        {
            try
            {
                // The section ids are fixed whatever flags are off. For example, with
                // AllowRecentlyWatched false, the "Your video" row keeps id "2" but sits at
                // position 0.
                if (AppSettings.AllowRecentlyWatched)
                {
                    LibraryList.Add(new LibraryItem
                    {
                        SectionId = "1",
                        SectionText = ActivityContext.GetString(Resource.String.Lbl_RecentlyWatched),
                        VideoCount = 0,
                        BackgroundImage = "blackdefault",
                        ItemType = ItemType.Library
                    });
                }

                // "Your video" has no setting flag and is always added.
                LibraryList.Add(new LibraryItem
                {
                    SectionId = "2",
                    SectionText = ActivityContext.GetString(Resource.String.Lbl_YourVideo),
                    VideoCount = 0,
                    BackgroundImage = "blackdefault",
                    ItemType = ItemType.Library
                });

                if (AppSettings.AllowWatchLater)
                {
                    LibraryList.Add(new LibraryItem
                    {
                        SectionId = "3",
                        SectionText = ActivityContext.GetString(Resource.String.Lbl_WatchLater),
                        VideoCount = 0,
                        BackgroundImage = "blackdefault",
                        ItemType = ItemType.Library
                    });
                }

                if (AppSettings.AllowLiked)
                {
                    LibraryList.Add(new LibraryItem
                    {
                        SectionId = "4",
                        SectionText = ActivityContext.GetString(Resource.String.Lbl_Liked),
                        VideoCount = 0,
                        BackgroundImage = "blackdefault",
                        ItemType = ItemType.Library
                    });
                }

                if (AppSettings.AllowPaid)
                {
                    LibraryList.Add(new LibraryItem
                    {
                        SectionId = "5",
                        SectionText = ActivityContext.GetString(Resource.String.Lbl_Paid),
                        VideoCount = 0,
                        BackgroundImage = "blackdefault",
                        ItemType = ItemType.Library
                    });
                }

                // The playlists entry uses ItemType.Section, so it binds as a disabled heading
                // rather than a clickable library row.
                if (AppSettings.AllowPlayLists)
                {
                    LibraryList.Add(new LibraryItem
                    {
                        SectionId = "6",
                        SectionText = ActivityContext.GetString(Resource.String.Lbl_PlayLists),
                        VideoCount = 0,
                        BackgroundImage = "blackdefault",
                        ItemType = ItemType.Section
                    });
                }


                // A single refresh follows all additions, including any rows already added by
                // AddCategorySectionViews.
                NotifyDataSetChanged();
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

    }

    /// <summary>
    /// Caches the row's child views once per holder so binding does not search the layout again.
    /// </summary>
    public class LibraryAdapterViewHolder : RecyclerView.ViewHolder
    {
        public View MainView { get; private set; }
        public RelativeLayout CardView { get; private set; }

        public TextView SectionTextView { get; private set; }
        public ImageView SectionImage { get; private set; }
        public View SectionDivider { get; private set; }

        public LibraryAdapterViewHolder(View itemView, Action<LibraryAdapterClickEventArgs> clickListener,
            Action<LibraryAdapterClickEventArgs> longClickListener) : base(itemView)
        {
            try
            {
                MainView = itemView;

                CardView = itemView.FindViewById<RelativeLayout>(Resource.Id.backgroundView);
                SectionTextView = itemView.FindViewById<TextView>(Resource.Id.title);
                SectionImage = itemView.FindViewById<ImageView>(Resource.Id.image);
                SectionDivider = itemView.FindViewById<View>(Resource.Id.divider);

                // BindingAdapterPosition is read when the click happens, not when the handler is
                // attached, so the reported position follows rows that have moved since creation.
                itemView.Click += (sender, e) => clickListener(new LibraryAdapterClickEventArgs { View = itemView, Position = BindingAdapterPosition });
                itemView.LongClick += (sender, e) => longClickListener(new LibraryAdapterClickEventArgs { View = itemView, Position = BindingAdapterPosition });
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }
    }

    /// <summary>
    /// Carries the clicked row view and its adapter position to ItemClick and ItemLongClick
    /// subscribers.
    /// </summary>
    public class LibraryAdapterClickEventArgs : EventArgs
    {
        public View View { get; set; }
        public int Position { get; set; }
    }

}
