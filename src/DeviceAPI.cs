/*
 * Gives the rest of the app one static entry point to the native side. Every public method
 * forwards to a single BaseAPI object, which is chosen from Application.platform on first use and
 * then reused: AndroidPlatformAPI on Android, IOSplatformAPI on iPhone, and EditorPlatformAPI on
 * any other platform. The server-address getters work differently: on Android they call the Java
 * activity through AndroidAPI.picoUnityAcvity by method name, and on every other platform they
 * return an empty string. No call order is needed, because whichever member is used first makes
 * the choice.
 */
using UnityEngine;

public partial class SDKNative
{
    /// <summary>
    /// The native bridge: each call goes to the BaseAPI of the platform the app runs on.
    /// </summary>
    public static class DeviceAPI
    {
        /// <summary>
        /// Holds the chosen implementation. It is null until the API getter is first read, and
        /// nothing in this class sets it back to null.
        /// </summary>
        private static BaseAPI api;

        private static BaseAPI API
        {
            get
            {
                // The implementation is created lazily, so the platform is read on the first call
                // and not when the class loads.
                if (api == null)
                {
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        api = new AndroidPlatformAPI();
                    }
                    else if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        api = new IOSplatformAPI();
                    }
                    else
                    {
                        // Any platform other than Android and iPhone gets the editor
                        // implementation, including the editor itself and desktop players.
                        api = new EditorPlatformAPI();
                    }
                }
                return api;
            }
        }

        /// <summary>
        /// The server addresses are settings of the Android side; elsewhere they are empty.
        /// </summary>
        private static string ServerSetting(string name)
        {
            // Reading API here also makes the platform choice if it has not been made yet. On
            // iPhone or in the editor the result is string.Empty, and the activity is never
            // touched.
            if (!(API is AndroidPlatformAPI))
            {
                return string.Empty;
            }
            // name is the Java method name, which is called with no arguments and is expected to
            // return a string. For example, GetCpId calls "getCpId" on the activity.
            return AndroidAPI.picoUnityAcvity.Call<string>(name);
        }

        /// <summary>
        /// These nine getters differ only in the Java method name they pass to ServerSetting.
        /// </summary>
        public static string GetServerMapURL() { return ServerSetting("getServerMapURL"); }
        public static string GetApiMapURL() { return ServerSetting("getApiMapURL"); }
        public static string GetApiMapHttpsURL() { return ServerSetting("getApiMapHttpsURL"); }
        public static string GetCctpServerURL() { return ServerSetting("getCctpServerURL"); }
        public static string GetImageMapURL() { return ServerSetting("getImageMapURL"); }
        public static string GetCpId() { return ServerSetting("getCpId"); }
        public static string GetMediaApiServerURL() { return ServerSetting("getMediaApiServerURL"); }
        public static string GetPayInfoServerURL() { return ServerSetting("getPayInfoServerURL"); }
        public static string GetPayApiServerURL() { return ServerSetting("getPayApiServerURL"); }

        /// <summary>
        /// From here on, each method passes its arguments to the same-named BaseAPI member and
        /// returns that member's result unchanged.
        /// </summary>
        public static string GetPhoneType() { return API.GetPhoneType(); }
        /// <summary>
        /// Forwards to SetPicoMsgReciverObject. The member names differ, but the name argument is
        /// passed through as it is.
        /// </summary>
        public static void SetVelbebexMsgReciverObject(string name) { API.SetPicoMsgReciverObject(name); }
        /// <summary>
        /// Passes all 24 arguments in the same order: six strings, eight ints, four play URLs and
        /// six reserver strings.
        /// </summary>
        public static void InsertDownload(string mid, string itemid, string title, string playurl, string downloadUrl, string imagelink, int playtime, int duration, int provider, int movietype, int mediatype, int logo, int total, int episode, string play265M3u8, string play264M3u8, string play265Mp4, string play264Mp4, string reserver0, string reserver1, string reserver2, string reserver3, string reserver4, string reserver5) { API.InsertDownload(mid, itemid, title, playurl, downloadUrl, imagelink, playtime, duration, provider, movietype, mediatype, logo, total, episode, play265M3u8, play264M3u8, play265Mp4, play264Mp4, reserver0, reserver1, reserver2, reserver3, reserver4, reserver5); }
        /// <summary>
        /// The download calls below identify a download by the pair of mid and itemid.
        /// </summary>
        public static bool ExistDownload(string mid, string itemid) { return API.ExistDownload(mid, itemid); }
        public static void SetInputManagerObject(string name) { API.SetInputManagerObject(name); }
        public static void PauseDownload(string mid, string itemid) { API.PauseDownload(mid, itemid); }
        public static void ResumeDownload(string mid, string itemid) { API.ResumeDownload(mid, itemid); }
        public static void DeleteLocalVideo(string videoPath) { API.DeleteLocalVideo(videoPath); }
        public static void DeleteAllLocalVideos() { API.DeleteAllLocalVideos(); }
        public static void UpdateLocalVideoList() { API.UpdateLocalVideoList(); }
        public static void UpdateFavouriteList() { API.UpdateFavouriteList(); }
        public static void UpdateHistoryList() { API.UpdateHistoryList(); }
        public static void DeleteDownload(string mid, string itemid) { API.DeleteDownload(mid, itemid); }
        public static void DeleteAllDownload() { API.DeleteAllDownload(); }
        /// <summary>
        /// Reports whether the platform has a new video frame; UpdateVideoTexture below returns the
        /// texture handle as an IntPtr.
        /// </summary>
        public static bool isFrameUpdate() { return API.isFrameUpdate(); }
        public static long DownloadTotalSize(string mid, string itemid) { return API.DownloadTotalSize(mid, itemid); }
        public static long DownloadCurrentSize(string mid, string itemid) { return API.DownloadCurrentSize(mid, itemid); }
        public static int DownloadState(string mid, string itemid) { return API.DownloadState(mid, itemid); }
        public static float GetVolume() { return API.GetVolume(); }
        /// <summary>
        /// up selects the direction of the step; the step size is left to the platform
        /// implementation.
        /// </summary>
        public static void AdjustVolume(bool up) { API.AdjustVolume(up); }
        public static void AdjustBrightness(bool up) { API.AdjustBrightness(up); }
        public static void SetVolume(float value) { API.SetVolume(value); }
        public static float GetBrightness() { return API.GetBrightness(); }
        public static void SetBrightness(float value) { API.SetBrightness(value); }
        public static long DownloadSpeed(string mid, string itemid) { return API.DownloadSpeed(mid, itemid); }
        public static bool DeviceVIP() { return API.DeviceVIP(); }
        public static int GetNetworkType() { return API.GetNetworkType(); }
        public static string QueryAllDownload() { return API.QueryAllDownload(); }
        public static string ReadSetting(string key) { return API.ReadSetting(key); }
        public static void WriteSetting(string key, string value) { API.WriteSetting(key, value); }
        public static float GetBatteryLevel() { return API.GetBatteryLevel(); }
        public static int GetBatteryState() { return API.GetBatteryState(); }
        public static string GetLanguage() { return API.GetLanguage(); }
        public static bool IsWlanAllow() { return API.IsWlanAllow(); }
        public static void startFlyScreenSocket() { API.startFlyScreenSocket(); }
        /// <summary>
        /// Two overloads with different results: the two-argument form returns a bool, while the
        /// three-argument form, which adds videoType, returns nothing.
        /// </summary>
        public static bool playSeagullVideo(string title, string playUrl) { return API.playSeagullVideo(title, playUrl); }
        public static void playSeagullVideo(string title, string playUrl, int videoType) { API.playSeagullVideo(title, playUrl, videoType); }
        public static string GetUserInfo() { return API.GetUserInfo(); }
        public static string getFlyScreenConnectUrlStr() { return API.getFlyScreenConnectUrlStr(); }
        public static bool InitSDK() { return API.InitSDK(); }
        public static void StartDictate() { API.StartDictate(); }
        public static void CancelDictate() { API.CancelDictate(); }
        public static void DestoryDictate() { API.DestoryDictate(); }
        public static void QueryAllHistory() { API.QueryAllHistory(); }
        public static void DeleteAllHistory() { API.DeleteAllHistory(); }
        public static void DeleteHistory(string mid) { API.DeleteHistory(mid); }
        /// <summary>
        /// Takes the same arguments as InsertDownload minus downloadUrl, 23 in all, and forwards
        /// them in order.
        /// </summary>
        public static void CreateVRPlayer(string mid, string itemId, string title, string playurl, string imagelink, int playTime, int duration, int provider, int movieType, int mediaType, int logo, int total, int episode, string play265M3u8, string play264M3u8, string play265Mp4, string play264Mp4, string reserver0, string reserver1, string reserver2, string reserver3, string reserver4, string reserver5) { API.CreateVRPlayer(mid, itemId, title, playurl, imagelink, playTime, duration, provider, movieType, mediaType, logo, total, episode, play265M3u8, play264M3u8, play265Mp4, play264Mp4, reserver0, reserver1, reserver2, reserver3, reserver4, reserver5); }
        public static void SetUnityReady() { API.SetUnityReady(); }
        public static void SetUnityActivity() { API.SetUnityActivity(); }
        public static void Play() { API.Play(); }
        public static void Pause() { API.Pause(); }
        public static void Release() { API.Release(); }
        public static void Forward() { API.Forward(); }
        public static void Backward() { API.Backward(); }
        public static void NextEpisode() { API.NextEpisode(); }
        public static void PreEpisode() { API.PreEpisode(); }
        public static void GetMediaLookIds(string mid) { API.GetMediaLookIds(mid); }
        public static bool IsNextEpisode() { return API.IsNextEpisode(); }
        public static bool IsPreEpisode() { return API.IsPreEpisode(); }
        public static string Title() { return API.Title(); }
        public static int VideoType() { return API.VideoType(); }
        public static void playLocalVideoNoChangeScreenType(string playUrl, int videoType) { API.playLocalVideoNoChangeScreenType(playUrl, videoType); }
        public static void changePlayerWithMovieType(string playUrl, int videoType) { API.changePlayerWithMovieType(playUrl, videoType); }
        public static bool Is12HourFormat() { return API.Is12HourFormat(); }
        public static System.IntPtr UpdateVideoTexture() { return API.UpdateVideoTexture(); }
        public static void PlayDownload(string mid, string itemid) { API.PlayDownload(mid, itemid); }
        /// <summary>
        /// Two overloads as well: the one with videoType returns nothing, while the URL-only form
        /// returns a bool.
        /// </summary>
        public static void PlayLocalVideo(string url, int videoType) { API.PlayLocalVideo(url, videoType); }
        public static bool PlayLocalVideo(string url) { return API.PlayLocalVideo(url); }
        public static BaseAPI.hmdType GethmdType() { return API.GethmdType(); }
        public static bool GetBLEConnectState() { return API.GetBLEConnectState(); }
        public static void ScanLocalVideo(int order) { API.ScanLocalVideo(order); }
        public static void QuitActivity() { API.QuitActivity(); }
        public static void OnClickEvent(string eventId, string value, string json) { API.OnClickEvent(eventId, value, json); }
        /// <summary>
        /// The two-argument OnClickEvent forwards to the BaseAPI overload without json rather than
        /// passing an empty json.
        /// </summary>
        public static void OnClickEvent(string eventId, string value) { API.OnClickEvent(eventId, value); }
        public static void InitJniManager() { API.InitJniManager(); }
        public static int InitNative() { return API.InitNative(); }
        /// <summary>
        /// The texture is passed as an int, not as a Unity Texture object.
        /// </summary>
        public static void SetUnityTexture(int texture) { API.SetUnityTexture(texture); }
        public static void SetWindowSize() { API.SetWindowSize(); }
        public static void SetSeekPosition(int time) { API.SetSeekPosition(time); }
        public static void SetUnityDestory() { API.SetUnityDestory(); }
        public static string getEpisodesTitles() { return API.getEpisodesTitles(); }
        public static void playOnlineEpisode(int pos) { API.playOnlineEpisode(pos); }
        public static int MediaType() { return API.MediaType(); }
        public static bool CheckIfAppInstalled(string packageName) { return API.CheckIfAppInstalled(packageName); }
        public static void OpenApplication(string packageName) { API.OpenApplication(packageName); }
        public static int GetGameState(string gameId) { return API.GetGameState(gameId); }
        public static string QueryAllGamesInDB() { return API.QueryAllGamesInDB(); }
        public static void allowPlay() { API.allowPlay(); }
        /// <summary>
        /// allowPlay returns nothing, while unallowPlay and reTryVideoPlayer return the platform's
        /// bool result.
        /// </summary>
        public static bool unallowPlay() { return API.unallowPlay(); }
        public static void resetVideoPlayer() { API.resetVideoPlayer(); }
        public static bool reTryVideoPlayer() { return API.reTryVideoPlayer(); }
        public static bool EndReached() { return API.EndReached(); }
        public static string getSupportAndCurrentPlayResolutions() { return API.getSupportAndCurrentPlayResolutions(); }
        /// <summary>
        /// resolutionIndex is passed through unchecked; the valid range is whatever the platform
        /// reports through getSupportAndCurrentPlayResolutions.
        /// </summary>
        public static void setPlayVideoResolution(int resolutionIndex) { API.setPlayVideoResolution(resolutionIndex); }
        public static int getCodeType() { return API.getCodeType(); }
        public static void setCodeType(int codetype) { API.setCodeType(codetype); }
        public static string getHistoryModel() { return API.getHistoryModel(); }
        public static string getSmartFormat() { return API.getSmartFormat(); }
        /// <summary>
        /// These getters return the platform's strings as they are; this class does no parsing of
        /// them.
        /// </summary>
        public static string getVideoSource() { return API.getVideoSource(); }
    }
}
