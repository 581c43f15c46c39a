namespace PlayTubeTv.Helpers.Models.Classes
{
    /// <summary>
    /// A video category as a Leanback row item (hence Java.Lang.Object): its id, name and tile colour.
    /// </summary>
    public class Category : Java.Lang.Object
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
    }
}
