/*
 * Implements every BaseAPI member without any native or device call: each getter returns a fixed
 * constant and each action returns at once. The fixed answers describe one steady state. Disk and
 * WLAN are available, playback has reached its end, the hand is left, the headset type is unknown,
 * there are no downloads and settings are empty. Nothing is stored, so a write never shows up in a
 * later read, and call order has no effect. A few members return null where the Android
 * implementation returns native data, and callers must handle that.
 */
using UnityEngine;

public class EditorPlatformAPI : BaseAPI {

    /// <summary>
    /// Unlike AndroidPlatformAPI, the constructor runs no initialization, so nothing needs to
    /// happen before any member is called.
    /// </summary>
    public EditorPlatformAPI () {
    }

    public override void SettingStartSceneGameObject(string name)
    {
        
    }
    public override string GetPhoneType() {
        return string.Empty;
    }
    /// <summary>
    /// Always true, so a caller polling this value sees the end reached on its first call.
    /// </summary>
    public override bool EndReached ()
    {
        return true;
    }
    /// <summary>
    /// Both InsertDownload overloads here have empty bodies, so ExistDownload still returns false
    /// right after an insert.
    /// </summary>
    public override void InsertDownload (string mid, string itemid, string title, string playurl, string downloadUrl, string imagelink, long playtime, long duration, int provider, int movietype, int mediatype, int logo, int resolution, int total,int episode,string reserver0,string reserver1,string reserver2,string reserver3,string reserver4,string reserver5)
    {
        
    }

    public override bool ExistDownload (string mid, string itemid)
    {
        return false;
    }
    
    public override bool ExistDownloadFile (string title)
    {
        return false;
    }

    /// <summary>
    /// Returns lefthand, which is 1 in handtype, rather than the enum default righthand.
    /// </summary>
    public override handtype getHandType ()
    {
        return handtype.lefthand;
    }

    public override bool DiskAvailable ()
    {
        return true;
    }

    public override void SetPicoMsgReciverObject (string name)
    {

    }

    public override void SetInputManagerObject(string name) {

    }

    public override void PauseDownload (string mid, string itemid) {

    }

    /// <summary>
    /// Always true, so a caller that waits for a frame update never waits here.
    /// </summary>
    public override bool isFrameUpdate()
    {
        return true;
    }

    public override void ResumeDownload (string mid, string itemid) {
    }
    
    public override bool DeviceVIP() {
        return false;
    }

    public override void DeleteLocalVideo (string videoPath) {
    }
    
    public override void DeleteDownload (string mid, string itemid) {
    }
    
    public override void DeleteAllDownload () {
    }

    public override void DeleteAllLocalVideos() {
    }

    public override void UpdateLocalVideoList() {
    }

    public override void UpdateFavouriteList() {
    }

    public override void UpdateHistoryList() {
    }

    /// <summary>
    /// Both sizes are 0. A progress ratio of DownloadCurrentSize over DownloadTotalSize is
    /// therefore 0 over 0, which throws DivideByZeroException for long division and gives NaN for
    /// double division.
    /// </summary>
    public override long DownloadTotalSize(string mid, string itemid)
    {
        return 0;
    }
    
    public override long DownloadCurrentSize (string mid, string itemid)
    {
        return 0;
    }

    public override void startFlyScreenSocket ()
    {
        
    }

    public override void destroyFlyScreenSocket ()
    {
    }

    public override bool playSeagullVideo (string title, string playUrl)
    {
        return false;
    }


    public override void playSeagullVideo(string title, string playUrl, int videoType)
    {
    }


    /// <summary>
    /// Fixed at 0 for every item.
    /// </summary>
    public override int DownloadState (string mid, string itemid) {
        return 0;
    }

    /// <summary>
    /// Fixed at 1 for every call.
    /// </summary>
    public override int GetServerType() {
        return 1;
    }

    /// <summary>
    /// Volume and brightness both read 0, and the setters and adjusters below discard their input,
    /// so reads stay 0 after any set.
    /// </summary>
    public override float GetVolume ()
    {
        return 0;
    }

    public override void AdjustVolume (bool up)
    {
    }

    public override void AdjustBrightness (bool up)
    {
    }

    public override void SetVolume (float value)
    {
    }

    public override float GetBrightness ()
    {
        return 0;
    }

    public override void SetBrightness (float value)
    {
    }

    public override long DownloadSpeed (string mid, string itemid) {
        return 0;
    }

    /// <summary>
    /// Fixed at 2 for every call.
    /// </summary>
    public override int GetNetworkType () {
        return 2;
    }
    
    public override string QueryAllDownload() {
        return string.Empty;
    }

    /// <summary>
    /// Returns an empty string for every key, including one just passed to WriteSetting, because
    /// WriteSetting below stores nothing.
    /// </summary>
    public override string ReadSetting (string key)
    {
        return string.Empty;
    }

    public override void WriteSetting (string key, string value)
    {
    }

    /// <summary>
    /// Battery level and state are both 0 on every call.
    /// </summary>
    public override float GetBatteryLevel ()
    {
        return 0;
    }

    public override int GetBatteryState () {
        return 0;
    }

    /// <summary>
    /// Always the literal "cn", whatever the machine's settings.
    /// </summary>
    public override string GetLanguage ()
    {
        return "cn";
    }

    public override bool IsWlanAllow ()
    {
        return true;
    }

    public override void ScanItunesVideo (int order)
    {
    }

    public override void ScanAlbumVideo ()
    {
    }

    public override string getFlyScreenConnectUrlStr()
    {
        return string.Empty;
    }

    public override long GetNetSpeedBytes()
    {
        return 0;
    }

    public override string GetUserInfo ()
    {
        return string.Empty;
    }

    /// <summary>
    /// Returns false, so a caller checking the result treats SDK initialization as failed.
    /// </summary>
    public override bool InitSDK ()
    {
        return false;
    }

    public override void StartDictate ()
    {
    }

    public override void CancelDictate ()
    {
    }

    public override void DestoryDictate ()
    {
    }

    public override void QueryAllHistory ()
    {
        
    }

    public override void DeleteAllHistory ()
    {
        
    }

    public override void DeleteHistory (string mid)
    {
        
    }

    public override void CreateVRPlayer(string mid, string itemId, string title, string playurl, string imagelink, int playTime, int duration, int provider, int movieType, int mediaType, int logo, int total, int episode, string play265M3u8, string play264M3u8, string play265Mp4, string play264Mp4 ,string reserver0,string reserver1,string reserver2,string reserver3,string reserver4,string reserver5)
    {
        
    }

    public override void SetUnityReady ()
    {
    }

    public override void SetUnityActivity ()
    {
    }

    public override void Play ()
    {
    }

    public override void Pause ()
    {
    }

    public override void Release ()
    {
    }
    public override void Forward() {
    }

    public override void Backward() {
    }

    public override void NextEpisode() {
    }

    public override void PreEpisode() {
    }
    
    public override void GetMediaLookIds (string mid)
    {
    }

    public override void SetTime (int time)
    {
    }

    /// <summary>
    /// Both episode checks return false, so navigation to either neighbour is reported as
    /// unavailable.
    /// </summary>
    public override bool IsNextEpisode()
    {
        return false;
    }

    public override bool IsPreEpisode()
    {
        return false;
    }

    public override string Title() {
        return string.Empty;
    }

    public override int VideoType() {
        return 0;
    }

    /// <summary>
    /// Returns IntPtr.Zero, matching the Android implementation, which also returns zero after its
    /// native call.
    /// </summary>
    public override System.IntPtr UpdateVideoTexture () 
    {
        return System.IntPtr.Zero;
    }

    public override bool Is12HourFormat ()
    {
        return false;
    }

    public override bool IsShowVideoType()
    {
        return true;
    }



    public override void PlayDownload (string mid, string itemid) {
    }

    public override void PlayLocalVideo (string url, int videoType) {
    }

    public override bool PlayLocalVideo (string url)
    {
        return false;
    }

    /// <summary>
    /// Returns unknown, the 0 member of hmdType.
    /// </summary>
    public override hmdType GethmdType()
    {
        return hmdType.unknown;
    }

    public override bool GetBLEConnectState()
    {
        return false;
    }

    public override bool CheckIfAppInstalled(string packageName)
    {
        return false;
    }

    public override void InsertDownload(string mid, string itemid, string title, string playurl, string downloadUrl, string imagelink, int playtime, int duration, int provider, int movietype, int mediatype, int logo, int total, int episode, string play265M3u8, string play264M3u8, string play265Mp4, string play264Mp4 ,string reserver0,string reserver1,string reserver2,string reserver3,string reserver4,string reserver5)
    {
        
    }

    public override void InitJniManager()
    {
    }

    /// <summary>
    /// Returns 0 without any native setup.
    /// </summary>
    public override int InitNative()
    {
        return 0;
    }

    public override int GetGameState(string gameId)
    {
        return 0;
    }

    public override void QuitActivity()
    {

    }

    /// <summary>
    /// Returns null rather than an empty array, so reading Length or indexing the result throws
    /// NullReferenceException.
    /// </summary>
    public override string[] GetNowPlayUriAttr()
    {
        return null;
    }

    public override void SetUnityDestory()
    {

    }

    public override string QueryAllGamesInDB()
    {
        return string.Empty;
    }

    public override void allowPlay()
    {
    }

    public override bool unallowPlay()
    {
        return false;
    }

    public override void resetVideoPlayer()
    {
    }

    public override void ScanLocalVideo(int order)
    {
    }

    public override void SetWindowSize()
    {
    }

    public override void SetUnityTexture(int texture)
    {
    }

    public override void SetMainInputManagerObject(string value)
    {
    }

    public override void OpenApplication(string packageName)
    {
    }

    public override void EndCall()
    {
    }


    public override void SetSeekPosition(int time)
    {
    }

    public override void OnClickEvent(string eventId, string value, string json)
    {
    }

    public override void OnClickEvent(string eventId, string value)
    {
    }

    public override bool DownloadComplete(string mid, string itemId)
    {
        return false;
    }
    public override bool reTryVideoPlayer()
    {
        return false;
    }

    /// <summary>
    /// Returns the same fixed comma-separated string of six fields on every call. Nothing here
    /// parses it.
    /// </summary>
    public override string getSupportAndCurrentPlayResolutions()
    {
        return "1,0,1,1,1,1";
    }

    public override void setPlayVideoResolution(int resolutionIndex)
    {
    }
    /// <summary>
    /// Always 1. setCodeType below discards its argument, so a later read still gives 1.
    /// </summary>
    public override int getCodeType()
    {
        return 1;
    }

    public override void setCodeType(int codetype)
    {
    }

    /// <summary>
    /// Returns null rather than an empty string, so a caller splitting the titles must check for
    /// null first.
    /// </summary>
    public override string getEpisodesTitles()
    {
        return null;
    }

    public override void playOnlineEpisode(int pos)
    {
    }

    public override int MediaType()
    {
        return 0;
    }

    /// <summary>
    /// Always true, while MediaType and VideoType both report 0.
    /// </summary>
    public override bool isLocalVideo()
    {
        return true;
    }

    public override void playLocalVideoNoChangeScreenType(string playUrl, int videoType)
    {
    }

    public override void changePlayerWithMovieType(string playUrl, int videoType)
    {
    }

    /// <summary>
    /// getHistoryModel, getSmartFormat and getVideoSource all return an empty string, never null.
    /// </summary>
    public override string getHistoryModel()
    {
        return string.Empty;
    }

    public override string getSmartFormat()
    {
        return string.Empty;
    }

    public override string getVideoSource()
    {
        return string.Empty;
    }
}
