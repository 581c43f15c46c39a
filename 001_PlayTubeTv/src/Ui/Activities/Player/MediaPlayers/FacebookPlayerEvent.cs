/*
 * Receives Facebook player callbacks for one video. Only GetCurrentPosition does any work: it
 * stores each reported position in CurrentSecond, so that field holds the latest value. The
 * constructor keeps the view, the video id, the type and the starting second.
 */
using FacebookPlayerAndroidX.Player;

namespace PlayTubeTv.Ui.Activities.Player.MediaPlayers
{
    public class FacebookPlayerEvent : IFacebookListener
    {
        //===================================================
        //******** FACEBOOK PLAYER EVENTS ***********
        //===================================================

        #region FacebookPlayerEvent

        private FacebookPlayerView PlayerView;
        private string VideoIdFacebook;
        private string Type;
        private float CurrentSecond;

        public FacebookPlayerEvent(FacebookPlayerView playerView, string videoId, string type = "Normal", float currentSecond = 0)
        {
            PlayerView = playerView;
            VideoIdFacebook = videoId;
            Type = type;
            CurrentSecond = currentSecond;
        }

        public void OnStartBuffer()
        {
        }

        public void OnFinishBuffering()
        {
        }

        public void OnStartPlaying()
        { 
        }

        public void OnFinishPlaying()
        { 
        }

        public void OnPaused()
        {
     
        }

        public void OnError()
        {
        }

        public void GetDuration(int arg)
        {
        }

        public void GetVolume(float arg)
        {
        }

        /// <summary>
        /// Each int position overwrites CurrentSecond as a float, so earlier values, including the
        /// constructor's starting second, are replaced.
        /// </summary>
        public void GetCurrentPosition(int arg)
        {
            CurrentSecond = arg; 
        }

        public void IsMuted(bool arg)
        {
        }
        #endregion
    }
}
