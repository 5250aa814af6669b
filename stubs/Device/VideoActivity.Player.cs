// Stand-in for the headset activity's native video player: it answers the player calls of
// src/AndroidAPI.cs (InitNative ... getHistoryModel), records them, keeps the player's state (the video
// handed to it, its position on the frame clock, episode, resolution and decoder) and sends the messages a
// player sends (CallbackMedaiPlayerEvent, Native_VideoPlayingData "time|duration", Native_VideoCacheData,
// Native_VideoPlayerNetSpeed, MedaiPlayerEndReached, ...). No video is decoded or drawn.
// Not the device's code.
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;

namespace Device
{
    public partial class VideoActivity
    {
        // The player's states, as CallbackMedaiPlayerEvent numbers them.
        public const int Unready = 1, Ready = 4, Playing = 5, Paused = 6, Ended = 7, Released = 8;

        // The video the player was started with (values of MovieType, MediaType, MovieProvider).
        public string mid = Setting("DEVICE_VIDEO_MID", "1");
        public string title = Setting("DEVICE_VIDEO_TITLE", "Video");
        public string playUrl = Setting("DEVICE_VIDEO_URL", "http://127.0.0.1/video.mp4");
        public int movieType = int.Parse(Setting("DEVICE_VIDEO_MOVIETYPE", "0"));
        public int mediaType = int.Parse(Setting("DEVICE_VIDEO_MEDIATYPE", "0"));
        public int provider = int.Parse(Setting("DEVICE_VIDEO_PROVIDER", "0"));
        public int duration = int.Parse(Setting("DEVICE_VIDEO_DURATION", "120"));
        public int width = 1920, height = 1080;
        /// <summary>The episode titles; episode is the one playing, from 1.</summary>
        public string[] episodes = new string[0];
        public int episode = 1;
        /// <summary>Support flags SD, HD, FHD, 2K, 4K and the current resolution (1 SD .. 5 4K).</summary>
        public string resolutions = "1,1,1,0,0,2";
        public int codecType;
        public int netSpeed = 512000;

        public int playerState;
        public float position;
        int lastSecond;

        public int InitNative() { Record("InitNative"); return 0; }
        public void SetUnityActivity() { Record("SetUnityActivity"); }
        public void InitJniManager() { Record("InitJniManager"); }
        public void SetUnityTexture(int texture) { Record("SetUnityTexture", texture); }
        public void SetWindowSize() { Record("SetWindowSize"); }
        public void UpdateVideoTexture() { Record("UpdateVideoTexture"); }

        /// <summary>The app is ready to draw: the player opens the video and plays it.</summary>
        public void SetUnityReady()
        {
            Record("SetUnityReady");
            Open(0);
        }

        public void SetUnityDestory()
        {
            Record("SetUnityDestory");
            playerState = Released;
        }

        /// <summary>
        /// Asked once a frame while the app shows the video: the position moves on with the frame clock,
        /// the progress is sent each second and the end when the duration is reached.
        /// </summary>
        public bool isFrameUpdated()
        {
            if (playerState != Playing) return false;
            position = Math.Min(position + UnityEngine.Time.deltaTime, duration);
            if ((int)position != lastSecond)
            {
                lastSecond = (int)position;
                SendProgress();
            }
            if (position >= duration)
            {
                playerState = Ended;
                Send("MedaiPlayerEndReached", null);
            }
            return true;
        }

        public void Play()
        {
            Record("Play");
            if (playerState == Paused) SetState(Playing);
        }

        public void Pause()
        {
            Record("Pause");
            if (playerState == Playing) SetState(Paused);
        }

        public void SetSeekPosition(int time)
        {
            Record("SetSeekPosition", time);
            position = Math.Max(0, Math.Min(time, duration));
            lastSecond = (int)position;
            SendProgress();
            if (playerState == Ended && position < duration) SetState(Playing);
        }

        public void FastForward() { Record("FastForward"); SetSeekPosition((int)position + 10); }
        public void Rewind() { Record("Rewind"); SetSeekPosition((int)position - 10); }
        public bool EndReached() { Record("EndReached"); return playerState == Ended; }

        public bool hasNextEpisode() { Record("hasNextEpisode"); return episode < episodes.Length; }
        public bool hasPrevEpisode() { Record("hasPrevEpisode"); return episode > 1 && episodes.Length > 0; }
        public void playNextEpisode() { Record("playNextEpisode"); PlayEpisode(episode + 1); }
        public void playPrevEpisode() { Record("playPrevEpisode"); PlayEpisode(episode - 1); }
        public void playOnlineEpisode(int pos) { Record("playOnlineEpisode", pos); PlayEpisode(pos); }
        public string getEpisodesTitles() { Record("getEpisodesTitles"); return string.Join("|", episodes); }

        public string Title() { Record("Title"); return title; }
        public int MovieType() { Record("MovieType"); return movieType; }
        public int MediaType() { Record("MediaType"); return mediaType; }
        public string getSmartFormat() { Record("getSmartFormat"); return ""; }
        public string getVideoSource() { Record("getVideoSource"); return ""; }

        /// <summary>The video as the device's history keeps it (MediaHistoryModel).</summary>
        public string getHistoryModel()
        {
            Record("getHistoryModel");
            JsonData json = new JsonData();
            json["MID"] = mid;
            json["TITLE"] = title;
            json["PLAYURL"] = playUrl;
            json["PLAYTIME"] = (int)position;
            json["DURATION"] = duration;
            json["MOVIETYPE"] = movieType;
            json["MEDIATYPE"] = mediaType;
            json["PROVIDER"] = provider;
            json["TOTAL"] = episodes.Length;
            json["EPISODE"] = episode;
            return json.ToJson();
        }

        public string getSupportAndCurrentPlayResolutions() { Record("getSupportAndCurrentPlayResolutions"); return resolutions; }

        public void setPlayVideoResolution(int resolutionIndex)
        {
            Record("setPlayVideoResolution", resolutionIndex);
            resolutions = resolutions.Substring(0, resolutions.LastIndexOf(',') + 1) + resolutionIndex;
        }

        public int getVideoCodecType() { Record("getVideoCodecType"); return codecType; }
        public void setVideoCodecType(int type) { Record("setVideoCodecType", type); codecType = type; }

        public void changePlayerWithMovieType(string url, int type)
        {
            Record("changePlayerWithMovieType", url, type);
            movieType = type;
            Open((int)position);
        }

        public void playLocalVideoNoChangeScreenType(string url, int type)
        {
            Record("playLocalVideoNoChangeScreenType", url, type);
            playUrl = url;
            title = Path.GetFileNameWithoutExtension(url);
            Open(0);
        }

        public void AllowPlay() { Record("AllowPlay"); }
        public bool UNAllowPlay() { Record("UNAllowPlay"); return playerState == Playing; }
        public bool RetryPlay() { Record("RetryPlay"); Open(playerState == Ended ? 0 : (int)position); return true; }


        // ---- what the player sends ----

        void PlayEpisode(int number)
        {
            if (number < 1 || number > episodes.Length) return;
            episode = number;
            title = episodes[number - 1];
            Open(0);
        }

        /// <summary>Opens the current video at a position: it loads, sends its size and plays.</summary>
        void Open(int at)
        {
            position = at;
            lastSecond = at;
            SetState(Unready);
            Send("CallbackMedaiPlayerEvent", "2");
            Send("CallbackMedaiPlayerEvent", "3");
            if (provider != 2) Send("Native_VideoPlayerNetSpeed", netSpeed.ToString());
            Send("Native_VideoTextrueChange", width + "|" + height);
            SetState(Ready);
            if (episodes.Length > 0) Send("Native_isEpisodeShow", null);
            SetState(Playing);
            SendProgress();
        }

        void SetState(int state)
        {
            playerState = state;
            Send("CallbackMedaiPlayerEvent", state.ToString());
        }

        void SendProgress()
        {
            Send("Native_VideoPlayingData", (int)position + "|" + duration);
            Send("Native_VideoCacheData", (duration == 0 ? 100 : Math.Min(100, (int)(position * 100 / duration) + 10)).ToString());
        }
    }
}
