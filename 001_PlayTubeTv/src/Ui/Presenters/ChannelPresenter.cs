/*
 * Leanback presenter that shows a channel, a UserDataObject, as a cell inflated from
 * Style_Channel_Cell with a circular avatar, the name from AppTools.GetNameFinal and a subscriber
 * count. The holder looks up the three child views once; OnBindViewHolder fills them, normalising
 * SubscribeCount on the item before formatting it with the localized subscriber label. A null
 * count shows as "0" followed by that label. Every callback reports exceptions through
 * Methods.DisplayReportResultTrack instead of throwing.
 */
using System;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.Leanback.Widget;
using PlayTubeClient.Classes.Global;
using PlayTubeTv.Helpers.CacheLoaders;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeTv.Ui.Presenters
{
    public class ChannelPresenter : Presenter
    {
        /// <summary>
        /// Only used to read the localized subscriber label during binding.
        /// </summary>
        private readonly Activity ActivityContext;

        public ChannelPresenter(Activity activity)
        {
            try
            {
                ActivityContext = activity;
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        public override ViewHolder OnCreateViewHolder(ViewGroup parent)
        {
            try
            {
                // The cell is inflated with no parent, so it is not attached here; the framework
                // adds the returned holder's view itself.
                var inflater = (LayoutInflater)parent.Context?.GetSystemService("layout_inflater")!;
                var itemView = inflater?.Inflate(Resource.Layout.Style_Channel_Cell, null);

                return new ChannelPresenterViewHolder(itemView!);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
                return null!;
            }
        }

        public override void OnBindViewHolder(ViewHolder viewHolder, Java.Lang.Object item)
        {
            try
            {
                if (viewHolder is ChannelPresenterViewHolder holder)
                {
                    // Any item that is not a UserDataObject leaves the cell unchanged.
                    if (item is UserDataObject users)
                    {
                        GlideImageLoader.LoadImage(holder.MainView.Context, users.Avatar, holder.ChannelImage, ImageStyle.CircleCrop, ImagePlaceholders.Drawable);

                        holder.ChannelName.Text = AppTools.GetNameFinal(users);
                        if (users.SubscribeCount != null)
                        {
                            // Thousands separators are stripped before conversion, for example
                            // "1,250" becomes "1250" and shows through FormatCount. The
                            // stripped value is written back onto the item itself.
                            users.SubscribeCount = users.SubscribeCount.Replace(",", "");
                            // A value still not an integer after stripping, such as "1.2K", makes
                            // Convert.ToInt32 throw, so the catch reports it and the subscriber
                            // text keeps its previous value; binding the same item again finds no
                            // commas left, and Replace returns it as is.
                            holder.ChannelViews.Text = Methods.FunString.FormatCount(Convert.ToInt32(users.SubscribeCount)) + " " + ActivityContext.GetString(Resource.String.Lbl_Subscribers);
                        }
                        else holder.ChannelViews.Text = "0 " + ActivityContext.GetString(Resource.String.Lbl_Subscribers);


                    }
                }
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }

        }

        public override void OnUnbindViewHolder(ViewHolder viewHolder)
        {
            try
            {

            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        public override void OnViewAttachedToWindow(ViewHolder holder)
        {
            try
            {
                base.OnViewAttachedToWindow(holder);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Caches the avatar, name and count views so each bind sets values without searching the
        /// layout.
        /// </summary>
        public class ChannelPresenterViewHolder : ViewHolder
        {
            public View MainView { get; }

            public ImageView ChannelImage { get; private set; }
            public TextView ChannelName { get; private set; }
            public TextView ChannelViews { get; private set; }


            public ChannelPresenterViewHolder(View view) : base(view)
            {
                try
                {
                    MainView = view;
                    // FindViewById returns null if the layout lacks one of these ids, which would
                    // only surface as a caught exception at bind time.
                    ChannelImage = view.FindViewById<ImageView>(Resource.Id.channelImageview);
                    ChannelName = view.FindViewById<TextView>(Resource.Id.channelname);
                    ChannelViews = view.FindViewById<TextView>(Resource.Id.viewtext);
                }
                catch (Exception exception)
                {
                    Methods.DisplayReportResultTrack(exception);
                }

            }
        }
    }
}
