using System.Collections.Generic;
using System.Linq;
using PlayTubeClient.Classes.Global;
using PlayTubeTv.Helpers.Models.Classes;

namespace PlayTubeTv.Helpers.Controller
{
    /// <summary>
    /// The site's video categories, filled from the site settings, each with a tile colour.
    /// </summary>
    public static class CategoriesController
    {
        public static readonly List<Category> ListCategories = new List<Category>();

        private static readonly string[] Colors = { "#E91E63", "#9C27B0", "#3F51B5", "#009688", "#FF9800", "#795548", "#607D8B", "#F44336" };

        /// <summary>Replaces the list with the categories of the given settings, keeping their order.</summary>
        public static void SetListCategories(GetSettingsObject.SiteSettings settings)
        {
            if (settings?.Categories == null)
                return;

            ListCategories.Clear();
            ListCategories.AddRange(settings.Categories.Select((pair, index) => new Category { Id = pair.Key, Name = pair.Value, Color = Colors[index % Colors.Length] }));
        }

        /// <summary>The name of the video's category from the site's list, else the name the video carries.</summary>
        public static string GetCategoryName(VideoDataObject video)
        {
            return ListCategories.FirstOrDefault(category => category.Id == video?.CategoryId)?.Name ?? video?.CategoryName ?? "";
        }
    }
}
