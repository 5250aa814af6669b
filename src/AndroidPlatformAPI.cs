/*
 * Implements every BaseAPI member for a device build by delegating to AndroidAPI. The constructor
 * runs AndroidAPI.Init, so creating an instance is the step that comes before any forwarded call.
 * Most overrides pass their arguments through unchanged and return the native result as is. A few
 * rename the native target, cast a native int to a BaseAPI enum, interpret a status code, or
 * answer locally without a native call. The class keeps no fields, so it adds no ordering rules of
 * its own between calls.
 */
using UnityEngine;

public class AndroidPlatformAPI : BaseAPI
{
    /// <summary>
    /// Each construction calls AndroidAPI.Init again, because this class holds no flag that would
    /// let it skip initialization on a second instance.
    /// </summary>
    public AndroidPlatformAPI ()
    {
        AndroidAPI.Init ();
    }

    /// <summary>
    /// Answers with an empty string locally instead of asking AndroidAPI.
    /// </summary>
    public override string GetPhoneType() {
        return string.Empty;
    }
    /// <summary>
    /// Casts the native int straight to handtype, so 0 gives righthand and 1 gives lefthand. A C#
    /// enum cast does not check range, so a value such as 5 becomes an unnamed handtype value
    /// rather than throwing.
    /// </summary>
    public override handtype getHandType ()
    {
        return (handtype)AndroidAPI.getHandType ();
    }
    
    public override bool EndReached ()
    {
        return AndroidAPI.EndReached ();
    }
    /// <summary>
    /// This is the overload with int times and four separate play URL strings (24 parameters). The
    /// other InsertDownload overload further down, with long times and a resolution, has an empty
    /// body on this platform. Only calls that bind to this signature reach AndroidAPI.
    /// </summary>
    public override void InsertDownload (string mid, string itemid, string title, string playurl, string downloadUrl, string imagelink, int playtime, int duration, int provider, int movietype, int mediatype, int logo, int total,int episode,string play265M3u8,string play264M3u8,string play265Mp4,string play264Mp4, string reserver0, string reserver1, string reserver2, string reserver3, string reserver4, string reserver5)
    {
        AndroidAPI.InsertDownload (mid, itemid, title, playurl, downloadUrl, imagelink, playtime, duration, provider, movietype, mediatype, logo, total,episode,play265M3u8,play264M3u8,play265Mp4,play264Mp4, reserver0, reserver1,  reserver2,  reserver3,  reserver4,  reserver5);
    }

    public override bool ExistDownload (string mid, string itemid)
    {
        return AndroidAPI.ExistDownload (mid, itemid);
    }
    
    public override bool ExistDownloadFile (string title)
    {
        return AndroidAPI.ExistDownloadFile (title);
    }

    public override bool DiskAvailable ()
    {
        return AndroidAPI.DiskAvailable ();
    }

    /// <summary>
    /// Forwards the name unchanged. SetPicoMsgReciverObject further down ends in this same native
    /// call.
    /// </summary>
    public override void SetInputManagerObject (string name)
    {
        AndroidAPI.SetInputManagerObject (name);
    }

    public override void PauseDownload (string mid, string itemid) {
        AndroidAPI.PauseDownload (mid, itemid);
    }
    
    public override void ResumeDownload (string mid, string itemid) {
        AndroidAPI.ResumeDownload (mid, itemid);
    }

    /// <summary>
    /// Answers false locally for every call, without consulting AndroidAPI.
    /// </summary>
    public override bool DeviceVIP() {
        return false;
    }

    public override void DeleteHistory (string mid)
    {
        AndroidAPI.DeleteHistory (mid);
    }

    public override void startFlyScreenSocket ()
    {
        AndroidAPI.startFlyScreenSocket ();
    }

    public override void destroyFlyScreenSocket ()
    {
        AndroidAPI.destroyFlyScreenSocket ();
    }

    public override void DeleteAllHistory ()
    {
        AndroidAPI.DeleteAllHistory ();        
    }

    public override void DeleteLocalVideo(string videoPath) {
        AndroidAPI.DeleteLocalVideo (videoPath);
    }

    public override void ScanLocalVideo (int order)
    {
        AndroidAPI.ScanLocalVideo (order);
    }
    
    public override void DeleteDownload (string mid, string itemid)
    {
        AndroidAPI.DeleteDownload (mid, itemid);
    }
    
    public override void DeleteAllDownload ()
    {
        AndroidAPI.DeleteAllDownload ();
    }
    
    public override void DeleteAllLocalVideos ()
    {
        AndroidAPI.DeleteAllLocalVideos ();
    }
    
    public override void UpdateLocalVideoList ()
    {
        AndroidAPI.UpdateLocalVideoList ();
    }

    public override void UpdateFavouriteList ()
    {
        AndroidAPI.UpdateFavouriteList ();
    }

    public override void UpdateHistoryList ()
    {
        AndroidAPI.UpdateHistoryList ();
    }

    /// <summary>
    /// DownloadTotalSize and DownloadCurrentSize return raw long values from AndroidAPI. This class
    /// computes no ratio from them, so a caller deriving progress must handle a total of 0 itself.
    /// </summary>
    public override long DownloadTotalSize (string mid, string itemid)
    {
        return AndroidAPI.DownloadTotalSize (mid, itemid);
    }
    
    public override long DownloadCurrentSize (string mid, string itemid)
    {
        return AndroidAPI.DownloadCurrentSize (mid, itemid);
    }
    
    /// <summary>
    /// The state comes back as a raw int. BaseAPI declares no enum for it, so callers compare
    /// numeric codes directly.
    /// </summary>
    public override int DownloadState (string mid, string itemid)
    {
        return AndroidAPI.DownloadState (mid, itemid);
    }
    
    public override int GetServerType() {
        return AndroidAPI.GetServerType ();
    }

    public override float GetVolume ()
    {
        return AndroidAPI.GetVolume ();
    }

    public override void AdjustVolume (bool up)
    {
        AndroidAPI.AdjustVolume (up);
    }

    public override void AdjustBrightness (bool up)
    {
        AndroidAPI.AdjustBrightness (up);
    }

    public override void SetVolume (float value)
    {
        AndroidAPI.SetVolume (value);
    }

    public override float GetBrightness ()
    {
        return AndroidAPI.GetBrightness ();
    }

    public override void SetBrightness (float value)
    {
        AndroidAPI.SetBrightness (value);
    }

    public override long DownloadSpeed (string mid, string itemId) {
        return AndroidAPI.DownloadSpeed (mid, itemId);
    }

    public override int GetNetworkType () {
        return AndroidAPI.GetNetworkType ();
    }
    
    public override string QueryAllDownload ()
    {
        return AndroidAPI.QueryAllDownload ();
    }

    public override void QueryAllHistory() {
        AndroidAPI.QueryAllHistory ();
    }

    public override void WriteSetting (string key, string value)
    {
        AndroidAPI.WriteSetting (key, value);
    }

    public override string ReadSetting (string key)
    {
        return AndroidAPI.ReadSetting (key);
    }
    
    public override void QuitActivity () {
        AndroidAPI.QuitActivity ();
    }
    
    /// <summary>
    /// This overload adds a json argument. Both OnClickEvent overloads forward to the AndroidAPI
    /// overload of the same arity, with the arguments in the same order.
    /// </summary>
    public override void OnClickEvent (string eventId,string value,string json) {
        AndroidAPI.OnClickEvent (eventId, value, json);
    }

    public override void OnClickEvent (string eventId,string value) {
        AndroidAPI.OnClickEvent (eventId, (value));
    }
    
    public override void PlayDownload (string mid, string itemId) {
        AndroidAPI.PlayDownload (mid, itemId);
    }

    /// <summary>
    /// Forwards to AndroidAPI.StartActivityForUnity, a differently named native call, with all 23
    /// arguments in the same order. Unlike InsertDownload, there is no downloadUrl parameter, so
    /// from imagelink onward each argument sits one position earlier than in that method.
    /// </summary>
    public override void CreateVRPlayer(string mid, string itemId, string title, string playurl, string imagelink, int playTime, int duration, int provider, int movieType, int mediaType, int logo, int total, int episode, string play265M3u8, string play264M3u8, string play265Mp4, string play264Mp4, string reserver0, string reserver1, string reserver2, string reserver3, string reserver4, string reserver5)
    {
        AndroidAPI.StartActivityForUnity(mid,itemId,title,playurl,imagelink,playTime,duration,provider,movieType,mediaType,logo,total,episode,play265M3u8,play264M3u8,play265Mp4,play264Mp4, reserver0, reserver1, reserver2, reserver3, reserver4, reserver5);
    }

    //检测APK是否安装
    public override bool CheckIfAppInstalled (string packageName)
    {
        return AndroidAPI.CheckIfAppInstalled (packageName);
    }

    //跳转应用
    public override void OpenApplication (string packageName)
    {
        AndroidAPI.OpenApplication (packageName);
    }

    //得到游戏状态
    public override int GetGameState (string gameId) {
        return AndroidAPI.GetGameState (gameId);
    }

    public override void SetMainInputManagerObject(string value)
    {
        AndroidAPI.SetMainInputManagerObject(value);
    }

    public override string GetUserInfo()
    {
        return AndroidAPI.GetUserInfo();
    }

    //播放本地视频
    public override void PlayLocalVideo (string url, int type) {
        AndroidAPI.PlayLocalVideo (url, type);
    }

    //这是正常播放本地视频
    public override bool PlayLocalVideo (string url)
    {
        return AndroidAPI.PlayLocalVideo(url);
    }

    public override void playLocalVideoNoChangeScreenType(string playUrl, int videoType)
    {
        AndroidAPI.playLocalVideoNoChangeScreenType(playUrl,videoType);
    }

    public override void changePlayerWithMovieType(string playUrl, int videoType)
    {
        AndroidAPI.changePlayerWithMovieType(playUrl, videoType);
    }

    /// <summary>
    /// The two-argument form returns the native bool. The three-argument form below adds videoType
    /// and returns nothing.
    /// </summary>
    public override bool playSeagullVideo(string title, string playUrl)
    {
        return AndroidAPI.playSeagullVideo(title,playUrl);
    }


    public override void playSeagullVideo(string title, string playUrl, int videoType)
    {
        AndroidAPI.playSeagullVideo(title, playUrl, videoType);
    }


    public override bool Is12HourFormat ()
    {
        return AndroidAPI.Is12HourFormat ();
    }

    public override int GetBatteryState () {
        return AndroidAPI.GetBatteryState ();
    }

    public override float GetBatteryLevel ()
    {
        return AndroidAPI.GetBatteryLevel ();
    }

    public override void EndCall ()
    { 
        AndroidAPI.EndCall();
    }

    public override void SetUnityReady ()
    {
        AndroidAPI.SetUnityReady();
    }

    public override void SetUnityActivity ()
    {
        AndroidAPI.SetUnityActivity();
    }

    public override void InitJniManager ()
    {
        AndroidAPI.InitJniManager();
    }

    public override int InitNative ()
    {
        return AndroidAPI.InitNative();
    }

    public override void SetUnityTexture (int texture)
    {
        AndroidAPI.SetUnityTexture(texture);
    }

    public override void SetWindowSize ()
    {
        AndroidAPI.SetWindowSize();
    }

    /// <summary>
    /// Calls the native update for its side effect only. It always returns IntPtr.Zero, so no
    /// texture pointer ever comes back through the return value on this platform.
    /// </summary>
    public override System.IntPtr UpdateVideoTexture () 
    {
        AndroidAPI.UpdateVideoTexture();
        return System.IntPtr.Zero;
    }

    public override void SetSeekPosition (int time)
    {
        AndroidAPI.SetSeekPosition(time);   
    }

    public override void Play ()
    {
        AndroidAPI.Play();      
    }

    public override void Pause ()
    {
        AndroidAPI.Pause();     
    }

    public override void SetUnityDestory ()
    {
        AndroidAPI.SetUnityDestory();
    }

    /// <summary>
    /// Forward, Backward, NextEpisode and PreEpisode map onto differently named AndroidAPI calls:
    /// FastForward, Rewind, PlayNextEpisode and PlayPrevEpisode. Renaming either side means keeping
    /// this mapping in step.
    /// </summary>
    public override void Forward() {
        AndroidAPI.FastForward();
    }

    public override void Backward() {
        AndroidAPI.Rewind();
    }

    public override void NextEpisode() {
        AndroidAPI.PlayNextEpisode();
    }

    public override void PreEpisode() {
        AndroidAPI.PlayPrevEpisode();
    }

    /// <summary>
    /// Forwards to AndroidAPI.ToGetMediaLookIds and returns nothing, so any result would have to
    /// arrive through some other channel.
    /// </summary>
    public override void GetMediaLookIds(string mid)
    {
        AndroidAPI.ToGetMediaLookIds(mid);
    }

    /// <summary>
    /// IsNextEpisode reads AndroidAPI.HasNextEpisode, and IsPreEpisode below reads HasPrevEpisode.
    /// </summary>
    public override bool IsNextEpisode() {
        return AndroidAPI.HasNextEpisode();
    }

    public override bool IsPreEpisode() {
        return AndroidAPI.HasPrevEpisode();
    }

    public override bool InitSDK ()
    {
        return AndroidAPI.InitSDK();
    }

    public override void CancelDictate ()
    {
        AndroidAPI.CancelDictate();
    }

    public override void DestoryDictate ()
    {
        AndroidAPI.DestoryDictate();
    }

    public override void StartDictate ()
    {
        AndroidAPI.StartDictate();
    }

    public override string Title ()
    {
        return AndroidAPI.Title();
    }

    /// <summary>
    /// Reads AndroidAPI.MovieType, not a native call named VideoType. MediaType further down reads
    /// a separate native value.
    /// </summary>
    public override int VideoType ()
    {
        return AndroidAPI.MovieType();
    }

    public override string[] GetNowPlayUriAttr() {
        return AndroidAPI.GetNowPlayUriAttr();
    }

    public override bool IsWlanAllow ()
    {
        return AndroidAPI.IsWlanAllow();
    }

    public override string GetLanguage ()
    {
        return AndroidAPI.GetLanguage();
    }

    public override string QueryAllGamesInDB ()
    {
        return AndroidAPI.QueryAllGamesInDB();
    }

    public override void allowPlay ()
    {
        AndroidAPI.allowPlay();
    }

    public override void resetVideoPlayer ()
    {
        AndroidAPI.resetVideoPlayer();
    }

    public override bool reTryVideoPlayer ()
    {
        return AndroidAPI.reTryVideoPlayer();
    }

    public override bool unallowPlay ()
    {
        return AndroidAPI.unallowPlay();
    }
    /// <summary>
    /// Uses the same unchecked enum cast as getHandType. The native values 0, 1 and 2 map to named
    /// hmdType members, and any other value stays an unnamed hmdType.
    /// </summary>
    public override hmdType GethmdType()
    {
        int typeValue = AndroidAPI.getLarkType();
        return (hmdType)typeValue;
    }

    /// <summary>
    /// Counts the link as connected only when the native status is exactly 12. Every other status,
    /// for example 10 or 11, returns false. The if and return pair is equivalent to returning
    /// status == 12.
    /// </summary>
    public override bool GetBLEConnectState()
    {
        int status =  AndroidAPI.getBluetoothStatus();
        if (12 == status)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Reads AndroidAPI.IsFrameUpdata, whose spelling differs from this method's name.
    /// </summary>
    public override bool isFrameUpdate()
    {
        return AndroidAPI.IsFrameUpdata();
    }

    /// <summary>
    /// Routes to AndroidAPI.SetInputManagerObject, the same native call that SetInputManagerObject
    /// makes. On this platform the two overrides therefore have the same effect.
    /// </summary>
    public override void SetPicoMsgReciverObject(string name)
    {
        AndroidAPI.SetInputManagerObject(name);
    }

    /// <summary>
    /// Release and SetUnityDestory both end in AndroidAPI.SetUnityDestory, so calling both sends
    /// that native call twice.
    /// </summary>
    public override void Release()
    {
        AndroidAPI.SetUnityDestory();
    }

    public override string getFlyScreenConnectUrlStr()
    {
        return AndroidAPI.getFlyScreenConnectUrlStr();
    }

    /// <summary>
    /// ScanItunesVideo, SetTime, SettingStartSceneGameObject and ScanAlbumVideo have empty bodies
    /// here. On this platform they return at once without any native call.
    /// </summary>
    public override void ScanItunesVideo(int oder) {
    }
    public override void SetTime(int time) {
    }

    public override void SettingStartSceneGameObject(string name)
    {
   
    }

    /// <summary>
    /// Reads AndroidAPI.isStyleCanChange under a different name.
    /// </summary>
    public override bool IsShowVideoType()
    {
        return AndroidAPI.isStyleCanChange();
    }

    public override void ScanAlbumVideo() {
    }

    /// <summary>
    /// Answers 0 locally for every call, whatever the actual traffic.
    /// </summary>
    public override long GetNetSpeedBytes()
    {
        return 0;
    }

    /// <summary>
    /// Has an empty body, so calls that bind to this 21-parameter overload store nothing. C# picks
    /// it when the call passes a resolution and long-compatible times in this order, rather than
    /// the four play URL strings of the 24-parameter overload.
    /// </summary>
    public override void InsertDownload (string mid, string itemid, string title, string playurl, string downloadUrl, string imagelink, long playtime, long duration, int provider, int movietype, int mediatype, int logo, int resolution, int total,int episode,string reserver0,string reserver1,string reserver2,string reserver3,string reserver4,string reserver5)
    {
        
    }

    /// <summary>
    /// Answers false for every item without consulting AndroidAPI, regardless of what DownloadState
    /// or the size calls report.
    /// </summary>
    public override bool DownloadComplete(string mid, string itemId)
    {
        return false;
    }

    /// <summary>
    /// Returns the native string unchanged. Splitting it into resolutions is left to the caller.
    /// </summary>
    public override string getSupportAndCurrentPlayResolutions()
    {
        return AndroidAPI.getSupportAndCurrentPlayResolutions();
    }

    public override void setPlayVideoResolution(int resolutionIndex)
    {
        AndroidAPI.setPlayVideoResolution(resolutionIndex);
    }

    public override int getCodeType()
    {
        return AndroidAPI.getCodeType();
    }

    /// <summary>
    /// Forwards the int unchanged; getCodeType above reads it back from AndroidAPI.
    /// </summary>
    public override void setCodeType(int codetype)
    {
        AndroidAPI.setCodeType(codetype);
    }
    public override string getEpisodesTitles()
    {
        return AndroidAPI.getEpisodesTitles();
    }

    /// <summary>
    /// Passes the position straight through. No bounds check against the titles from
    /// getEpisodesTitles happens here.
    /// </summary>
    public override void playOnlineEpisode(int pos)
    {
        AndroidAPI.playOnlineEpisode(pos);
    }

    public override int MediaType()
    {
        return AndroidAPI.MediaType();
    }

    public override bool isLocalVideo()
    {
        return AndroidAPI.isLocalVideo();
    }

    public override string getHistoryModel()
    {
        return AndroidAPI.getHistoryModel();
    }

    public override string getSmartFormat(){ return AndroidAPI.getSmartFormat(); }

    public override string getVideoSource() { return AndroidAPI.getVideoSource(); }
}
