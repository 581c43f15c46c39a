/*
 * Row-selection task that runs the base Leanback selection for the given item position, then posts
 * a focus request on the selected item's view 10 milliseconds later; errors in either step are
 * reported through Methods.DisplayReportResultTrack and not rethrown.
 */
using System;
using Android.Runtime;
using AndroidX.Leanback.Widget;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeTv.Ui.Presenters
{
    public class MyRowPresenterSelectItemViewHolderTask : ListRowPresenter.SelectItemViewHolderTask
    {
        /// <summary>
        /// Binding constructor that the Xamarin runtime uses to wrap an existing Java instance.
        /// </summary>
        protected MyRowPresenterSelectItemViewHolderTask(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public MyRowPresenterSelectItemViewHolderTask(int itemPosition) : base(itemPosition)
        {
        }

        public override void Run(Presenter.ViewHolder holder)
        {
            try
            {
                base.Run(holder);
                holder?.View?.PostDelayed(() =>
                {
                    try
                    {
                        holder?.View.RequestFocus();
                    }
                    catch (Exception exception)
                    {
                        Methods.DisplayReportResultTrack(exception);
                    }
                }, 10);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }
    }
}
