// Stand-in for the Com.Google.Android.Exoplayer2 player (Xamarin ExoPlayer 2.11 bindings). Nothing is
// fetched or decoded: SimpleExoPlayer keeps its media source (its windows and their tags), play/pause,
// position, speed and volume, and tells its listeners of each change at once, on the calling thread.
// A prepared source is ready at once; the position moves only by seeking; the duration is unknown.
using System;
using System.Collections.Generic;
using Android.Content;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.Video;

namespace Com.Google.Android.Exoplayer2
{
    public static partial class C
    {
        public const int IndexUnset = -1;
        public const long TimeUnset = long.MinValue + 1;
        public const int TypeDash = 0;
        public const int TypeSs = 1;
        public const int TypeHls = 2;
        public const int TypeOther = 3;
    }

    public partial interface IPlayer
    {
        const int StateIdle = 1;
        const int StateBuffering = 2;
        const int StateReady = 3;
        const int StateEnded = 4;

        bool PlayWhenReady { get; set; }

        int PlaybackState { get; }

        long CurrentPosition { get; }

        long Duration { get; }

        Java.Lang.Object CurrentTag { get; }

        PlaybackParameters PlaybackParameters { get; set; }

        void AddListener(IPlayerEventListener listener);

        void RemoveListener(IPlayerEventListener listener);

        void SeekTo(long positionMs);

        void Stop();
    }

    public partial interface IPlayerEventListener
    {
        void OnIsPlayingChanged(bool isPlaying) { }

        void OnLoadingChanged(bool isLoading) { }

        void OnPlaybackParametersChanged(PlaybackParameters playbackParameters) { }

        void OnPlaybackSuppressionReasonChanged(int playbackSuppressionReason) { }

        void OnPlayerError(ExoPlaybackException error) { }

        void OnPlayerStateChanged(bool playWhenReady, int playbackState) { }

        void OnPositionDiscontinuity(int reason) { }

        void OnRepeatModeChanged(int repeatMode) { }

        void OnSeekProcessed() { }

        void OnShuffleModeEnabledChanged(bool shuffleModeEnabled) { }

        void OnTimelineChanged(Timeline timeline, int reason) { }

        void OnTracksChanged(TrackGroupArray trackGroups, TrackSelectionArray trackSelections) { }
    }

    public partial class SimpleExoPlayer : Java.Lang.Object, IPlayer
    {
        private const int DiscontinuityReasonSeek = 1;
        private const int TimelineChangeReasonPrepared = 0;

        private readonly List<IPlayerEventListener> listeners = new();
        private readonly List<IVideoListener> videoListeners = new();
        private IReadOnlyList<BaseMediaSource> windows = Array.Empty<BaseMediaSource>();
        private int windowIndex;
        private long position;
        private bool playWhenReady;
        private int playbackState = IPlayer.StateIdle;
        private PlaybackParameters playbackParameters = new PlaybackParameters(1f);

        internal SimpleExoPlayer() { }

        public float Volume { get; set; } = 1f;

        public bool PlayWhenReady
        {
            get => playWhenReady;
            set => SetState(value, playbackState);
        }

        public int PlaybackState => playbackState;

        public long CurrentPosition => position;

        public long Duration => C.TimeUnset;

        public Java.Lang.Object CurrentTag => windowIndex < windows.Count ? windows[windowIndex].Tag : null;

        public PlaybackParameters PlaybackParameters
        {
            get => playbackParameters;
            set
            {
                playbackParameters = value ?? new PlaybackParameters(1f);
                foreach (var listener in listeners.ToArray())
                    listener.OnPlaybackParametersChanged(playbackParameters);
            }
        }

        private bool IsPlaying => playWhenReady && playbackState == IPlayer.StateReady;

        public void AddListener(IPlayerEventListener listener) => listeners.Add(listener);

        public void RemoveListener(IPlayerEventListener listener) => listeners.Remove(listener);

        public void AddVideoListener(IVideoListener listener) => videoListeners.Add(listener);

        /// <summary>Takes the source's windows (a concatenation gives several) and is ready to play the first.</summary>
        public void Prepare(IMediaSource mediaSource)
        {
            ArgumentNullException.ThrowIfNull(mediaSource);
            windows = (mediaSource as BaseMediaSource)?.Windows ?? Array.Empty<BaseMediaSource>();
            windowIndex = 0;
            position = 0;
            foreach (var listener in listeners.ToArray())
                listener.OnTimelineChanged(new Timeline.Windows(windows.Count), TimelineChangeReasonPrepared);
            SetState(playWhenReady, windows.Count > 0 ? IPlayer.StateReady : IPlayer.StateEnded);
        }

        public void SeekTo(long positionMs) => SeekTo(windowIndex, positionMs);

        public void SeekTo(int windowIndex, long positionMs)
        {
            // An out-of-range window index is ignored here and no listener hears of it; ExoPlayer
            // throws an IllegalSeekPositionException for a negative index or one past a non-empty
            // timeline.
            if (windowIndex < 0 || (windows.Count > 0 && windowIndex >= windows.Count))
                return;
            this.windowIndex = windowIndex;
            position = Math.Max(0, positionMs);
            foreach (var listener in listeners.ToArray())
                listener.OnPositionDiscontinuity(DiscontinuityReasonSeek);
            foreach (var listener in listeners.ToArray())
                listener.OnSeekProcessed();
        }

        /// <summary>Moves to the start of the next window, if there is one.</summary>
        public void Next()
        {
            if (windowIndex + 1 < windows.Count)
                SeekTo(windowIndex + 1, 0);
        }

        public void Stop() => SetState(playWhenReady, IPlayer.StateIdle);

        public void Release()
        {
            listeners.Clear();
            videoListeners.Clear();
            playbackState = IPlayer.StateIdle;
        }

        private void SetState(bool newPlayWhenReady, int newState)
        {
            var changed = newPlayWhenReady != playWhenReady || newState != playbackState;
            var wasPlaying = IsPlaying;
            playWhenReady = newPlayWhenReady;
            playbackState = newState;
            if (changed)
                foreach (var listener in listeners.ToArray())
                    listener.OnPlayerStateChanged(playWhenReady, playbackState);
            if (wasPlaying != IsPlaying)
                foreach (var listener in listeners.ToArray())
                    listener.OnIsPlayingChanged(IsPlaying);
        }

        public partial class Builder : Java.Lang.Object
        {
            public Builder(Context context) { }

            public Builder SetTrackSelector(TrackSelector trackSelector) => this;

            public SimpleExoPlayer Build() => new SimpleExoPlayer();
        }
    }

    public partial class PlaybackParameters : Java.Lang.Object
    {
        public PlaybackParameters(float speed) { Speed = speed; }

        public float Speed { get; }
    }

    public partial class ExoPlaybackException : Java.Lang.Exception
    {
        internal ExoPlaybackException() { }
    }

    public abstract partial class Timeline : Java.Lang.Object
    {
        internal sealed class Windows : Timeline
        {
            internal Windows(int count) { Count = count; }

            internal int Count { get; }
        }
    }
}

namespace Com.Google.Android.Exoplayer2.Video
{
    public partial interface IVideoListener { }
}
