using System;
using System.Collections.ObjectModel;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using PlayTubeClient.Classes.Comment;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeTv.Ui.Activities.Details.Adapters
{
    /// <summary>
    /// Shows each comment of a video as a text card in the details page's comments row. The row is
    /// display-only, so the cards take no focus and raise no events.
    /// </summary>
    public class CommentAdapter : RecyclerView.Adapter
    {
        #region Variables Basic

        private readonly Activity ActivityContext;
        public ObservableCollection<CommentDataObject> CommentList { get; set; } = new ObservableCollection<CommentDataObject>();

        /// <summary>The card width in pixels; the height follows the three lines of text.</summary>
        private static int CARD_WIDTH = 450;

        #endregion

        public CommentAdapter(Activity context)
        {
            ActivityContext = context;
        }

        // Create new views (invoked by the layout manager)
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                var view = new TextView(ActivityContext)
                {
                    LayoutParameters = new ViewGroup.LayoutParams(CARD_WIDTH, ViewGroup.LayoutParams.WrapContent)
                };
                return new CommentAdapterViewHolder(view);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
                return null;
            }
        }

        // Replace the contents of a view (invoked by the layout manager)
        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            try
            {
                if (viewHolder is CommentAdapterViewHolder holder)
                {
                    var item = CommentList[position];
                    if (item != null)
                        holder.CommentText.Text = Methods.FunString.DecodeString(item.Text);
                }
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        public override int ItemCount => CommentList?.Count ?? 0;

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

        public class CommentAdapterViewHolder : RecyclerView.ViewHolder
        {
            public TextView CommentText { get; private set; }

            public CommentAdapterViewHolder(View itemView) : base(itemView)
            {
                try
                {
                    CommentText = (TextView)itemView;
                    CommentText.SetTextColor(Color.White);
                    CommentText.SetLines(3);
                    CommentText.SetTextSize(Android.Util.ComplexUnitType.Sp, 12);
                    CommentText.SetBackgroundColor(new Color(ContextCompat.GetColor(itemView.Context, Resource.Color.defaultInfoRowsBackgroundColor)));
                }
                catch (Exception e)
                {
                    Methods.DisplayReportResultTrack(e);
                }
            }
        }
    }
}
