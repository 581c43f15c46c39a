using System;
using System.Collections.Generic;
using System.Linq;
using PlayTubeClient.Classes.Global;
using PlayTubeTv.Helpers.Models;

namespace PlayTubeTv.Helpers.Utils
{
    public static class AppTools
    {
        /// <summary>
        /// Prepares one video for display: its title is decoded from the site's HTML. Null stays
        /// null.
        /// </summary>
        public static VideoDataObject ItemFilter(VideoDataObject item)
        {
            try
            {
                if (item == null)
                    return null;

                item.Title = Methods.FunString.DecodeString(item.Title);
                return item;
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
                return item;
            }
        }

        /// <summary>
        /// Prepares a page of videos: empty entries are dropped and each video goes through
        /// ItemFilter; with distinct, a video that repeats in the page is kept once.
        /// </summary>
        public static List<VideoDataObject> ListFilter(List<VideoDataObject> list, bool distinct = false)
        {
            try
            {
                if (list == null)
                    return new List<VideoDataObject>();

                var items = list.Where(video => video != null).Select(ItemFilter);
                if (distinct)
                    items = items.GroupBy(video => video.VideoId ?? video.Id).Select(group => group.First());
                return items.ToList();
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
                return list;
            }
        }

        /// <summary>The currency code (USD when the site sets none) and its symbol from the site settings.</summary>
        public static (string, string) GetCurrency(string code)
        {
            code = string.IsNullOrEmpty(code) ? "USD" : code;
            var symbols = ListUtils.MySettingsList?.CurrencySymbolArray;
            var symbol = code switch
            {
                "USD" => symbols?.Usd ?? "$",
                "EUR" => symbols?.Eur,
                "JPY" => symbols?.Jpy,
                "TRY" => symbols?.Try,
                "GBP" => symbols?.Gbp,
                "RUB" => symbols?.Rub,
                "PLN" => symbols?.Pln,
                "ILS" => symbols?.Ils,
                "BRL" => symbols?.Brl,
                "INR" => symbols?.Inr,
                _ => null
            };
            return (code, symbol ?? code);
        }

        /// <summary>The playback speeds the Speed dialog offers, label to rate.</summary>
        public static Dictionary<string, float> GetListPlaybackSpeedData()
        {
            return new Dictionary<string, float>
            {
                { "0.25x", 0.25f }, { "0.5x", 0.5f }, { "0.75x", 0.75f }, { "Normal", 1f },
                { "1.25x", 1.25f }, { "1.5x", 1.5f }, { "1.75x", 1.75f }, { "2x", 2f }
            };
        }

        /// <summary>A channel's display name: its name, else its username.</summary>
        public static string GetNameFinal(UserDataObject dataUser)
        {
            return Methods.FunString.DecodeString(!string.IsNullOrEmpty(dataUser?.Name) ? dataUser.Name : dataUser?.Username ?? "");
        }
    }
}
