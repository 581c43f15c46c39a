using PlayTubeClient.Classes.Global;
using PlayTubeClient.Classes.Playlist;

namespace PlayTubeTv.Helpers.Models.Classes
{
    /// <summary>
    /// One entry of the left-hand list of the library, a category list or the subscriptions.
    /// </summary>
    public class LibraryItem
    {
        public string SectionId { get; set; }
        public string SectionText { get; set; }
        public int VideoCount { get; set; }
        public string BackgroundImage { get; set; }
        public ItemType ItemType { get; set; }
        public UserDataObject Channel { get; set; }
        public PlayListVideoObject PlayList { get; set; }
    }
}
