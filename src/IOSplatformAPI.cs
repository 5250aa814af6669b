using System;
using System.Runtime.InteropServices;

/// <summary>
/// Objective-C <==> C# 接口桥接
/// </summary>
public class IOSAPI
{
    public static int FlyScreenMark = 0;

    public static string FlyScreenUrl = string.Empty;

    #region IOS 静态方法
   #if !UNITY_EDITOR && UNITY_IPHONE
    [DllImport("__Internal")]
    public static extern void settingStartSceneGameObject(String name);

    [DllImport("__Internal")]
    public static extern void insertDownload(string mid, string itemid, string title, string playurl, 
	    string downloadUrl,string imagelink, long playtime, long duration, int provider, int movietype, 
	    int mediatype, int logo,int resolution,  int total, int episode, string reserver0, string reserver1,string reserver2, string reserver3, string reserver4, string reserver5);

    [DllImport("__Internal")]
    public static extern Boolean existDownload(string mid, string itemid);

    [DllImport("__Internal")]
    public static extern bool existDownloadFile(string title);

    [DllImport("__Internal")]
    public static extern Boolean diskAvailable();

    [DllImport("__Internal")]
    public static extern void setVelbebexMsgReciverObject(string name);

    [DllImport("__Internal")]
    public static extern void setInputManagerObject(string name);

    [DllImport("__Internal")]
    public static extern void pauseDownload(string mid, string itemid);

    [DllImport("__Internal")]
    public static extern void resumeDownload(string mid, string itemid);

    [DllImport("__Internal")]
    public static extern void deleteLocalVideo(string videoPath);

    [DllImport("__Internal")]
    public static extern void deleteDownload(string mid, string itemid);

    [DllImport("__Internal")]
    public static extern void deleteAllDownload();

    [DllImport("__Internal")]
    public static extern void deleteAllLocalVideos();

    [DllImport("__Internal")]
    public static extern long downloadTotalSize(string mid, string itemid);

    [DllImport("__Internal")]
    public static extern long downloadCurrentSize(string mid, string itemid);

    [DllImport("__Internal")]
    public static extern int downloadState(string mid, string itemid);

    [DllImport("__Internal")]
    public static extern int getServerType();

    [DllImport("__Internal")]
    public static extern float getVolume();

    [DllImport("__Internal")]
    public static extern void adjustVolume(Boolean up);

    [DllImport("__Internal")]
    public static extern void adjustBrightness(Boolean up);

    [DllImport("__Internal")]
    public static extern void setVolume(float value);

    [DllImport("__Internal")]
    public static extern float getBrightness();

    [DllImport("__Internal")]
    public static extern void setBrightness(float value);

    [DllImport("__Internal")]
    public static extern long downloadSpeed(string mid, string itemid);

    [DllImport("__Internal")]
    public static extern int getNetworkType();

    [DllImport("__Internal")]
    public static extern string queryAllDownload();

    [DllImport("__Internal")]
    public static extern string readSetting(string key);

    [DllImport("__Internal")]
    public static extern void writeSetting(string key, string value);

    [DllImport("__Internal")]
    public static extern float getBatteryLevel();

    [DllImport("__Internal")]
    public static extern int getBatteryState();

    [DllImport("__Internal")]
    public static extern string getLanguage();

    [DllImport("__Internal")]
    public static extern Boolean isWlanAllow();

    [DllImport("__Internal")]
    public static extern void scanItunesVideo(int order);

    [DllImport("__Internal")]
    public static extern void scanAlbumVideo();

    #region 飞屏
    [DllImport("__Internal")]
    public static extern String getFlyScreenConnectUrlStr();

    [DllImport("__Internal")]
    public static extern void startFlyScreenSocket();

    [DllImport("__Internal")]
    public static extern void destroyFlyScreenSocket();
    #endregion

    [DllImport("__Internal")]
    public static extern bool playSeagullVideoWithUrl(string title, string url);

    [DllImport("__Internal")]
    public static extern void playSeagullVideo(string title, string url, int videotype);

    [DllImport("__Internal")]
    public static extern void _SavePhoto(string readAddr);

    [DllImport("__Internal")]
    public static extern long getNetSpeedBytes();

    [DllImport("__Internal")]
    public static extern Boolean DeviceVIP();


    #region 阅读器访问视频
    [DllImport("__Internal")]
    public static extern string getUserInfo();

    [DllImport("__Internal")]
    public static extern Boolean initSDK();

    //语音
    [DllImport("__Internal")]
    public static extern void startDictate();

    [DllImport("__Internal")]
    public static extern void cancelDictate();

    [DllImport("__Internal")]
    public static extern void destoryDictate();
    #endregion

    #region 历史
#if UNITY_IOS
        [DllImport("__Internal")]
        public static extern void queryAllHistory();

        [DllImport("__Internal")]
        public static extern void deleteAllHistory();

        [DllImport("__Internal")]
        public static extern void deleteHistory(string mid);
#endif
    #endregion

    #region 视频播放接口

    [DllImport("__Internal")]
    public static extern void StartActivityForUnity(string mid, string itemId, string title, string playurl, string imagelink, int playTime, int duration, int provider,
                                                    int movieType, int mediaType, int logo, int total, int episode,
                                                    string play265M3u8, string play264M3u8, string play265Mp4, string play264Mp4, string reserver0, string reserver1,
                                                    string reserver2, string reserver3, string reserver4, string reserver5);

    [DllImport("__Internal")]
    public static extern void SetUnityReady();

    [DllImport("__Internal")]
    public static extern void play();

    [DllImport("__Internal")]
    public static extern int pause();

    [DllImport("__Internal")]
    public static extern void release();

    [DllImport("__Internal")]
    public static extern void forward();

    [DllImport("__Internal")]
    public static extern void backward();

    [DllImport("__Internal")]
    public static extern void NextEpisode();

    [DllImport("__Internal")]
    public static extern void PreEpisode();

    [DllImport("__Internal")]
    public static extern void ToGetMediaLookIds(string mid);

    [DllImport("__Internal")]
    public static extern void SetSeekPosition(int time);

    [DllImport("__Internal")]
    public static extern bool isNextEpisode();

    [DllImport("__Internal")]
    public static extern bool isPreEpisode();

    [DllImport("__Internal")]
    public static extern String Title();

    [DllImport("__Internal")]
    public static extern int VideoType();

    [DllImport("__Internal")]
    public static extern bool isStyleCanChange();

    [DllImport("__Internal")]
    public static extern IntPtr UpdateVideoTexture();

    [DllImport("__Internal")]
    public static extern bool isShowVideoType();

    [DllImport("__Internal")]
    public static extern bool is12HourFormat();

    [DllImport("__Internal")]
    public static extern void playDownload(string mid, string itemid);

    [DllImport("__Internal")]
    public static extern void playLocalVideo(string url, int videoType);

    [DllImport("__Internal")]
    public static extern bool playLocalVideoWithUrl(string url);

    [DllImport("__Internal")]
    public static extern bool getBLEConnectState();

    [DllImport("__Internal")]
    public static extern String getPhoneType();

    [DllImport("__Internal")]
    public static extern int hmdType();

    [DllImport("__Internal")]
    public static extern int getHandedNessType(); //返回1:右，返回0:左  返回-1: 连接iphone失败（产品接口）

    [DllImport("__Internal")]
    public static extern bool downloadComplete(string mid, string itemid);

    [DllImport("__Internal")]
    public static extern void AllowPlay();

    [DllImport("__Internal")]
    public static extern void ResetVideoPlayer();

    [DllImport("__Internal")]
    public static extern bool RetryPlay();

    [DllImport("__Internal")]
    public static extern bool unallowPlay(); //播放Buff是否结束

    [DllImport("__Internal")]
    public static extern bool EndReached(); //视频结束
    [DllImport("__Internal")]
    public static extern string getSupportAndCurrentPlayResolutions(); //获取支持的播放视频的分辨率
    [DllImport("__Internal")]
    public static extern void setPlayVideoResolution(int resolutionIndex);//设置视频的分辨率
    [DllImport("__Internal")]
    public static extern string getEpisodesTitles(); //获取剧集
    [DllImport("__Internal")]
    public static extern void playOnlineEpisode(int pos); //选择剧集
    [DllImport("__Internal")]
    public static extern int MediaType(); //媒体类型, 电影还是3D图片
    [DllImport("__Internal")]
    public static extern void playLocalVideoNoChangeScreenType(string playUrl, int videoType);
    [DllImport("__Internal")]
    public static extern int getCodeType(); //获取码率
    [DllImport("__Internal")]
    public static extern void setCodeType(int codetype); //设置码率
    [DllImport("__Internal")]
    public static extern void changePlayerWithMovieType(String url, int videoType);
    [DllImport("__Internal")]
    public static extern String getHistoryModel();   //获取观看历史

    [DllImport("__Internal")]
    public static extern String getSmartFormat();  //获取智能格式

    [DllImport("__Internal")]
    public static extern String getVideoSource();  //获取视频来源

    [DllImport("__Internal")]
    public static extern void OnClickEventValueMap(string eventId, string value, string json);  //视频界面事件统计

    #endregion
#else
    public static void settingStartSceneGameObject(String name) { }
    public static void insertDownload(string mid, string itemid, string title, string playurl,
      string downloadUrl, string imagelink, long playtime, long duration, int provider, int movietype,
      int mediatype, int logo, int resolution, int total, int episode, string reserver0, string reserver1, string reserver2, string reserver3, string reserver4, string reserver5) { }
    public static Boolean existDownload(string mid, string itemid) { return false; }
    public static bool existDownloadFile(string title) { return false; }
    public static Boolean diskAvailable() { return false; }
    public static void setVelbebexMsgReciverObject(string name) { }
    public static void setInputManagerObject(string name) { }
    public static void pauseDownload(string mid, string itemid) { }
    public static void resumeDownload(string mid, string itemid) { }
    public static void deleteLocalVideo(string videoPath) { }
    public static void deleteDownload(string mid, string itemid) { }
    public static void deleteAllDownload() { }
    public static void deleteAllLocalVideos() { }
    public static long downloadTotalSize(string mid, string itemid) { return 0; }
    public static long downloadCurrentSize(string mid, string itemid) { return 0; }
    public static int downloadState(string mid, string itemid) { return 7; }
    public static int getServerType() { return 0; }
    public static float getVolume() { return 0; }
    public static void adjustVolume(Boolean up) { }
    public static void adjustBrightness(Boolean up) { }
    public static void setVolume(float value) { }
    public static float getBrightness() { return 0; }
    public static void setBrightness(float value) { }
    public static long downloadSpeed(string mid, string itemid) { return 0; }
    public static int getNetworkType() { return 0; }
    public static string queryAllDownload() { return null; }
    public static string readSetting(string key) { return null; }
    public static void writeSetting(string key, string value) { }
    public static float getBatteryLevel() { return 0f; }
    public static int getBatteryState() { return 0; }
    public static string getLanguage() { return "en"; }
    public static Boolean isWlanAllow() { return false; }
    public static void scanItunesVideo(int order) { }
    public static void scanAlbumVideo() { }

    public static String getFlyScreenConnectUrlStr() { return ""; }
    public static void startFlyScreenSocket() { }
    public static void destroyFlyScreenSocket() { }

    public static bool playSeagullVideoWithUrl(string title, string url) { return false; }
    public static void playSeagullVideo(string title, string url, int videotype) { }

    public static void _SavePhoto(string readAddr) { }

    public static long getNetSpeedBytes() { return 0; }
    public static Boolean DeviceVIP() { return false; }
    public static string getUserInfo() { return null; }
    public static Boolean initSDK() { return false; }
    public static void startDictate() { }
    public static void cancelDictate() { }
    public static void destoryDictate() { }
    public static void queryAllHistory() { }
    public static void deleteAllHistory() { }
    public static void deleteHistory(string mid) { }
    public static void StartActivityForUnity(string mid, string itemId, string title, string playurl, string imagelink, int playTime, int duration,
       int provider, int movieType, int mediaType, int logo, int total, int episode, string play265M3u8, string play264M3u8, string play265Mp4, string play264Mp4, string reserver0, string reserver1, string reserver2, string reserver3, string reserver4, string reserver5) { }
    public static void SetUnityReady() { }
    public static void play() { }
    public static int pause() { return 0; }
    public static void release() { }
    public static void forward() { }
    public static void backward() { }
    public static void NextEpisode() { }
    public static void PreEpisode() { }
    public static void ToGetMediaLookIds(string mid) { }
    public static void SetSeekPosition(int time) { }
    public static bool isNextEpisode() { return true; }
    public static bool isPreEpisode() { return true; }
    public static String Title() { return ""; }
    public static int VideoType() { return 0; }
    public static bool isStyleCanChange() { return true; }
    public static IntPtr UpdateVideoTexture() { return IntPtr.Zero; }
    public static bool isShowVideoType() { return false; }
    public static bool is12HourFormat() { return false; }
    public static void playDownload(string mid, string itemid) { }
    public static void playLocalVideo(string url, int videoType) { }
    public static bool playLocalVideoWithUrl(string url) { return false; }
    public static bool getBLEConnectState() { return false; }
    public static String getPhoneType() { return ""; }
    public static int hmdType() { return 0; }
    public static int getHandedNessType() { return 0; }
    public static bool downloadComplete(string mid, string itemid) { return false; }
    public static void AllowPlay() { }
    public static void ResetVideoPlayer() { }
    public static bool RetryPlay() { return false; }

    public static bool unallowPlay() { return false; }
    public static bool EndReached() { return false; }
    public static string getSupportAndCurrentPlayResolutions() { return ""; }
    public static void setPlayVideoResolution(int resolutionIndex) { }
    public static string getEpisodesTitles() { return null; }
    public static void playOnlineEpisode(int pos) { }
    public static int MediaType() { return 0; }
    public static void playLocalVideoNoChangeScreenType(string playUrl, int videoType) { }

    public static int getCodeType() { return -1; }
    public static void setCodeType(int codetype) { }
    public static void changePlayerWithMovieType(string url, int videoType) { }
    public static String getHistoryModel() { return null; }

    public static String getSmartFormat() { return null; }

    public static String getVideoSource() { return null; }
    public static void OnClickEventValueMap(string eventId, string value, string json) { }
   #endif

    #endregion
}


public class IOSplatformAPI :BaseAPI
{

    public IOSplatformAPI() { }

    public override void SettingStartSceneGameObject(String name)
    {
        IOSAPI.settingStartSceneGameObject(name);
    }

    public override void InsertDownload(string mid, string itemid, string title, string playurl, string downloadUrl, string imagelink, long playtime, long duration, int provider, int movietype, int mediatype, int logo, int resolution, int total, int episode, string reserver0, string reserver1, string reserver2, string reserver3, string reserver4, string reserver5)
    {
        IOSAPI.insertDownload(mid, itemid, title, playurl, downloadUrl, imagelink, playtime, duration, provider, movietype, mediatype, logo, resolution, total, episode, reserver0, reserver1, reserver2, reserver3, reserver4, reserver5);
    }

    public override bool ExistDownload(string mid, string itemid) { return IOSAPI.existDownload(mid, itemid); }

    public override handtype getHandType()
    {
        return (handtype)IOSAPI.getHandedNessType();
    }

    public override bool ExistDownloadFile(string title) { return IOSAPI.existDownloadFile(title); }

    public override bool DiskAvailable() { return IOSAPI.diskAvailable(); }

    public override bool DeviceVIP()
    {
        return IOSAPI.DeviceVIP();
    }

    public override bool isFrameUpdate() { return true; }

    public override void SetPicoMsgReciverObject(string name) { IOSAPI.setVelbebexMsgReciverObject(name); }

    public override void SetInputManagerObject(String name) { IOSAPI.setInputManagerObject(name); }

    public override void PauseDownload(string mid, string itemid) { IOSAPI.pauseDownload(mid, itemid); }

    public override void ResumeDownload(string mid, string itemid) { IOSAPI.resumeDownload(mid, itemid); }

    public override void DeleteLocalVideo(string videoPath) { IOSAPI.deleteLocalVideo(videoPath); }

    public override void DeleteDownload(string mid, string itemid) { IOSAPI.deleteDownload(mid, itemid); }
    public override void DeleteAllDownload() { IOSAPI.deleteAllDownload(); }
    public override void DeleteAllLocalVideos() { IOSAPI.deleteAllLocalVideos(); }
    public override void UpdateLocalVideoList() { }
    public override void UpdateFavouriteList() { }
    public override void UpdateHistoryList() { }
    public override long DownloadTotalSize(string mid, String itemid) { return IOSAPI.downloadTotalSize(mid, itemid); }
    public override long DownloadCurrentSize(string mid, string itemid) { return IOSAPI.downloadCurrentSize(mid, itemid); }
    public override int DownloadState(string mid, string itemid) { return IOSAPI.downloadState(mid, itemid); }
    public override int GetServerType() { return IOSAPI.getServerType(); }
    public override float GetVolume() { return IOSAPI.getVolume(); }
    public override void AdjustVolume(bool up) { IOSAPI.adjustVolume(up); }
    public override void AdjustBrightness(bool up) { IOSAPI.adjustBrightness(up); }
    public override void SetVolume(float value) { IOSAPI.setVolume(value); }
    public override float GetBrightness() { return IOSAPI.getBrightness(); }
    public override void SetBrightness(float value) { IOSAPI.setBrightness(value); }
    public override long DownloadSpeed(string mid, string itemid) { return IOSAPI.downloadSpeed(mid, itemid); }
    public override int GetNetworkType() { return IOSAPI.getNetworkType(); }
    public override string QueryAllDownload() { return IOSAPI.queryAllDownload(); }
    public override string ReadSetting(string key) { return IOSAPI.readSetting(key); }
    public override void WriteSetting(string key, string value) { IOSAPI.writeSetting(key, value); }
    public override float GetBatteryLevel() { return IOSAPI.getBatteryLevel(); }

    public override int GetBatteryState() { return IOSAPI.getBatteryState(); }
    public override string GetLanguage() { return IOSAPI.getLanguage(); }

    public override bool IsWlanAllow() { return IOSAPI.isWlanAllow(); }
    public override void ScanItunesVideo(int order) { IOSAPI.scanItunesVideo(order); }

    public override void ScanAlbumVideo() { IOSAPI.scanAlbumVideo(); }

    #region 飞屏
    public override string getFlyScreenConnectUrlStr()
    {
        return IOSAPI.getFlyScreenConnectUrlStr();
    }
    public override void startFlyScreenSocket()
    {
        IOSAPI.startFlyScreenSocket();
    }
    public override void destroyFlyScreenSocket()
    {
        IOSAPI.destroyFlyScreenSocket();
    }
    #endregion

    public override bool playSeagullVideo(string title, string url)
    {
        return IOSAPI.playSeagullVideoWithUrl(title, url);
    }

    public override void playSeagullVideo(string title, string url, int videoType)
    {
        IOSAPI.playSeagullVideo(title, url, videoType);
    }

    public override long GetNetSpeedBytes() { return IOSAPI.getNetSpeedBytes(); }
    public override string GetUserInfo() { return IOSAPI.getUserInfo(); }
    public override bool InitSDK() { return IOSAPI.initSDK(); }
    public override void StartDictate() { IOSAPI.startDictate(); }
    public override void CancelDictate() { IOSAPI.cancelDictate(); }
    public override void DestoryDictate() { IOSAPI.destoryDictate(); }
    public override void QueryAllHistory() { IOSAPI.queryAllHistory(); }
    public override void DeleteAllHistory() { IOSAPI.deleteAllHistory(); }
    public override void DeleteHistory(string mid) { IOSAPI.deleteHistory(mid); }

    public override void CreateVRPlayer(string mid, string itemId, string title, string playurl, string imagelink, int playTime, int duration,
        int provider, int movieType, int mediaType, int logo, int total, int episode,
        string play265M3u8, string play264M3u8, string play265Mp4, string play264Mp4, string reserver0, string reserver1,
        string reserver2, string reserver3, string reserver4, string reserver5)
    {
        IOSAPI.StartActivityForUnity(mid, itemId, title, playurl, imagelink, playTime, duration, provider, movieType,
            mediaType, logo, total, episode, play265M3u8, play264M3u8, play265Mp4, play264Mp4, reserver0, reserver1, reserver2, reserver3, reserver4, reserver5);
    }

    public override void SetUnityReady() { IOSAPI.SetUnityReady(); }
    public override void SetUnityActivity() { }

    public override void Play() { IOSAPI.play(); }

    public override void Pause() { IOSAPI.pause(); }

    public override void Release() { IOSAPI.release(); }

    public override void Forward() { IOSAPI.forward(); }

    public override void Backward() { IOSAPI.backward(); }

    public override void NextEpisode() { IOSAPI.NextEpisode(); }

    public override void PreEpisode() { IOSAPI.PreEpisode(); }

    public override void GetMediaLookIds(string mid) { IOSAPI.ToGetMediaLookIds(mid); }

    public override void SetTime(int time) { IOSAPI.SetSeekPosition(time); }

    public override bool IsNextEpisode() { return IOSAPI.isNextEpisode(); }

    public override bool IsPreEpisode() { return IOSAPI.isPreEpisode(); }

    public override string Title() { return IOSAPI.Title(); }

    public override int VideoType() { return IOSAPI.VideoType(); }

    public override IntPtr UpdateVideoTexture()
    {
        return IOSAPI.UpdateVideoTexture();
    }

    public override bool IsShowVideoType() { return IOSAPI.isStyleCanChange(); }

    public override bool Is12HourFormat() { return IOSAPI.is12HourFormat(); }

    public override void PlayDownload(string mid, string itemid) { IOSAPI.playDownload(mid, itemid); }

    public override void PlayLocalVideo(string url, int videoType) { IOSAPI.playLocalVideo(url, videoType); }

    public override bool PlayLocalVideo(string url) { return IOSAPI.playLocalVideoWithUrl(url); }

    public override hmdType GethmdType()
    {
        hmdType hmdTypeValue = (hmdType)IOSAPI.hmdType();
        return hmdTypeValue;
    }

    public override bool DownloadComplete(string mid, string itemId) { return IOSAPI.downloadComplete(mid, itemId); }

    public override String GetPhoneType() { return IOSAPI.getPhoneType(); }

    public override bool EndReached() { return IOSAPI.EndReached(); }

    public override bool GetBLEConnectState() { return IOSAPI.getBLEConnectState(); }

    public override bool CheckIfAppInstalled(string packageName) { return false; }

    public override void InsertDownload(string mid, string itemid, string title, string playurl, string downloadUrl, string imagelink, int playtime, int duration, int provider, int movietype, int mediatype, int logo, int total, int episode, string play265M3u8, string play264M3u8, string play265Mp4, string play264Mp4, string reserver0, string reserver1, string reserver2, string reserver3, string reserver4, string reserver5) { }
    public override void InitJniManager() { }
    public override int InitNative() { return 0; }
    public override int GetGameState(string gameId) { return 0; }
    public override void QuitActivity() { }
    public override string[] GetNowPlayUriAttr() { return null; }
    public override void SetUnityDestory() { IOSAPI.release(); }
    public override string QueryAllGamesInDB() { return string.Empty; }
    public override void ScanLocalVideo(int order) { }
    public override void SetWindowSize() { }
    public override void SetUnityTexture(int texture) { }
    public override void SetMainInputManagerObject(string value) { }
    public override void OpenApplication(string packageName) { }
    public override void EndCall() { }
    public override void SetSeekPosition(int time) { IOSAPI.SetSeekPosition(time); }
    public override void OnClickEvent(string eventId, string value, string json) { }
    public override void OnClickEvent(string eventId, string value) { }


    public override void allowPlay() { IOSAPI.AllowPlay(); }

    public override bool unallowPlay() { return IOSAPI.unallowPlay(); }

    public override void resetVideoPlayer() { IOSAPI.ResetVideoPlayer(); }

    public override bool reTryVideoPlayer() { return IOSAPI.RetryPlay(); }
    public override string getSupportAndCurrentPlayResolutions() { return IOSAPI.getSupportAndCurrentPlayResolutions(); }
    public override void setPlayVideoResolution(int resolutionIndex) { IOSAPI.setPlayVideoResolution(resolutionIndex); }
    public override int getCodeType() { return IOSAPI.getCodeType(); }
    public override void setCodeType(int codetype) { IOSAPI.setCodeType(codetype); }
    public override string getEpisodesTitles() { return IOSAPI.getEpisodesTitles(); }
    public override void playOnlineEpisode(int pos) { IOSAPI.playOnlineEpisode(pos); }
    public override int MediaType() { return IOSAPI.MediaType(); }
    public override bool isLocalVideo() { return false; }
    public override void playLocalVideoNoChangeScreenType(string playUrl, int videoType) { IOSAPI.playLocalVideoNoChangeScreenType(playUrl, videoType); }
    public override void changePlayerWithMovieType(string playUrl, int videoType) { IOSAPI.changePlayerWithMovieType(playUrl, videoType); }
    public override String getHistoryModel() { return IOSAPI.getHistoryModel(); }
    public override String getSmartFormat() { return IOSAPI.getSmartFormat(); }

    public override String getVideoSource() { return IOSAPI.getVideoSource(); }
}
