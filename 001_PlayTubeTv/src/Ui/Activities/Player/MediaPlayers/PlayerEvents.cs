/*
 * Turns ExoPlayer events into state changes on the playback screen's controls. The constructor
 * looks up the play and pause buttons in the control view and the loading spinner in the activity,
 * and state changes show or hide them. Timeline and position changes switch between the ad layout
 * and the normal controls based on the current item's tag. When playback ends, OnVideoEnded takes
 * the first queued video from ListUtils.ArrayListPlay and asks the playback activity to start it
 * if auto-next is on.
 */
using PlayTubeClient.Classes.Global;
using PlayTubeTv.Helpers.Models;
using PlayTubeTv.Helpers.Utils;
using System;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.UI;
using Exception = System.Exception;

namespace PlayTubeTv.Ui.Activities.Player.MediaPlayers
{
    public class PlayerEvents : Java.Lang.Object, IPlayerEventListener, PlayerControlView.IVisibilityListener
    {
        //===================================================
        //******** PLAYER EVENTS ***********
        //===================================================

        #region PlayerEvents

        private readonly Activity ActContext;
        private readonly ProgressBar LoadingProgressBar;
        private readonly ImageButton VideoPlayButton;
        private readonly ImageButton VideoResumeButton;
        private readonly VideoControllers VideoPlayerController;

        /// <summary>
        /// If controlView is null, the three views stay null, and OnPlayerStateChanged then skips
        /// its button handling.
        /// </summary>
        public PlayerEvents(VideoControllers videoController, Activity act, PlayerControlView controlView)
        {
            try
            {
                VideoPlayerController = videoController;
                ActContext = act; 
                if (controlView != null)
                {
                    VideoPlayButton = controlView.FindViewById<ImageButton>(Resource.Id.exo_play);
                    VideoResumeButton = controlView.FindViewById<ImageButton>(Resource.Id.exo_pause);
                    LoadingProgressBar = act.FindViewById<ProgressBar>(Resource.Id.loading);
                }
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        public void OnIsPlayingChanged(bool isPlaying)
        {
        }

        public void OnLoadingChanged(bool p0)
        {
        }

        public void OnPlaybackParametersChanged(PlaybackParameters p0)
        {
        }

        public void OnPlaybackSuppressionReasonChanged(int playbackSuppressionReason)
        {
        }

        public void OnPlayerError(ExoPlaybackException p0)
        {
        }

        public void OnPlayerStateChanged(bool playWhenReady, int playbackState)
        {
            try
            {
                // Auto-next runs before the null check below, so it works even without the button
                // views. Idle counts as an end only when the player is not set to play.
                switch (playbackState)
                {
                    case IPlayer.StateEnded:
                    case IPlayer.StateIdle when playWhenReady == false:
                        OnVideoEnded();
                        break;
                }

                if (VideoResumeButton == null || VideoPlayButton == null || LoadingProgressBar == null)
                    return;

                switch (playbackState)
                {
                    case IPlayer.StateEnded: //End
                        // When ShowRestrictedVideo is set, this end is consumed: the flag is reset
                        // and the buttons are left as they are, so the next end updates them
                        // normally.
                        if (VideoPlayerController.ShowRestrictedVideo == false)
                        {
                            if (playWhenReady == false)
                            {
                                VideoResumeButton.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                VideoResumeButton.Visibility = ViewStates.Gone;
                                VideoPlayButton.Visibility = ViewStates.Visible;
                            }
                        }
                        else VideoPlayerController.ShowRestrictedVideo = false;
                        break;

                    // In the ready state the spinner is hidden, the pause button shows while
                    // playing and the play button shows while paused.
                    case IPlayer.StateReady: //Ready
                        if (playWhenReady == false)
                        {
                            VideoResumeButton.Visibility = ViewStates.Gone;
                            VideoPlayButton.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            VideoResumeButton.Visibility = ViewStates.Visible;
                        }

                        LoadingProgressBar.Visibility = ViewStates.Invisible;

                        // Next is enabled and fully opaque only when the queue holds at least one
                        // video. An empty queue gives a disabled button at alpha 0.3.
                        var check = ListUtils.ArrayListPlay!.Count > 0;
                        VideoPlayerController.BtnNext.Enabled = check;
                        VideoPlayerController.BtnNext.Alpha = check ? 1f : 0.3f;

                        break;
                    // While buffering, the spinner takes the place of the pause button.
                    case IPlayer.StateBuffering: //Buffering
                        LoadingProgressBar.Visibility = ViewStates.Visible;
                        VideoResumeButton.Visibility = ViewStates.Invisible;
                        break;
                }
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        public void OnPositionDiscontinuity(int p0)
        {
            try
            {
                // The current item's tag chooses the layout: "Ads" shows the ad layout and
                // disables the seek bar, and "normal" restores the controls. Matching is
                // case-sensitive, and a missing or other tag leaves everything unchanged.
                switch (VideoPlayerController.PlayerView.Player!.CurrentTag?.ToString() ?? "")
                {
                    case "Ads":
                        VideoPlayerController.AdsLayout.Visibility = ViewStates.Visible;
                        VideoPlayerController.ControlLayout.Visibility = ViewStates.Gone;
                        VideoPlayerController.EventLayout.Visibility = ViewStates.Gone;
                        VideoPlayerController.ProgressTimeBar.Enabled = false;
                        break;
                    case "normal":
                        VideoPlayerController.AdsLayout.Visibility = ViewStates.Gone;
                        VideoPlayerController.ControlLayout.Visibility = ViewStates.Visible;
                        VideoPlayerController.EventLayout.Visibility = ViewStates.Visible;
                        VideoPlayerController.ProgressTimeBar.Enabled = true;
                        break;
                }
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        public void OnRepeatModeChanged(int p0)
        {
        }

        public void OnSeekProcessed()
        {
        }

        public void OnShuffleModeEnabledChanged(bool p0)
        {
        }

        public void OnTimelineChanged(Timeline timeline, int reason)
        {
            try
            {
                // Uses the same tag switch as OnPositionDiscontinuity, so both a new timeline and
                // a jump to another item bring the layout in line with the current item.
                switch (VideoPlayerController.PlayerView.Player!.CurrentTag?.ToString() ?? "")
                {
                    case "normal":
                        VideoPlayerController.AdsLayout.Visibility = ViewStates.Gone;
                        VideoPlayerController.ControlLayout.Visibility = ViewStates.Visible;
                        VideoPlayerController.EventLayout.Visibility = ViewStates.Visible;
                        VideoPlayerController.ProgressTimeBar.Enabled = true;
                        break;
                    case "Ads":
                        VideoPlayerController.AdsLayout.Visibility = ViewStates.Visible;
                        VideoPlayerController.ControlLayout.Visibility = ViewStates.Gone;
                        VideoPlayerController.EventLayout.Visibility = ViewStates.Gone;
                        VideoPlayerController.ProgressTimeBar.Enabled = false;
                        break;
                }
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        public void OnTracksChanged(TrackGroupArray p0, TrackSelectionArray p1)
        {
        }

        public void OnVisibilityChange(int p0)
        {
        }

        /// <summary>
        /// Plays the head of the queue when auto-next is on. The item is not removed from
        /// ArrayListPlay in this method.
        /// </summary>
        public void OnVideoEnded()
        {
            try
            {
                if (ListUtils.ArrayListPlay!.Count > 0)
                {
                    // AutoNext must be exactly true; null or false leaves playback stopped.
                    if (UserDetails.AutoNext is true)
                    {
                        var nextVideo = ListUtils.ArrayListPlay.FirstOrDefault();
                        if (nextVideo != null)
                        {
                            // The item is added to PlayHistoryList before playback is requested.
                            ListUtils.PlayHistoryList!.Add(nextVideo);
                            // If no playback activity instance exists, nothing plays, but the item
                            // has already been added to PlayHistoryList.
                            PlaybackActivity.GetInstance()?.StartPlayVideo(nextVideo);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }

        #endregion
    }
}
