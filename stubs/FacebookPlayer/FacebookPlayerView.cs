// Stand-in for FacebookPlayerAndroidX.Player (a web-based Facebook video player view): nothing is
// loaded or played. The view keeps whether it plays, and tells its listener when it starts
// playing (on Initialize) and when it pauses.
using Android.Content;
using Android.Widget;

namespace FacebookPlayerAndroidX.Player
{
    public partial interface IFacebookListener
    {
        void OnStartBuffer();

        void OnFinishBuffering();

        void OnStartPlaying();

        void OnFinishPlaying();

        void OnPaused();

        void OnError();

        void GetDuration(int arg);

        void GetVolume(float arg);

        void GetCurrentPosition(int arg);

        void IsMuted(bool arg);
    }

    public partial class FacebookPlayerView : FrameLayout
    {
        private IFacebookListener listener;

        public FacebookPlayerView(Context context) : base(context) { }

        public bool IsPlay { get; private set; }

        internal string VideoUrl { get; private set; }

        public void SetAutoPlayerHeight(Context context) { }

        /// <summary>Takes the video's address and starts playing it.</summary>
        public void Initialize(string appId, string videoUrl, IFacebookListener facebookListener)
        {
            VideoUrl = videoUrl;
            listener = facebookListener;
            IsPlay = true;
            listener?.OnStartPlaying();
        }

        public void Pause()
        {
            IsPlay = false;
            listener?.OnPaused();
        }
    }
}
