// Stand-in for the headset's Android activity, the part the stand-alone player (version D) and the photo
// viewer (version E) call: the intent they were started with (the player's video is the one of
// DEVICE_VIDEO_URL, DEVICE_VIDEO_TITLE, DEVICE_VIDEO_MID and DEVICE_VIDEO_PROVIDER; the viewer's picture is
// DEVICE_PHOTO_URI), the played time the device keeps for a guest, the 3D detector (it answers the flat
// player's screen object), the photo albums (the sub-folders of DEVICE_PHOTO_DIR and their pictures) and the
// audio service of the older activity com.dralavik.unitylib.UnityActivity. Not the device's code.
using System;
using System.Collections.Generic;
using System.IO;
using com.unity3d.player;
using LitJson;

namespace Device
{
    public partial class VideoActivity
    {
        public string photoDir = Setting("DEVICE_PHOTO_DIR", "");
        public string photoUri = Setting("DEVICE_PHOTO_URI", "");
        /// <summary>What the 3D detector finds in the player's video.</summary>
        public bool video3D;
        /// <summary>Seconds played, kept for a guest by updateVideoPlayedTimeToDB.</summary>
        public int playedTime;
        public readonly AudioManager audio = new AudioManager();
        static readonly string[] PhotoExtensions = { ".jpg", ".jpeg", ".png" };

        // ---- the stand-alone player ----

        public string getUriStringFromIntent() { return playUrl; }

        /// <summary>Kind (local, cloud), address, name, played time and provider of the intent's video.</summary>
        public string[] getNowPlayUriAttr()
        {
            bool local = playUrl.StartsWith("/") || playUrl.StartsWith("file:");
            return new[] { local ? "local" : "cloud", playUrl, title, playedTime.ToString(), ModelTools.GetProvider((MovieProvider)provider) ?? "" };
        }

        public string getMediumId() { return mid; }
        public string getMediumItemId() { return ""; }
        public long getPlayedTime() { return playedTime; }
        public long getPlayedTimeFor360() { return playedTime; }

        public void updateVideoPlayedTimeToDB(int seconds)
        {
            Record("updateVideoPlayedTimeToDB", seconds);
            playedTime = seconds;
        }

        public void is3DVideo(string uri, int width, int height)
        {
            Record("is3DVideo", uri, width, height);
            UnityPlayer.UnitySendMessage("cinema_screen_quad", "VideoTypeDetectorReceiver", video3D ? "true" : "false");
        }

        public AudioManager getSystemService(string name) { return name == "audio" ? audio : null; }

        // ---- the photo viewer ----

        public string getImageUriStringFromIntent() { return photoUri == "" ? null : photoUri; }

        /// <summary>The launcher section or the viewer ("picplayer", "pic360player") the app asks for.</summary>
        public bool startActivityForUnity(string player) { Record("startActivityForUnity", player); return true; }

        /// <summary>The albums: the sub-folders of the photo folder, as { "gallery": [ { "dirName" } ] }.</summary>
        public string getImageDirList()
        {
            List<string> names = new List<string>();
            if (photoDir != "" && Directory.Exists(photoDir))
                foreach (string dir in Directory.GetDirectories(photoDir))
                    names.Add(Path.GetFileName(dir));
            return Gallery(names);
        }

        /// <summary>An album's pictures, their paths in the same form.</summary>
        public string getImageList(string album)
        {
            List<string> paths = new List<string>();
            string dir = Path.Combine(photoDir, album);
            if (photoDir != "" && Directory.Exists(dir))
                foreach (string f in Directory.GetFiles(dir))
                    if (Array.IndexOf(PhotoExtensions, Path.GetExtension(f).ToLowerInvariant()) >= 0) paths.Add(f);
            return Gallery(paths);
        }

        static string Gallery(List<string> names)
        {
            names.Sort(StringComparer.Ordinal);
            JsonData gallery = new JsonData();
            gallery.SetJsonType(JsonType.Array);
            foreach (string name in names)
            {
                JsonData item = new JsonData();
                item["dirName"] = name;
                gallery.Add(item);
            }
            JsonData reply = new JsonData();
            reply["gallery"] = gallery;
            return reply.ToJson();
        }
    }

    /// <summary>Android's audio service: the music stream's volume, 0 to 15, is the device's volume.</summary>
    public class AudioManager
    {
        public int getStreamVolume(int stream) { return (int)Math.Round(UnityPlayer.currentActivity.volume * 15); }

        public void setStreamVolume(int stream, int index, int flags)
        {
            UnityPlayer.currentActivity.calls.Add("setStreamVolume(" + stream + ", " + index + ", " + flags + ")");
            UnityPlayer.currentActivity.volume = Math.Clamp(index, 0, 15) / 15f;
        }
    }
}

namespace com.dralavik.unitylib
{
    /// <summary>The older activity class; its unityActivity is the device's activity.</summary>
    public class UnityActivity
    {
        public static Device.VideoActivity unityActivity { get { return UnityPlayer.currentActivity; } }
    }
}
