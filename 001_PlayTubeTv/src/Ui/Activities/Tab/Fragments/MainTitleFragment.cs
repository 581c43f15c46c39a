/*
 * Wraps an already inflated view that holds the title pane above the grid. The constructor looks
 * up three text views and one image view by id, and SetData later fills them and loads the
 * thumbnail through GlideImageLoader with center crop and a color placeholder. Any exception in
 * either step goes to Methods.DisplayReportResultTrack instead of being thrown.
 */
using System;
using Android.Widget;
using AndroidX.Leanback.App;
using PlayTubeTv.Helpers.CacheLoaders;
using PlayTubeTv.Helpers.Utils;

namespace PlayTubeTv.Ui.Activities.Tab.Fragments
{
    public class MainTitleFragment
    {
        private TextView Title;
        private TextView Description;
        private TextView Date;
        private ImageView Thumbnail;
        public MainTitleFragment(Android.Views.View view)
        {
            try
            {
                InitComponent(view);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        private void InitComponent(Android.Views.View view)
        {
            try
            {
                // If an id is missing from the given view, FindViewById yields null. The cast
                // leaves it null, and SetData then throws, which its catch reports.
                Title = (TextView)view.FindViewById(Resource.Id.maintitle);
                Description = (TextView)view.FindViewById(Resource.Id.maindesc);
                Date = (TextView)view.FindViewById(Resource.Id.maindate);
                Thumbnail = (ImageView)view.FindViewById(Resource.Id.mainicon);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        /// <summary>
        /// Called from MoviesFragment.OnItemSelected on each selection. The date argument receives
        /// the composed views, category and time-ago line, not a bare date.
        /// </summary>
        public void SetData(string title,string description,string date,string image)
        {
            try
            {
              Title.Text = title;
              Description.Text = description;
              Date.Text = date;

                GlideImageLoader.LoadImage(Android.App.Application.Context, image, Thumbnail, ImageStyle.CenterCrop, ImagePlaceholders.Color);
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }
    }
}
