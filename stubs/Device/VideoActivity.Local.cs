// Stand-in for the headset's Android activity, its local side: the media scan of a folder (DEVICE_VIDEO_DIR),
// the local player's start, the download service's table and the screen-cast (fly screen) connection. The
// scan answers with the folder's video files (an image of the same name beside a video is its thumbnail);
// deleting takes a video off the device's list, the files are left alone. The download service keeps its
// rows, fetches each download's address into the device's download folder (Transfer) and reports what
// arrived; deleting a download removes its file. The screen-cast search asks the PC named by
// DEVICE_FLYSCREEN_PC for its list and tells whether it answered. Not the device's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using LitJson;

namespace Device
{
    public partial class VideoActivity
    {
        public string videoDir = Setting("DEVICE_VIDEO_DIR", "");
        static readonly string[] VideoExtensions = { ".mp4", ".mkv", ".avi", ".mov", ".wmv", ".flv", ".ts", ".m4v", ".3gp", ".webm", ".rmvb" };
        public readonly List<string> deletedVideos = new List<string>();
        /// <summary>The player type (1 3D, 2 360, 3 3D-360) the device keeps for a video once one was chosen.</summary>
        public readonly Dictionary<string, int> videoTypes = new Dictionary<string, int>();

        // ---- local videos ----

        List<string> LocalVideos()
        {
            List<string> list = new List<string>();
            if (videoDir == "" || !Directory.Exists(videoDir)) return list;
            string[] files = Directory.GetFiles(videoDir);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string f in files)
                if (Array.IndexOf(VideoExtensions, Path.GetExtension(f).ToLowerInvariant()) >= 0 && !deletedVideos.Contains(f))
                    list.Add(f);
            return list;
        }

        static string ThumbnailOf(string video)
        {
            foreach (string ext in new[] { ".png", ".jpg" })
            {
                string image = Path.ChangeExtension(video, ext);
                if (File.Exists(image)) return image;
            }
            return null;
        }

        public void scanLocalVideo(int order)
        {
            Record("scanLocalVideo", order);
            JsonData list = new JsonData();
            list.SetJsonType(JsonType.Array);
            foreach (string f in LocalVideos())
            {
                JsonData video = new JsonData();
                video["Title"] = Path.GetFileNameWithoutExtension(f);
                video["Extension"] = Path.GetExtension(f).TrimStart('.');
                video["Size"] = new FileInfo(f).Length;
                video["PlayURL"] = f;
                video["Thumbnail"] = "";
                list.Add(video);
            }
            Send("Native_LocalVideoScanFinishToUnity", list.ToJson());
            foreach (string f in LocalVideos())
            {
                string image = ThumbnailOf(f);
                if (image == null) continue;
                JsonData thumb = new JsonData();
                thumb["PlayURL"] = f;
                thumb["Thumbnail"] = image;
                Send("Native_LocalVideoThumbNailSendToUnity", thumb.ToJson());
            }
        }

        /// <summary>Plays a video whose player type the device knows; false asks the app to choose one.</summary>
        public bool playLocalVideo(string url)
        {
            Record("playLocalVideo", url);
            return videoTypes.ContainsKey(url);
        }

        public void playLocalVideo(string url, int type)
        {
            Record("playLocalVideo", url, type);
            videoTypes[url] = type;
        }

        public void deleteLocalVideo(string path) { Record("deleteLocalVideo", path); deletedVideos.Add(path); }
        public void deleteAllLocalVideos() { Record("deleteAllLocalVideos"); deletedVideos.AddRange(LocalVideos()); }
        public void updateLocalVideoList() { Record("updateLocalVideoList"); }

        // ---- downloads ----

        /// <summary>The download table, one row a download, with the keys queryAllDownload answers with.</summary>
        public readonly List<JsonData> downloads = new List<JsonData>();
        public bool diskFull;

        JsonData Download(string mid, string itemid)
        {
            foreach (JsonData row in downloads)
                if ((string)row["MID"] == mid && (string)row["ITEMID"] == (itemid ?? "")) return row;
            return null;
        }

        public void insertDownload(string mid, string itemid, string title, string playurl, string downloadUrl, string imagelink, int playtime, int duration,
            int provider, int movietype, int mediatype, int logo, int total, int episode, string play265M3u8, string play264M3u8, string play265Mp4, string play264Mp4,
            string reserver0, string reserver1, string reserver2, string reserver3, string reserver4, string reserver5)
        {
            Record("insertDownload", mid, itemid, title, downloadUrl);
            if (diskFull)
            {
                Send("Native_DiskAvailableSendToUnity", "");
                return;
            }
            JsonData row = new JsonData();
            row["MID"] = mid;
            row["ITEMID"] = itemid ?? "";
            row["TITLE"] = title ?? "";
            row["PLAYURL"] = playurl ?? "";
            row["DOWNLOADURL"] = downloadUrl ?? "";
            row["IMAGELINK"] = imagelink ?? "";
            row["Thumbnail"] = "";
            row["PLAYTIME"] = playtime;
            row["DURATION"] = duration;
            row["PROVIDER"] = provider;
            row["MOVIETYPE"] = movietype;
            row["MEDIATYPE"] = mediatype;
            row["LOGO"] = logo;
            row["TOTAL"] = total;
            row["EPISODE"] = episode;
            row["PLAY265M3U8"] = play265M3u8 ?? "";
            row["PLAY264M3U8"] = play264M3u8 ?? "";
            row["PLAY265MP4"] = play265Mp4 ?? "";
            row["PLAY264MP4"] = play264Mp4 ?? "";
            string[] reserved = { reserver0, reserver1, reserver2, reserver3, reserver4, reserver5 };
            for (int i = 0; i < reserved.Length; i++) row["RESERVER" + i] = reserved[i] ?? "";
            row["UPDATETIME"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            row["TOTALSIZE"] = 0L;
            row["CURRENTSIZE"] = 0L;
            row["DOWNLOADSTATE"] = 1;
            row["speed"] = 0;
            downloads.Add(row);
            SendDownload(row);
            Transfer transfer = null;
            transfer = new Transfer(downloadUrl, DownloadFile(mid + "_" + itemid + Path.GetExtension(downloadUrl)), delegate { Arrived(row, transfer); });
            transfers[TransferKey(mid, itemid)] = transfer;
            transfer.Start(netSpeed);
        }

        /// <summary>Each download's transfer, by TransferKey.</summary>
        public readonly Dictionary<string, Transfer> transfers = new Dictionary<string, Transfer>();

        static string TransferKey(string mid, string itemid) { return mid + "/" + itemid; }

        /// <summary>A file of the device's download folder.</summary>
        public string DownloadFile(string name) { return Path.Combine(UnityEngine.Application.persistentDataPath, "Download", name); }

        // The row takes what arrived; all of it completes the download, a failed transfer waits for the network.
        void Arrived(JsonData row, Transfer transfer)
        {
            row["CURRENTSIZE"] = transfer.current;
            row["TOTALSIZE"] = transfer.total;
            row["speed"] = transfer.speed;
            if (transfer.status == Transfer.Successful) row["DOWNLOADSTATE"] = 4;
            if (transfer.status == Transfer.Failed) row["DOWNLOADSTATE"] = 3;
            SendDownload(row);
        }

        void SendDownload(JsonData row)
        {
            JsonData msg = new JsonData();
            msg["mid"] = row["MID"];
            msg["itemId"] = row["ITEMID"];
            msg["state"] = row["DOWNLOADSTATE"];
            msg["current"] = row["CURRENTSIZE"];
            msg["total"] = row["TOTALSIZE"];
            msg["speed"] = row["speed"];
            Send("Native_DownloadMsgSendToUnity", msg.ToJson());
        }

        void SetDownloadState(string mid, string itemid, int state)
        {
            JsonData row = Download(mid, itemid);
            if (row == null) return;
            row["DOWNLOADSTATE"] = state;
            row["speed"] = 0;
            SendDownload(row);
        }

        public bool existDownload(string mid, string itemid) { return Download(mid, itemid) != null; }
        public void pauseDownload(string mid, string itemid)
        {
            Record("pauseDownload", mid, itemid);
            Transfer transfer;
            if (transfers.TryGetValue(TransferKey(mid, itemid), out transfer)) transfer.Pause();
            SetDownloadState(mid, itemid, 2);
        }

        public void resumeDownload(string mid, string itemid)
        {
            Record("resumeDownload", mid, itemid);
            Transfer transfer;
            if (transfers.TryGetValue(TransferKey(mid, itemid), out transfer)) transfer.Start(netSpeed);
            SetDownloadState(mid, itemid, 1);
        }

        public void deleteDownload(string mid, string itemid)
        {
            Record("deleteDownload", mid, itemid);
            JsonData row = Download(mid, itemid);
            if (row == null) return;
            transfers[TransferKey(mid, itemid)].Delete();
            transfers.Remove(TransferKey(mid, itemid));
            downloads.Remove(row);
        }

        public void deleteAllDownload()
        {
            Record("deleteAllDownload");
            foreach (Transfer transfer in transfers.Values) transfer.Delete();
            transfers.Clear();
            downloads.Clear();
        }
        public string queryAllDownload()
        {
            JsonData list = new JsonData();
            list.SetJsonType(JsonType.Array);
            foreach (JsonData row in downloads) list.Add(row);
            return list.ToJson();
        }
        /// <summary>6 (the count of states) for a medium that is not in the table.</summary>
        public int downloadState(string mid, string itemid) { JsonData row = Download(mid, itemid); return row == null ? 6 : (int)row["DOWNLOADSTATE"]; }
        public long downloadTotalSize(string mid, string itemid) { JsonData row = Download(mid, itemid); return row == null ? 0 : (long)row["TOTALSIZE"]; }
        public long downloadCurrentSize(string mid, string itemid) { JsonData row = Download(mid, itemid); return row == null ? 0 : (long)row["CURRENTSIZE"]; }
        public long downloadSpeed(string mid, string itemid) { JsonData row = Download(mid, itemid); return row == null ? 0 : (int)row["speed"]; }
        public bool diskAvailable() { return !diskFull; }
        public void playDownload(string mid, string itemid) { Record("playDownload", mid, itemid); }

        // ---- screen-cast from a PC ----

        /// <summary>The address of the PC the screen-cast is connected to; empty until a search finds one.</summary>
        public string flyScreenUrl = Setting("DEVICE_FLYSCREEN_URL", "");
        /// <summary>The PC on the network that a search finds; empty: the search finds none.</summary>
        public string flyScreenPc = Setting("DEVICE_FLYSCREEN_PC", "");

        public string getFlyScreenConnectUrlStr() { return flyScreenUrl; }

        public void startFlyScreenSocket()
        {
            Record("startFlyScreenSocket");
            string pc = flyScreenPc;
            Task.Run(async delegate
            {
                bool found = false;
                try { found = pc != "" && (await UnityEngine.Http.client.GetAsync(UnityEngine.Engine.Resolve(pc + "/list"))).IsSuccessStatusCode; }
                catch (Exception) { }
                if (com.unity3d.player.UnityPlayer.currentActivity != this) return;
                if (found) flyScreenUrl = pc;
                Send(found ? "ScanSocket_finish" : "ScanSocket_failed", found ? pc : "");
            });
        }

        public void destroyFlyScreenSocket() { Record("destroyFlyScreenSocket"); }

        public bool playSeagullVideo(string title, string url)
        {
            Record("playSeagullVideo", title, url);
            return videoTypes.ContainsKey(url);
        }

        public void playSeagullVideo(string title, string url, int type)
        {
            Record("playSeagullVideo", title, url, type);
            videoTypes[url] = type;
        }
    }
}
