/*
 * Delays and merges background-image changes on a Leanback screen, and loads images through Glide.
 * Each UpdateBackgroundWithDelay call stores the wanted uri (or null) in MBackgroundUri and
 * restarts a java.util.Timer. After 500 ms, UpdateBackgroundTask posts to the main-thread handler,
 * which either loads that uri through Glide into a GlideBackgroundManagerTarget or restores the
 * default drawable. Because each call cancels the pending timer, only the last request made within
 * the delay reaches Glide. The nested GlideManagerImageTarget and GlideManagerDetailsTarget are
 * standalone Glide targets that put a loaded bitmap into an ImageView, a DetailsOverviewRow or a
 * details background controller.
 */
using System;
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Leanback.App;
using AndroidX.Leanback.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;
using Java.Net;
using Java.Util;
using PlayTubeTv.Helpers.Utils;
using Uri = Android.Net.Uri;

namespace PlayTubeTv.Widget
{
    public class GlideBackgroundManager
    {
        /// <summary>
        /// Delay in milliseconds passed to Timer.Schedule; a shorter value swaps backgrounds sooner
        /// but lets more of the intermediate requests reach Glide.
        /// </summary>
        private static readonly int BackgroundUpdateDelay = 500;

        /// <summary>
        /// Static, so each new instance replaces the drawable that every instance restores when no
        /// uri is set.
        /// </summary>
        private static Drawable MDefaultBackground;
        
        private readonly Activity MActivity;
        private readonly DisplayMetrics Metrics;
        /// <summary>
        /// Bound to the main looper: timer tasks run on the Timer's own thread, so they post here
        /// before touching the BackgroundManager.
        /// </summary>
        private readonly Handler MHandler = new Handler(Looper.MainLooper);

        /// <summary>
        /// Assigned once in the constructor; if GetInstance or Attach throws there, this may stay
        /// null and later updates fail into their catch blocks.
        /// </summary>
        private readonly BackgroundManager MBackgroundManager = null;
        /// <summary>
        /// Written by the caller and read only when the posted task runs, so the value from the
        /// latest UpdateBackgroundWithDelay call wins.
        /// </summary>
        private string MBackgroundUri;

        private Timer MBackgroundTimer;

        public GlideBackgroundManager(Activity activity)
        {
            try
            {
                // Attach binds the BackgroundManager to this activity's window so that later
                // Drawable and SetBitmap calls show on it.
                MActivity = activity;

                MDefaultBackground = activity.GetDrawable(Resource.Drawable.background_default);
                MBackgroundManager = BackgroundManager.GetInstance(activity);
                MBackgroundManager.Attach(activity.Window);

                // System display metrics give the pixel size that UpdateBackground requests from
                // Glide.
                Metrics = Android.Content.Res.Resources.System.DisplayMetrics;
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Starts a background timer for updating Mbackground. Set BackgroundUpdateDelay to control
        /// background image replacement frequency.
        /// </summary>
        private void StartBackgroundTimer()
        {
            try
            {
                // Cancelling drops a request that has not fired yet: two calls 200 ms apart give
                // one update, for the second uri, 500 ms after the second call.
                if (MBackgroundTimer != null)
                {
                    MBackgroundTimer.Cancel();
                }

                // A cancelled java.util.Timer cannot schedule new tasks, so a fresh Timer is
                // created on every call.
                MBackgroundTimer = new Timer();
                MBackgroundTimer.Schedule(new UpdateBackgroundTask(this), BackgroundUpdateDelay);
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Updates our background with a delay.
        /// </summary>
        public virtual void UpdateBackgroundWithDelay()
        {
            try
            {
                // A null uri makes the task restore MDefaultBackground instead of loading an
                // image.
                MBackgroundUri = null;
                StartBackgroundTimer();
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Updates the ArrayList background image with a delayed timer.
        /// </summary>
        /// <param name="uri"> Mbackground image uri that will be set </param>
        public virtual void UpdateBackgroundWithDelay(string uri)
        {
            try
            {
                // Only URISyntaxException is caught here; StartBackgroundTimer already catches any
                // exception it raises itself.
                MBackgroundUri = uri;
                StartBackgroundTimer();
            }
            catch (URISyntaxException exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Updates the ArrayList background image with image given from the url.
        /// </summary>
        private void UpdateBackground(string uri)
        {
            try
            {
                // AsBitmap with Override decodes the image at full-screen pixel size; Placeholder
                // and Error name the drawable Glide uses while loading and on failure, and the
                // loaded bitmap arrives in GlideBackgroundManagerTarget.OnResourceReady.
                Glide.With(MActivity)
                        .AsBitmap()
                        .Load(uri)
                        .Apply(new RequestOptions()
                            .Override(Metrics.WidthPixels, Metrics.HeightPixels)
                            .Placeholder(Resource.Drawable.background_placeholder)
                            .Error(Resource.Drawable.background_placeholder)
                        )
                        .Into(new GlideBackgroundManagerTarget(this, MBackgroundManager));
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Puts back the static default drawable; the task calls this when MBackgroundUri is null.
        /// </summary>
        private void UpdateBackground()
        {
            try
            {
                MBackgroundManager.Drawable = MDefaultBackground;
            }
            catch (Exception exception)
            {
                Methods.DisplayReportResultTrack(exception);
            }
        }

        /// <summary>
        /// Our background runnable, updating the background at the given uri.
        /// </summary>
        private class UpdateBackgroundTask : TimerTask
        {
            private readonly GlideBackgroundManager MOuterInstance;

            public UpdateBackgroundTask(GlideBackgroundManager outerInstance)
            {
                MOuterInstance = outerInstance;
            }

            /// <summary>
            /// Runs on the Timer thread; the posted lambda reads MBackgroundUri when it executes,
            /// not when the task was scheduled.
            /// </summary>
            public override void Run()
            {
                MOuterInstance?.MHandler?.Post(new Action(() =>
                {
                    try
                    {
                        if (MOuterInstance.MBackgroundUri != null) { MOuterInstance.UpdateBackground(MOuterInstance.MBackgroundUri); }
                        else { MOuterInstance.UpdateBackground(); }
                    }
                    catch (Exception exception)
                    {
                        Methods.DisplayReportResultTrack(exception);
                    }
                }));
            }
        }

        /// <summary>
        /// Glide target that passes a decoded bitmap straight to the Leanback BackgroundManager
        /// given at construction.
        /// </summary>
        public class GlideBackgroundManagerTarget : CustomTarget
        {
            private readonly BackgroundManager MBackgroundManager;
            private readonly GlideBackgroundManager MOuterInstance;

            public GlideBackgroundManagerTarget(GlideBackgroundManager outerInstance, BackgroundManager backgroundManager)
            {
                MOuterInstance = outerInstance;
                MBackgroundManager = backgroundManager;
            }

            public override void OnResourceReady(Java.Lang.Object resource, Bumptech.Glide.Request.Transition.ITransition transition)
            {
                try
                {
                    // The request in UpdateBackground uses AsBitmap, so a Bitmap is expected; any
                    // other resource type is ignored.
                    if (resource is Bitmap bitmap)
                    {
                        MBackgroundManager.SetBitmap(bitmap);
                    }
                }
                catch (Exception exception)
                {
                    Methods.DisplayReportResultTrack(exception);
                }
            }

            /// <summary>
            /// Nothing is held that would need releasing, so the body stays empty.
            /// </summary>
            public override void OnLoadCleared(Drawable placeholder)
            {
            }
        }

        /// <summary>
        /// Glide target for a plain ImageView; it accepts either a Bitmap or a BitmapDrawable,
        /// depending on how the caller built the request.
        /// </summary>
        public class GlideManagerImageTarget : CustomTarget
        {
            /// <summary>
            /// The Image view.
            /// </summary>
            private readonly ImageView ImageView;

            public GlideManagerImageTarget(ImageView imageView)
            {
                ImageView = imageView;
            }

            public override void OnResourceReady(Java.Lang.Object resource, Bumptech.Glide.Request.Transition.ITransition transition)
            {
                try
                {
                    if (resource is Bitmap bitmap)
                    {
                        ImageView.SetImageBitmap(bitmap);
                    }
                    else
                    {
                        // Any other resource type leaves the ImageView unchanged.
                        if (resource is BitmapDrawable drawable)
                        {
                            ImageView.SetImageDrawable(drawable);
                        }
                    }
                }
                catch (Exception exception)
                {
                    Methods.DisplayReportResultTrack(exception);
                }
            }

            public override void OnLoadCleared(Drawable placeholder)
            {
            }
        }

        /// <summary>
        /// Each constructor sets only one of Row and BackgroundController and leaves the other
        /// null, so the null checks in OnResourceReady decide which one receives the image.
        /// </summary>
        public class GlideManagerDetailsTarget : CustomTarget
        {
            private readonly DetailsOverviewRow Row;
            private readonly DetailsSupportFragmentBackgroundController BackgroundController;

            public GlideManagerDetailsTarget(DetailsOverviewRow row)
            {
                Row = row;
            }

            public GlideManagerDetailsTarget(DetailsSupportFragmentBackgroundController backgroundController)
            {
                BackgroundController = backgroundController;
            }

            public override void OnResourceReady(Java.Lang.Object resource, Bumptech.Glide.Request.Transition.ITransition transition)
            {
                try
                {
                    if (resource is Bitmap bitmap)
                    {
                        // The row wraps the bitmap using the application context, while the
                        // controller shows the same bitmap as its cover image.
                        Row?.SetImageBitmap(global::Android.App.Application.Context, bitmap);
                        if (BackgroundController != null) BackgroundController.CoverBitmap = bitmap;
                    }
                    else
                    {
                        if (resource is BitmapDrawable drawable)
                        {
                            // A BitmapDrawable only updates the row; a controller-based target
                            // ignores drawables, since CoverBitmap takes a Bitmap.
                            if (Row != null) Row.ImageDrawable = drawable;
                        }
                    }
                }
                catch (Exception exception)
                {
                    Methods.DisplayReportResultTrack(exception);
                }
            }

            /// <summary>
            /// No reference to the image is kept, so there is nothing to clear.
            /// </summary>
            public override void OnLoadCleared(Drawable placeholder)
            {
            }
        }
    }
}
