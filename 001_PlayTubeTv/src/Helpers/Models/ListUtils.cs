using System.Collections.ObjectModel;
using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Playlist;
using PlayTubeClient.Classes.Video;
using PlayTubeTv.SQLite.DataTables;

namespace PlayTubeTv.Helpers.Models
{
    /// <summary>
    /// The lists the screens share: the up-next queue and play history, pre-roll ads, the saved
    /// login, the user's channel, the site settings, playlists and watch later.
    /// </summary>
    public static class ListUtils
    {
        public static ObservableCollection<VideoDataObject> ArrayListPlay = new ObservableCollection<VideoDataObject>();
        public static ObservableCollection<VideoDataObject> PlayHistoryList = new ObservableCollection<VideoDataObject>();
        public static ObservableCollection<VideoAdDataObject> AdsVideoList = new ObservableCollection<VideoAdDataObject>();
        public static ObservableCollection<LoginTb> DataUserLoginList = new ObservableCollection<LoginTb>();
        public static ObservableCollection<UserDataObject> MyChannelList = new ObservableCollection<UserDataObject>();
        public static GetSettingsObject.SiteSettings MySettingsList;
        public static ObservableCollection<PlayListVideoObject> PlayListVideoObjectList = new ObservableCollection<PlayListVideoObject>();
        public static ObservableCollection<DataWatchLaterVideos> WatchLaterVideosList = new ObservableCollection<DataWatchLaterVideos>();

        /// <summary>Forgets everything of the signed-in user, as at log out.</summary>
        public static void ClearAllList()
        {
            ArrayListPlay.Clear();
            PlayHistoryList.Clear();
            AdsVideoList.Clear();
            DataUserLoginList.Clear();
            MyChannelList.Clear();
            PlayListVideoObjectList.Clear();
            WatchLaterVideosList.Clear();
        }
    }
}
