// Stand-in for the headset's Android activity, the part the older versions' screens call (through
// PicoUnityActivity.CallObjectMethod): network state, the local video lists (the real files of the folder
// DEVICE_VIDEO_DIR, a picture of the same name beside a video being its thumbnail), the native player
// started with startActivityForUnity, local play history and downloads (missions, fetched by a Transfer).
// Not the device's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using com.unity3d.player;

namespace Device
{
    public partial class VideoActivity
    {
        /// <summary>The active connection as Android numbers it: -1 none, 0 mobile data, 1 Wi-Fi.</summary>
        public int netStatus = 1;
        /// <summary>The older download service's missions by medium id (an episode's by its item id).</summary>
        public readonly Dictionary<string, Transfer> missions = new Dictionary<string, Transfer>();
        /// <summary>What the synced list shows of each mission: { name, image, style }.</summary>
        readonly Dictionary<string, string[]> missionVideos = new Dictionary<string, string[]>();


        public int getNetStatus() { return netStatus; }

        /// <summary>1: warn that mobile data is used, then play; any other answer plays at once.</summary>
        public int showNetTips(int type) { return netStatus == 0 ? 1 : -1; }

        /// <summary>1 none, 2 running, 4 paused, 8 done, 16 failed.</summary>
        public int getDownloadStatus(string mid) { Transfer t; return missions.TryGetValue(mid, out t) ? t.status : 1; }

        public void getVideoTextureIdFromUnity(int[] ids) { Record("getVideoTextureIdFromUnity", ids.Length); }

        /// <summary>The native player: (player, url, tag), (player, url, provider, type, width, height, name)
        /// or (player, mid, itemId, url, provider, type, width, height, name).</summary>
        public bool startActivityForUnity(string player, string url, string tag) { Record("startActivityForUnity", player, url, tag); return true; }
        public bool startActivityForUnity(string player, string url, string provider, string type, string width, string height, string name)
        {
            Record("startActivityForUnity", player, url, provider, type, width, height, name);
            return true;
        }
        public bool startActivityForUnity(string player, string mid, string itemId, string url, string provider, string type, string width, string height, string name)
        {
            Record("startActivityForUnity", player, mid, itemId, url, provider, type, width, height, name);
            return true;
        }

        /// <summary>Play history kept on the device for a user who is not logged in.</summary>
        public void addMediumHistory(string mid, string itemId, string title, string provider, string url, string duration,
            string is3D, string image, string leftLogo, string resolutionLogo, string typeLogo, string is360)
        {
            Record("addMediumHistory", mid, itemId, title, provider, url);
        }

        /// <summary>A download the app starts for a video.</summary>
        public void startMission(string url, string mid, string name, string image, string provider, string width, string height,
            string mediaType, int duration, int is3D, int is360)
        {
            Record("startMission", url, mid, name, provider, mediaType);
            StartMission(mid, url, name, image, is3D, is360);
        }
        /// <summary>An episode's download, kept under the episode's item id.</summary>
        public void startMission(string url, string mid, string itemId, string name, string image, string provider, string width,
            string height, string mediaType, int duration, int is3D, int is360)
        {
            Record("startMission", url, mid, itemId, name, provider, mediaType);
            StartMission(itemId, url, name, image, is3D, is360);
        }

        void StartMission(string id, string url, string name, string image, int is3D, int is360)
        {
            Transfer t;
            if (!missions.TryGetValue(id, out t)) missions[id] = t = new Transfer(url, DownloadFile(id + Path.GetExtension(url)), null);
            missionVideos[id] = new[] { name, image, is360 == 1 ? "360Video" : is3D == 1 ? "3DVideo" : "2DVideo" };
            t.Start(netSpeed);
        }

        /// <summary>The part of a mission that arrived, 0 to 1.</summary>
        public float getDownloadProgress(string mid)
        {
            Transfer t;
            return missions.TryGetValue(mid, out t) && t.total > 0 ? (float)t.current / t.total : 0f;
        }
        /// <summary>The address an episode plays and downloads from: the one the service gave.</summary>
        public string getCylaVikVideoRealPlayURL(string userId, string mid, string title, string url) { return url; }
        /// <summary>The address a zenvidex medium plays from: the one the service gave.</summary>
        public string getHuaShuVideoRealPlayURL(string userId, string mid, string title, string url) { return url; }
        public bool pauseMission(string mid)
        {
            Record("pauseMission", mid);
            if (getDownloadStatus(mid) != Transfer.Running) return false;
            missions[mid].Pause();
            return true;
        }

        public bool resumeMission(string mid)
        {
            Record("resumeMission", mid);
            if (getDownloadStatus(mid) != Transfer.Paused) return false;
            missions[mid].Start(netSpeed);
            return true;
        }

        /// <summary>The media store's videos in the folder, as { "VideoList": [...] }.</summary>
        public string getVideoListJson() { return VideoListJson(null, MediaStoreVideos()); }

        /// <summary>The same list, answered later to the local list screen with the request's key.</summary>
        public string getVideoListJson(string key) { return AnswerLocalList(key, MediaStoreVideos()); }

        /// <summary>The app's own synced videos of a style ("AllVideo" for every one): its finished missions.</summary>
        public string getVelbebexVideoList(string style, string key)
        {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            foreach (KeyValuePair<string, Transfer> mission in missions)
            {
                string[] video = missionVideos[mission.Key];
                if (mission.Value.status != Transfer.Successful || style != "AllVideo" && style != video[2]) continue;
                Dictionary<string, object> entry = VideoEntry(list.Count + 1, mission.Value.file, video[0], video[1]);
                entry["multimediaType"] = video[2];
                list.Add(entry);
            }
            return AnswerLocalList(key, list);
        }

        string AnswerLocalList(string key, List<Dictionary<string, object>> videos)
        {
            string json = VideoListJson(key, videos);
            UnityPlayer.UnitySendMessage("LocalVideo", "ReceiveAndroidLocalList", json);
            return json;
        }

        static string VideoListJson(string key, List<Dictionary<string, object>> videos)
        {
            Dictionary<string, object> reply = new Dictionary<string, object>();
            if (key != null) reply["Key"] = key;
            reply["VideoList"] = videos;
            return JsonSerializer.Serialize(reply);
        }

        /// <summary>The folder's videos as the media store lists them.</summary>
        List<Dictionary<string, object>> MediaStoreVideos()
        {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            foreach (string path in LocalVideos())
            {
                string thumb = ThumbnailOf(path) ?? "";
                Dictionary<string, object> video = VideoEntry(list.Count + 1, path, Path.GetFileNameWithoutExtension(path), thumb);
                video["thumb_path"] = thumb;
                list.Add(video);
            }
            return list;
        }

        /// <summary>A video of a local list: the file, its title and its thumbnail.</summary>
        static Dictionary<string, object> VideoEntry(int id, string path, string title, string thumb)
        {
            Dictionary<string, object> video = new Dictionary<string, object>();
            video["_id"] = id;
            video["_data"] = path;
            video["title"] = title;
            video["mime_type"] = "video/" + Path.GetExtension(path).TrimStart('.').ToLowerInvariant();
            video["_display_name"] = Path.GetFileName(path);
            video["multimediaThumbPath"] = thumb;
            video["multimediaPlayUrl"] = path;
            return video;
        }
    }
}
