// Stand-in for the headset's Android activity, its online-video side: the native player that the app
// starts with startActivityForUnity (not rebuilt: what it is asked to play is recorded), the local play
// history it keeps of what it played (one row per medium, newest first, with the episodes watched), which
// the app reads when nobody is signed in (queryAllHistory answers with Native_HistoryVideoQueryFinishToUnity,
// getMediaLookIds with MediaLookIds), and the favourite/history list refreshes it is told of (recorded).
// Not the device's code.
using System;
using System.Collections.Generic;
using LitJson;

namespace Device
{
    public partial class VideoActivity
    {
        /// <summary>The local history rows, newest first, with the keys the app's local history parser reads.</summary>
        public readonly List<JsonData> localHistory = new List<JsonData>();
        /// <summary>The item ids watched per medium.</summary>
        public readonly Dictionary<string, List<string>> lookedItems = new Dictionary<string, List<string>>();

        public void startActivityForUnity(string mid, string itemId, string title, string playurl, string imagelink, int playTime, int duration,
            int provider, int movieType, int mediaType, int logo, int total, int episode, string play265M3u8, string play264M3u8,
            string play265Mp4, string play264Mp4, string reserver0, string reserver1, string reserver2, string reserver3, string reserver4, string reserver5)
        {
            Record("startActivityForUnity", mid, itemId, title, playurl, imagelink, playTime, duration, provider, movieType, mediaType, logo,
                total, episode, play265M3u8, play264M3u8, play265Mp4, play264Mp4, reserver0, reserver1, reserver2, reserver3, reserver4, reserver5);
            JsonData row = new JsonData();
            row.SetJsonType(JsonType.Object);
            Put(row, "MID", mid);
            Put(row, "ITEMID", itemId);
            Put(row, "TITLE", title);
            Put(row, "PLAYURL", playurl);
            Put(row, "IMAGELINK", imagelink);
            row["PLAYTIME"] = playTime;
            row["DURATION"] = duration;
            row["PROVIDER"] = provider;
            row["MOVIETYPE"] = movieType;
            row["MEDIATYPE"] = mediaType;
            row["LOGO"] = logo;
            row["TOTAL"] = total;
            row["EPISODE"] = episode;
            row["UPDATETIME"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            Put(row, "PLAY265M3U8", play265M3u8);
            Put(row, "PLAY264M3U8", play264M3u8);
            Put(row, "PLAY265MP4", play265Mp4);
            Put(row, "PLAY264MP4", play264Mp4);
            Put(row, "RESERVER0", reserver0);
            Put(row, "RESERVER1", reserver1);
            Put(row, "RESERVER2", reserver2);
            Put(row, "RESERVER3", reserver3);
            Put(row, "RESERVER4", reserver4);
            Put(row, "RESERVER5", reserver5);
            RemoveHistory(mid);
            localHistory.Insert(0, row);
            List<string> looked;
            if (!lookedItems.TryGetValue(mid, out looked))
            {
                looked = new List<string>();
                lookedItems[mid] = looked;
            }
            if (!string.IsNullOrEmpty(itemId) && !looked.Contains(itemId)) looked.Add(itemId);
        }

        public void getMediaLookIds(string mid)
        {
            List<string> looked;
            JsonData answer = new JsonData();
            answer["mid"] = mid;
            answer["looked_list"] = lookedItems.TryGetValue(mid, out looked) ? string.Join(",", looked) : "";
            Send("MediaLookIds", answer.ToJson());
        }

        public void queryAllHistory()
        {
            JsonData rows = new JsonData();
            rows.SetJsonType(JsonType.Array);
            foreach (JsonData row in localHistory) rows.Add(row);
            Send("Native_HistoryVideoQueryFinishToUnity", rows.ToJson());
        }

        public void deleteHistory(string mid)
        {
            Record("deleteHistory", mid);
            RemoveHistory(mid);
            lookedItems.Remove(mid);
        }

        public void deleteAllHistory()
        {
            Record("deleteAllHistory");
            localHistory.Clear();
            lookedItems.Clear();
        }

        public void updateFavouriteList() { Record("updateFavouriteList"); }
        public void updateHistoryList() { Record("updateHistoryList"); }

        void RemoveHistory(string mid)
        {
            for (int i = localHistory.Count - 1; i >= 0; i--)
                if ((string)localHistory[i]["MID"] == mid) localHistory.RemoveAt(i);
        }

        static void Put(JsonData row, string key, string value)
        {
            if (value != null) row[key] = value;
        }
    }
}
