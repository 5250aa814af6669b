/// <summary>
/// Declares, as abstract members only, a platform surface covering downloads, local and online
/// playback, history, settings, volume, brightness, battery, input-object registration and app
/// launching. It holds no state and no shared code, so each concrete subclass overrides every
/// member. The subclass instance in use decides whether a call reaches native code or returns a
/// fixed value. Two small enums give named results for the hand and headset queries. Several
/// members are overloaded by parameter list, so the argument types and count at a call site pick
/// which override runs.
/// </summary>
public abstract class BaseAPI {

    /// <summary>
    /// The values are fixed at 0 and 1 because AndroidPlatformAPI casts a raw native int to this
    /// type. Renumbering the members would change which hand a given native value maps to.
    /// </summary>
    public enum handtype
    {
        righthand = 0,
        lefthand = 1
    }
    /// <summary>
    /// Values 0 to 2 line up with the ints AndroidPlatformAPI casts into this type. Because unknown
    /// is 0, it is also what a default-initialized hmdType holds.
    /// </summary>
    public enum hmdType
    {
        unknown = 0,
        lark1_1s = 1,
        lark2 = 2
    }
    public abstract handtype getHandType();
    public abstract void SettingStartSceneGameObject(string name);
    /// <summary>
    /// The two InsertDownload overloads differ in shape. This one has long times and a resolution,
    /// with 21 parameters. The next has int times and four play URL strings, with 24 parameters.
    /// </summary>
    public abstract void InsertDownload (string mid, string itemid, string title, string playurl, string downloadUrl, string imagelink, long playtime, long duration, int provider, int movietype, int mediatype, int logo, int resolution, int total,int episode, string reserver0, string reserver1, string reserver2, string reserver3, string reserver4, string reserver5);
    public abstract void InsertDownload (string mid, string itemid, string title, string playurl, string downloadUrl, string imagelink, int playtime, int duration, int provider, int movietype, int mediatype, int logo, int total,int episode,string play265M3u8,string play264M3u8,string play265Mp4,string play264Mp4, string reserver0, string reserver1, string reserver2, string reserver3, string reserver4, string reserver5);
    public abstract bool ExistDownload (string mid, string itemid);
    public abstract bool ExistDownloadFile (string title);
    public abstract bool DiskAvailable ();
    /// <summary>
    /// Declared apart from SetInputManagerObject, yet AndroidPlatformAPI routes both to the same
    /// native call.
    /// </summary>
    public abstract void SetPicoMsgReciverObject (string name);
    public abstract void SetInputManagerObject (string name);
    public abstract void PauseDownload (string mid, string itemid);
    public abstract void ResumeDownload (string mid, string itemid);
    public abstract void DeleteLocalVideo (string videoPath);
    public abstract void DeleteAllLocalVideos ();
    public abstract void UpdateLocalVideoList ();
    public abstract void UpdateFavouriteList ();
    public abstract void UpdateHistoryList ();
    public abstract void DeleteDownload (string mid, string itemid);
    public abstract void DeleteAllDownload ();
    public abstract bool isFrameUpdate();
    public abstract long DownloadTotalSize (string mid, string itemid);
    public abstract long DownloadCurrentSize (string mid, string itemid);
    /// <summary>
    /// Returns a raw int with no matching enum, so callers work with numeric codes.
    /// </summary>
    public abstract int DownloadState (string mid, string itemid);
    public abstract int GetServerType();
    public abstract float GetVolume ();
    public abstract void AdjustVolume (bool up);
    public abstract void AdjustBrightness (bool up);
    public abstract void SetVolume (float value);
    public abstract float GetBrightness ();
    public abstract void SetBrightness (float value);
    public abstract long DownloadSpeed (string mid, string itemid);
    public abstract bool DeviceVIP();
    public abstract int GetNetworkType ();
    public abstract string QueryAllDownload ();
    public abstract string ReadSetting (string key);
    public abstract void WriteSetting (string key, string value);    
    public abstract float GetBatteryLevel ();
    public abstract int GetBatteryState ();
    public abstract string GetLanguage ();
    public abstract bool IsWlanAllow ();
    public abstract void ScanItunesVideo (int order);
    public abstract void ScanAlbumVideo ();
    public abstract void startFlyScreenSocket ();
    public abstract void destroyFlyScreenSocket ();
    /// <summary>
    /// The two-argument form returns bool, while the form with a videoType returns nothing.
    /// </summary>
    public abstract bool playSeagullVideo(string title, string playUrl);
    public abstract void playSeagullVideo(string title, string playUrl, int videoType);
    public abstract long GetNetSpeedBytes ();
    public abstract string GetUserInfo ();
    public abstract string getFlyScreenConnectUrlStr ();
    public abstract bool InitSDK ();
    public abstract void StartDictate ();
    public abstract void CancelDictate ();
    public abstract void DestoryDictate ();
    public abstract void QueryAllHistory ();
    public abstract void DeleteAllHistory ();
    public abstract void DeleteHistory (string mid);
    
    public abstract void CreateVRPlayer(string mid, string itemId, string title, string playurl, string imagelink, int playTime, int duration, int provider, int movieType, int mediaType, int logo, int total, int episode, string play265M3u8, string play264M3u8, string play265Mp4, string play264Mp4 ,string reserver0,string reserver1,string reserver2,string reserver3,string reserver4,string reserver5);
    public abstract void SetUnityReady ();
    public abstract void SetUnityActivity ();
    public abstract void Play ();
    public abstract void Pause ();
    /// <summary>
    /// Release and SetUnityDestory are separate members, but AndroidPlatformAPI makes the same
    /// native call for both.
    /// </summary>
    public abstract void Release ();
    public abstract void Forward ();
    public abstract void Backward ();
    public abstract void NextEpisode ();
    public abstract void PreEpisode ();
    public abstract void GetMediaLookIds (string mid);
    public abstract void SetTime (int time);
    public abstract bool IsNextEpisode ();
    public abstract bool IsPreEpisode ();
    public abstract string Title ();
    public abstract int VideoType ();
    public abstract void playLocalVideoNoChangeScreenType(string playUrl, int videoType);
    public abstract void changePlayerWithMovieType(string playUrl, int videoType);
    
    public abstract bool Is12HourFormat ();
    /// <summary>
    /// Both subclasses return IntPtr.Zero, so callers must tolerate a zero pointer.
    /// </summary>
    public abstract System.IntPtr UpdateVideoTexture ();
    public abstract void PlayDownload (string mid, string itemid);
    /// <summary>
    /// Same split as playSeagullVideo: the form with a type returns nothing, and the url-only form
    /// returns bool.
    /// </summary>
    public abstract void PlayLocalVideo (string url, int videoType);
    public abstract bool PlayLocalVideo (string url);
    public abstract bool IsShowVideoType();
    public abstract hmdType GethmdType();
    public abstract bool GetBLEConnectState();
    public abstract void ScanLocalVideo (int order);
    public abstract void QuitActivity ();
    /// <summary>
    /// The three-argument form carries an extra json string. Each form is forwarded separately, so
    /// they are not defaults of one another.
    /// </summary>
    public abstract void OnClickEvent (string eventId ,string value,string json);
    public abstract void OnClickEvent (string eventId ,string value);
    public abstract void SetMainInputManagerObject (string value);
    public abstract void EndCall ();
    public abstract void InitJniManager ();
    public abstract int InitNative ();
    public abstract void SetUnityTexture (int texture);
    public abstract void SetWindowSize ();
    public abstract void SetSeekPosition (int time);
    public abstract void SetUnityDestory ();
    /// <summary>
    /// May return null, as EditorPlatformAPI does, so callers must check for null before indexing.
    /// </summary>
    public abstract string[] GetNowPlayUriAttr ();
    public abstract bool DownloadComplete(string mid, string itemId);
    /// <summary>
    /// May also return null in EditorPlatformAPI, so the same null check applies.
    /// </summary>
    public abstract string getEpisodesTitles();
    public abstract void playOnlineEpisode(int pos);
    public abstract int MediaType();

    public abstract string GetPhoneType();
    public abstract bool CheckIfAppInstalled (string packageName);
    public abstract void OpenApplication (string packageName);
    public abstract int GetGameState (string gameId);
    public abstract string QueryAllGamesInDB ();

    public abstract void allowPlay ();
    public abstract bool unallowPlay ();
    public abstract void resetVideoPlayer ();
    public abstract bool reTryVideoPlayer ();

    public abstract bool EndReached();
    public abstract string getSupportAndCurrentPlayResolutions();
    public abstract void setPlayVideoResolution(int resolutionIndex);
    public abstract int getCodeType();
    public abstract void setCodeType(int codetype);

    public abstract bool isLocalVideo();
    public abstract string getHistoryModel();
    public abstract string getSmartFormat();
    public abstract string getVideoSource();
}
