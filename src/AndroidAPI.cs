/*
 * Wraps Java methods of the Android activity that hosts the Unity player, so game code can drive
 * downloads, play history, local video scans, settings, device status, native video playback,
 * dictation and analytics events. Init looks up UnityPlayer.currentActivity once and stores it in
 * the shared static picoUnityAcvity. Every other method forwards its arguments to a same-object
 * Java method through AndroidJavaObject.Call, so Init has to run before any of them. The wrappers
 * add no logic of their own: each returns whatever the Java method returns, converted by Unity's
 * JNI bridge, and each call blocks until Java returns.
 */
using UnityEngine;

/// <summary>
/// Android平台的所有安卓原生方法封装静态类
/// </summary>
public class AndroidAPI
{
    //unity3d游戏容器对象
    public static AndroidJavaObject picoUnityAcvity;

    /// <summary>
    /// 初始化Android中的UnityPlayer，传入平台使用的Activity
    /// </summary>
    public static void Init()
    {
        //找到指定类，获取当前游戏的Activity
        AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // The activity is read once here and reused by every later call; calling Init again
        // replaces it with whatever activity UnityPlayer reports at that moment.
        picoUnityAcvity = jclass.GetStatic<AndroidJavaObject>("currentActivity");
    }

    /// <summary>
    /// 将资源添加到下载队列
    /// </summary>
    public static void InsertDownload(string mid, string itemid, string title, string playurl, string downloadUrl, string imagelink, int playtime, int duration, int provider, int movietype, int mediatype, int logo, int total, int episode, string play265M3u8, string play264M3u8, string play265Mp4, string play264Mp4, string reserver0, string reserver1, string reserver2, string reserver3, string reserver4, string reserver5)
    {
        // Unity builds the Java signature from the C# argument types (string to String, int to
        // int), so order and types here must match the Java insertDownload exactly. That is 24
        // arguments in all, and the six reserver strings are passed through untouched.
        picoUnityAcvity.Call("insertDownload", mid, itemid, title, playurl, downloadUrl, imagelink, playtime, duration, provider, movietype, mediatype, logo, total, episode, play265M3u8, play264M3u8, play265Mp4, play264Mp4, reserver0, reserver1, reserver2, reserver3, reserver4, reserver5);
    }
    /// <summary>
    /// 判断下载队列中是否存在资源
    /// </summary>
    public static bool ExistDownload(string mid, string itemid)
    {
        // The mid and itemid pair identifies one download entry; the same pair is the key for
        // pausing, resuming, deleting, playing and the size, speed and state queries below.
        return picoUnityAcvity.Call<bool>("existDownload", mid, itemid);
    }

    /// <summary>
    /// 判断本地有没有视频
    /// </summary>
    public static bool ExistDownloadFile(string title)
    {
        // This looks a file up by title, not by the mid and itemid pair that ExistDownload uses.
        return picoUnityAcvity.Call<bool>("existDownloadFile", title);
    }

    /// <summary>
    /// 判断SD卡是否可用
    /// </summary>
    public static bool DiskAvailable()
    {
        return picoUnityAcvity.Call<bool>("diskAvailable");
    }

    /// <summary>
    /// 播放完成
    /// </summary>
    public static bool EndReached()
    {
        // The Java method name starts with an uppercase letter, unlike most names in this class,
        // and Java lookup is case-sensitive, so the string must keep that casing.
        return picoUnityAcvity.Call<bool>("EndReached");
    }

    /// <summary>
    /// 获取手柄类型(Mojing)
    /// </summary>
    public static int getHandType()
    {
        return picoUnityAcvity.Call<int>("getHandType");
    }

    /// <summary>
    /// 设置输入管理对象
    /// </summary>
    /// <param name="name">BigScreenSpace</param>
    public static void SetInputManagerObject(string name)
    {
        picoUnityAcvity.Call("setInputManagerObject", name);
    }

    /// <summary>
    /// 判断是否可以切换样式
    /// </summary>
    public static bool isStyleCanChange()
    {
        return picoUnityAcvity.Call<bool>("isStyleCanChange");
    }

    /// <summary>
    /// 是否显示幀率
    /// </summary>
    public static bool IsFrameUpdata()
    {
        // The C# name and the Java name differ: this calls isFrameUpdated.
        return picoUnityAcvity.Call<bool>("isFrameUpdated");
    }

    /// <summary>
    /// 暂停下载
    /// </summary>
    public static void PauseDownload(string mid, string itemid)
    {
        // Pause and resume take the same mid and itemid pair used when the entry was added with
        // InsertDownload.
        picoUnityAcvity.Call("pauseDownload", mid, itemid);
    }

    /// <summary>
    /// 恢复下载
    /// </summary>
    public static void ResumeDownload(string mid, string itemid)
    {
        picoUnityAcvity.Call("resumeDownload", mid, itemid);
    }

    /// <summary>
    /// 蓝牙状态
    /// </summary>
    public static int getBluetoothStatus()
    {
        // An empty argument array means a call with no arguments, the same as passing none at all.
        int count = picoUnityAcvity.Call<int>("getBluetoothStatus", new object[0]);
        return count;
    }

    /// <summary>
    /// 删除播放历史
    /// </summary>
    public static void DeleteHistory(string mid)
    {
        picoUnityAcvity.Call("deleteHistory", mid);
    }

    /// <summary>
    /// 开启投屏
    /// </summary>
    public static void startFlyScreenSocket()
    {
        picoUnityAcvity.Call("startFlyScreenSocket");
    }

    /// <summary>
    /// 销毁投 屏
    /// </summary>
    public static void destroyFlyScreenSocket()
    {
        picoUnityAcvity.Call("destroyFlyScreenSocket");
    }

    /// <summary>
    /// Reads an int from Java getLarkType with no arguments, built the same way as
    /// getBluetoothStatus above.
    /// </summary>
    public static int getLarkType()
    {
        int count = picoUnityAcvity.Call<int>("getLarkType", new object[0]);
        return count;
    }

    /// <summary>
    /// 删除所有的播放历史
    /// </summary>
    public static void DeleteAllHistory()
    {
        picoUnityAcvity.Call("deleteAllHistory");
    }

    /// <summary>
    /// 删除本地视频
    /// </summary>
    public static void DeleteLocalVideo(string videoPath)
    {
        picoUnityAcvity.Call("deleteLocalVideo", videoPath);
    }

    /// <summary>
    /// 扫描本地视频
    /// </summary>
    /// <param name="order">0：日期升序查询 1：日期降序查询 2：时长升序查询 3：时长降序查询 4：分辨率升序查询 5：分辨率降序查询</param>
    public static void ScanLocalVideo(int order)
    {
        // The order value is forwarded unchanged, so any number outside the documented 0 to 5
        // reaches Java as is.
        picoUnityAcvity.Call("scanLocalVideo", order);
    }

    /// <summary>
    /// 删除单个下载
    /// </summary>
    public static void DeleteDownload(string mid, string itemid)
    {
        // DeleteDownload removes one entry by its pair, while DeleteAllDownload below takes no
        // arguments and removes every entry.
        picoUnityAcvity.Call("deleteDownload", mid, itemid);
    }

    /// <summary>
    /// 删除所有下载
    /// </summary>
    public static void DeleteAllDownload()
    {
        picoUnityAcvity.Call("deleteAllDownload");
    }

    /// <summary>
    /// Calls Java deleteAllLocalVideos with no arguments, unlike DeleteLocalVideo, which needs a
    /// path.
    /// </summary>
    public static void DeleteAllLocalVideos()
    {
        picoUnityAcvity.Call("deleteAllLocalVideos");
    }

    /// <summary>
    /// 更新本地视频列表
    /// </summary>
    public static void UpdateLocalVideoList()
    {
        picoUnityAcvity.Call("updateLocalVideoList");
    }

    /// <summary>
    /// 更新收藏列表
    /// </summary>
    public static void UpdateFavouriteList()
    {
        picoUnityAcvity.Call("updateFavouriteList");
    }

    /// <summary>
    /// 更新播放历史列表
    /// </summary>
    public static void UpdateHistoryList()
    {
        picoUnityAcvity.Call("updateHistoryList");
    }

    /// <summary>
    /// 获取下载任务总大小
    /// </summary>
    public static long DownloadTotalSize(string mid, string itemid)
    {
        // The result is a long, so sizes above int's limit of 2,147,483,647 bytes, about 2 GB,
        // come through without overflow.
        return picoUnityAcvity.Call<long>("downloadTotalSize", mid, itemid);
    }

    /// <summary>
    /// 获取当前下载字节
    /// </summary>
    public static long DownloadCurrentSize(string mid, string itemid)
    {
        // Also a long; read it with DownloadTotalSize for the same mid and itemid to compare
        // progress against the whole.
        return picoUnityAcvity.Call<long>("downloadCurrentSize", mid, itemid);
    }

    /// <summary>
    /// 获取下载任务当前状态
    /// </summary>
    public static int DownloadState(string mid, string itemid)
    {
        // The state comes back as a plain int; no mapping of its values is done in this class.
        return picoUnityAcvity.Call<int>("downloadState", mid, itemid);
    }

    /// <summary>
    /// 获取当前服务器配置
    /// </summary>
    public static int GetServerType()
    {
        return picoUnityAcvity.Call<int>("getServerType");
    }

    /// <summary>
    /// 获取音量
    /// </summary>
    public static float GetVolume()
    {
        // GetVolume and SetVolume both use a float, so a value read here can be passed straight
        // back to SetVolume.
        return picoUnityAcvity.Call<float>("getVolume");
    }

    /// <summary>
    /// 调节音量
    /// </summary>
    /// <param name="up">up代表调高一点 down代表调低一点</param>
    public static void AdjustVolume(bool up)
    {
        // Only the direction crosses to Java: true means one step up, false one step down, and the
        // step size is not passed from here.
        picoUnityAcvity.Call("adjustVolume", up);
    }

    /// <summary>
    /// 调节亮度
    /// </summary>
    /// <param name="up">up代表调高一点 down代表调低一点</param>
    public static void AdjustBrightness(bool up)
    {
        // Works like AdjustVolume, with true for one step brighter and false for one step dimmer.
        picoUnityAcvity.Call("adjustBrightness", up);
    }

    /// <summary>
    /// 设置音量
    /// </summary>
    public static void SetVolume(float value)
    {
        picoUnityAcvity.Call("setVolume", value);
    }

    /// <summary>
    /// 获取当前亮度
    /// </summary>
    public static float GetBrightness()
    {
        return picoUnityAcvity.Call<float>("getBrightness");
    }

    /// <summary>
    /// 设置亮度
    /// </summary>
    public static void SetBrightness(float value)
    {
        picoUnityAcvity.Call("setBrightness", value);
    }

    /// <summary>
    /// 获取下载平均速度
    /// </summary>
    public static long DownloadSpeed(string mid, string itemid)
    {
        // The speed is a long, like the two size queries above, and uses the same mid and itemid
        // key.
        return picoUnityAcvity.Call<long>("downloadSpeed", mid, itemid);
    }

    /// <summary>
    /// 返回此刻的网络状态 -1：无网络 1：WIFI 2：蜂窝网
    /// </summary>
    public static int GetNetworkType()
    {
        return picoUnityAcvity.Call<int>("getNetworkType");
    }

    /// <summary>
    /// 查询所有下载记录，设置队列
    /// </summary>
    public static string QueryAllDownload()
    {
       // Unlike QueryAllHistory below, this hands the Java result back to the caller as a string.
       return picoUnityAcvity.Call<string>("queryAllDownload");
    }

    /// <summary>
    /// 查询所有播放历史
    /// </summary>
    public static void QueryAllHistory()
    {
        // No value comes back through this call.
        picoUnityAcvity.Call("queryAllHistory");
    }

    /// <summary>
    /// 写设置
    /// </summary>
    public static void WriteSetting(string key, string value)
    {
        // Both key and value travel as Java Strings; ReadSetting below takes the same kind of key.
        picoUnityAcvity.Call("writeSetting", key, value);
    }

    /// <summary>
    /// 读设置
    /// </summary>
    public static string ReadSetting(string key)
    {
        return picoUnityAcvity.Call<string>("readSetting", key);
    }

    /// <summary>
    /// 退出当前Activity
    /// </summary>
    public static void QuitActivity()
    {
        picoUnityAcvity.Call("quitActivity");
    }

    /// <summary>
    /// 调用点击事件
    /// </summary>
    public static void OnClickEvent(string eventId, string value, string json)
    {
        // This three-argument overload calls Java OnClickEvent, while the two-argument overload
        // below calls a different Java method, OnEvent; which one runs depends only on whether
        // json is passed.
        picoUnityAcvity.Call("OnClickEvent", eventId, value, json);
    }

    /// <summary>
    /// 数数统计
    /// </summary>
    /// <param name="eventId">通用</param>
    public static void OnClickEvent(string eventId, string value)
    {
        // The Java name here is OnEvent, not OnClickEvent, even though the C# name matches the
        // overload above.
        picoUnityAcvity.Call("OnEvent", eventId, value);
    }

    /// <summary>
    /// 播放本地下载视频
    /// </summary>
    public static void PlayDownload(string mid, string itemId)
    {
        // Plays a finished download by the same mid and itemId pair used for the download queue.
        picoUnityAcvity.Call("playDownload", mid, itemId);
    }

    /// <summary>
    /// 从Unity端启动Android原生Activity播放视频
    /// </summary>
    public static void StartActivityForUnity(string mid, string itemId, string title, string playurl, string imagelink, int playTime, int duration, int provider, int movieType, int mediaType, int logo, int total, int episode, string play265M3u8, string play264M3u8, string play265Mp4, string play264Mp4, string reserver0, string reserver1, string reserver2, string reserver3, string reserver4, string reserver5)
    {
        // Takes the same values in the same order as InsertDownload except downloadUrl, so 23
        // arguments instead of 24; the two lists are not interchangeable.
        picoUnityAcvity.Call("startActivityForUnity", mid, itemId, title, playurl, imagelink, playTime, duration, provider, movieType, mediaType, logo, total, episode, play265M3u8, play264M3u8, play265Mp4, play264Mp4, reserver0, reserver1, reserver2, reserver3, reserver4, reserver5);
    }

    /// <summary>
    /// 判断本地应用是否已安装
    /// </summary>
    public static bool CheckIfAppInstalled(string packageName)
    {
        // Both CheckIfAppInstalled and OpenApplication take an Android package name as a plain
        // string.
        return picoUnityAcvity.Call<bool>("checkIfAppInstalled", packageName);
    }

    /// <summary>
    /// 打开本地应用
    /// </summary>
    public static void OpenApplication(string packageName)
    {
        picoUnityAcvity.Call("openApplication", packageName);
    }

    /// <summary>
    /// 获取应用状态
    /// </summary>
    public static int GetGameState(string gameId)
    {
        return picoUnityAcvity.Call<int>("getGameState", gameId);
    }

    /// <summary>
    /// 获取蜂鸟版手柄状态
    /// </summary>
    public static int GetLarkStatus(string value)
    {
        return picoUnityAcvity.Call<int>("getLarkStatus", value);
    }

    /// <summary>
    /// 设置老手柄相关 运行（包含"mogo"）的时候要在Java层进行一次监听，GameManager.reset()中，原因不明
    /// </summary>
    public static void SetMainInputManagerObject(string value)
    {
        // Same argument shape as SetInputManagerObject, a single string, but it calls a separate
        // Java method.
        picoUnityAcvity.Call("setMainInputManagerObject", value);
    }

    /// <summary>
    /// 获取用户信息
    /// </summary>
    public static string GetUserInfo()
    {
        return picoUnityAcvity.Call<string>("getUserInfo"); 
    }

    /// <summary>
    /// 播放VRVideoPlayerActivity
    /// </summary>
    public static void PlayLocalVideo(string url, int type)
    {
        // Both PlayLocalVideo overloads call Java playLocalVideo; Unity picks the Java overload
        // from the arguments, here String and int with no result.
        picoUnityAcvity.Call("playLocalVideo", url, type);
    }

    /// <summary>
    /// 播放VRVideoPlayerActivity饱含了索隆判断，会调用Android层判断风格类型，升级到j商用包才会有效果
    /// </summary>
    public static bool PlayLocalVideo(string url)
    {
        // This overload sends only the String and reads a boolean back, so it targets a different
        // Java playLocalVideo than the one above.
        return picoUnityAcvity.Call<bool>("playLocalVideo", url);
    }

    /// <summary>
    /// 播放VRVideoPlayerActivity不改变样式直接播放
    /// </summary>
    public static void playLocalVideoNoChangeScreenType(string playUrl, int videoType)
    {
        // Same String and int arguments as the two-argument PlayLocalVideo, but a separately named
        // Java method.
        picoUnityAcvity.Call("playLocalVideoNoChangeScreenType", playUrl, videoType);
    }

    /// <summary>
    /// 如果当前样式和资源类型不同，会播放雄鹰版播放器
    /// </summary>
    public static void changePlayerWithMovieType(string playUrl, int videoType)
    {
        picoUnityAcvity.Call("changePlayerWithMovieType", playUrl, videoType);
    }

    /// <summary>
    /// 通过传视频播放地址和视频类型来决定使用哪种播放页面播放视频
    /// </summary>
    public static void playSeagullVideo(string title, string url, int type)
    {
        // The three-argument form sends title, url and type and returns nothing; the two-argument
        // overload below drops type and returns a boolean.
        picoUnityAcvity.Call("playSeagullVideo", title, url, type);
    }
    /// <summary>
    /// 判断当播放地址是本地视频且当前播放样式的资源类型跟播放地址的资源类型相匹配时播放
    /// </summary>
    public static bool playSeagullVideo(string title, string url)
    {
        return picoUnityAcvity.Call<bool>("playSeagullVideo", title, url);
    }

    /// <summary>
    /// 判断当前系统是否为12小时制
    /// </summary>
    public static bool Is12HourFormat()
    {
        return picoUnityAcvity.Call<bool>("is12HourFormat");
    }

    /// <summary>
    /// 获取电池充电状态
    /// </summary>
    public static int GetBatteryState()
    {
        // The C# name says State while the Java method is getBatteryStatus.
        return picoUnityAcvity.Call<int>("getBatteryStatus");
    }

    /// <summary>
    /// 获取当前电池电量
    /// </summary>
    public static float GetBatteryLevel()
    {
        // The level comes back as a float; this class does no scaling of it.
        return picoUnityAcvity.Call<float>("getBatteryLevel");
    }
    /// <summary>
    /// 结束通话
    /// </summary>
    public static void EndCall()
    {
        picoUnityAcvity.Call("endCall");
    }

    /// <summary>
    /// 通知Android端UnityPlayer加载完成，当Unity3D游戏场景加载完成以后，调用此方法执行一次，否则影片黑屏
    /// </summary>
    public static void SetUnityReady()
    {
        picoUnityAcvity.Call("SetUnityReady");
    }

    /// <summary>
    /// 在UnityPlayer初始化开始的时候调用此方法一次，否则影片黑屏
    /// </summary>
    public static void SetUnityActivity()
    {
        // Of the two, this one comes first, at the start of initialization, with SetUnityReady
        // following after scene load.
        picoUnityAcvity.Call("SetUnityActivity");
    }

    /// <summary>
    /// 请求媒体库刷新
    /// </summary>
    public static void refreshPhoto()
    {
        picoUnityAcvity.Call("refreshPhoto");
    }

    /// <summary>
    /// 初始化媒体播放库，会请求媒体库权限，要获取影片编号的时候调用
    /// </summary>
    public static void InitJniManager()
    {
        picoUnityAcvity.Call("InitJniManager");
    }

    /// <summary>
    /// 启动U3d播放器
    /// </summary>
    public static int InitNative()
    {
        // Among the native player calls, the doc comments give this order: SetUnityActivity,
        // SetUnityTexture, then Play, with UpdateVideoTexture once per frame during playback and
        // SetUnityDestory when leaving.
        return picoUnityAcvity.Call<int>("InitNative");
    }

    /// <summary>
    /// 初始化播放之前调用一次纹理id
    /// </summary>
    public static void SetUnityTexture(int texture)
    {
        // The texture id goes to Java as an int.
        picoUnityAcvity.Call("SetUnityTexture", texture);
    }

    /// <summary>
    /// 指定影片显示的大小
    /// </summary>
    public static void SetWindowSize()
    {
        // No size is passed from C#; the call has no arguments.
        picoUnityAcvity.Call("SetWindowSize");
    }

    /// <summary>
    /// 视频每帧更新，开始播放的时候每帧调用
    /// </summary>
    public static void UpdateVideoTexture()
    {
        // Since it is called every frame during playback, each frame costs one JNI call.
        picoUnityAcvity.Call("UpdateVideoTexture");
    }

    /// <summary>
    /// 写入当前要播放的视频的时间点
    /// </summary>
    public static void SetSeekPosition(int time)
    {
        // The time is sent as a Java int.
        picoUnityAcvity.Call("SetSeekPosition", time);
    }

    /// <summary>
    /// 开始播放
    /// </summary>
    public static void Play()
    {
        picoUnityAcvity.Call("Play");
    }

    /// <summary>
    /// 暂停播放
    /// </summary>
    public static void Pause()
    {
        picoUnityAcvity.Call("Pause");
    }

    /// <summary>
    /// 销毁当前影片播放器，返回首页的时候调用
    /// </summary>
    public static void SetUnityDestory()
    {
        // The Java name keeps the same spelling as the C# name, SetUnityDestory.
        picoUnityAcvity.Call("SetUnityDestory");
    }

    /// <summary>
    /// 快进
    /// </summary>
    public static void FastForward()
    {
        // FastForward and Rewind pass no amount, so the jump size is not set from here.
        picoUnityAcvity.Call("FastForward");
    }

    /// <summary>
    /// 快退
    /// </summary>
    public static void Rewind()
    {
        picoUnityAcvity.Call("Rewind");
    }
    /// <summary>
    /// 播放下一集
    /// </summary>
    public static void PlayNextEpisode()
    {
        // Check HasNextEpisode first; this call itself returns nothing to show whether a next
        // episode existed.
        picoUnityAcvity.Call("playNextEpisode");
    }

    /// <summary>
    /// 播放上一集
    /// </summary>
    public static void PlayPrevEpisode()
    {
        picoUnityAcvity.Call("playPrevEpisode");
    }

    /// <summary>
    /// 获取影片的剧集编号
    /// </summary>
    public static void ToGetMediaLookIds(string mid)
    {
        // The C# name adds a To prefix; the Java method is getMediaLookIds, and no ids come back
        // through this call.
        picoUnityAcvity.Call("getMediaLookIds", mid);
    }

    /// <summary>
    /// 检查是否有下一集
    /// </summary>
    public static bool HasNextEpisode()
    {
        return picoUnityAcvity.Call<bool>("hasNextEpisode");
    }

    /// <summary>
    /// 检查是否有上一集
    /// </summary>
    public static bool HasPrevEpisode()
    {
        return picoUnityAcvity.Call<bool>("hasPrevEpisode");
    }
    /// <summary>
    /// 初始化SDK
    /// </summary>
    public static bool InitSDK()
    {
        // InitSDK returns a boolean, while the dictation calls below take no arguments and return
        // nothing, so no dictated text comes back through them.
        return picoUnityAcvity.Call<bool>("initSDK");
    }

    /// <summary>
    /// 取消听写
    /// </summary>
    public static void CancelDictate()
    {
        picoUnityAcvity.Call("cancelDictate");
    }

    /// <summary>
    /// 销毁听写
    /// </summary>
    public static void DestoryDictate()
    {
        // The Java name keeps the spelling destoryDictate.
        picoUnityAcvity.Call("destoryDictate");
    }

    /// <summary>
    /// 开始听写
    /// </summary>
    public static void StartDictate()
    {
        picoUnityAcvity.Call("startDictate");
    }

    /// <summary>
    /// 获取当前播放影片的名称 用于UI显示
    /// </summary>
    public static string Title()
    {
        return picoUnityAcvity.Call<string>("Title");
    }

    /// <summary>
    /// 获取当前播放影片的资源类型
    /// </summary>
    public static int MovieType()
    {
        return picoUnityAcvity.Call<int>("MovieType");
    }

    /// <summary>
    /// 判断是否可以切换样式
    /// </summary>
    public static bool IsStyleCanChange()
    {
        // Calls the same Java method as isStyleCanChange above; the two C# methods differ only in
        // casing.
        return picoUnityAcvity.Call<bool>("isStyleCanChange");
    }

    /// <summary>
    /// 获取当前影片的资源属性值,分别是资源类型和编码类型
    /// </summary>
    public static string[] GetNowPlayUriAttr()
    {
        // Unity converts the Java String array into a C# string array; by the doc comment, the two
        // values are the resource type and the codec type.
        return picoUnityAcvity.Call<string[]>("getNowPlayUriAttr");
    }

    /// <summary>
    /// 获取wlan权限是否被允许
    /// </summary>
    public static bool IsWlanAllow()
    {
        return picoUnityAcvity.Call<bool>("isWlanAllow");
    }

    /// <summary>
    /// 获取当前系统语言
    /// </summary>
    public static string GetLanguage()
    {
        return picoUnityAcvity.Call<string>("getLanguage");
    }

    /// <summary>
    /// 查询应用池中所有的应用
    /// </summary>
    public static string QueryAllGamesInDB()
    {
        return picoUnityAcvity.Call<string>("queryAllGamesInDB");
    }
    /// <summary>
    /// 网络弹出窗调用允许播放方法
    /// </summary>
    public static void allowPlay()
    {
        // The Java names of the playback-prompt calls start with capitals: AllowPlay,
        // ResetVideoPlayer, RetryPlay and UNAllowPlay.
        picoUnityAcvity.Call("AllowPlay");
    }
    /// <summary>
    /// 重置视频播放器的相关状态
    /// </summary>
    public static void resetVideoPlayer()
    {
        picoUnityAcvity.Call("ResetVideoPlayer");
    }

    /// <summary>
    /// 重试播放,真为已重新播放
    /// </summary>
    public static bool reTryVideoPlayer()
    {
        return picoUnityAcvity.Call<bool>("RetryPlay");
    }
    /// <summary>
    /// 网络弹出窗调用不允许播放方法
    /// </summary>
    public static bool unallowPlay()
    {
        // Unlike allowPlay, this one returns a boolean from Java.
        return picoUnityAcvity.Call<bool>("UNAllowPlay");
    }
    
    /// <summary>
    /// 获取飞屏连接url
    /// </summary>
    public static string getFlyScreenConnectUrlStr()
    {
        return picoUnityAcvity.Call<string>("getFlyScreenConnectUrlStr");
    }

    /// <summary>
    /// 获取支持的视频播放分辨率列表和当前影片的播放分辨率
    /// </summary>
    public static string getSupportAndCurrentPlayResolutions()
    {
        // The list of supported resolutions and the current one come back together in a single
        // string.
        return picoUnityAcvity.Call<string>("getSupportAndCurrentPlayResolutions");
    }

    /// <summary>
    /// 设置影片播放的分辨率
    /// </summary>
    /// <param name="resolutionIndex">分辨率索引 从0开始越高影片越清晰</param>
    public static void setPlayVideoResolution(int resolutionIndex)
    {
        // The index is sent as is; by the doc comment it starts at 0, and higher values mean a
        // clearer picture.
        picoUnityAcvity.Call("setPlayVideoResolution", resolutionIndex);
    }
    /// <summary>
    /// 获取当前影片播放的编码类型
    /// </summary>
    public static int getCodeType()
    {
        // The Java methods are getVideoCodecType and setVideoCodecType; both use a plain int, so a
        // value read here can be passed back to setCodeType.
        return picoUnityAcvity.Call<int>("getVideoCodecType");
    }
    /// <summary>
    /// 设置当前影片播放的编码类型
    /// </summary>
    public static void setCodeType(int codetype)
    {
        picoUnityAcvity.Call("setVideoCodecType", codetype);
    }
    /// <summary>
    /// 获取当前影片的剧集名称
    /// </summary>
    public static string getEpisodesTitles()
    {
        return picoUnityAcvity.Call<string>("getEpisodesTitles");
    }
    /// <summary>
    /// 在线保存的影片剧集变换后的播放
    /// </summary>
    public static void playOnlineEpisode(int pos)
    {
        // pos is an int position sent unchanged to Java playOnlineEpisode.
        picoUnityAcvity.Call("playOnlineEpisode", pos);
    }
    /// <summary>
    /// 获取当前影片的影片类型 0表示全景 1 表示平面 2表示视频影像
    /// </summary>
    public static int MediaType()
    {
        // By the doc comment, 0 is panorama, 1 is flat and 2 is video imagery.
        return picoUnityAcvity.Call<int>("MediaType");
    }
    /// <summary>
    /// 判断当前影片是否为本地影片
    /// </summary>
    public static bool isLocalVideo()
    {
        return picoUnityAcvity.Call<bool>("isLocalVideo");
    }
    /// <summary>
    /// 获取当前影片的播放地址
    /// </summary>
    public static string getCurrentPlayUrl()
    {
        return picoUnityAcvity.Call<string>("getCurrentPlayUrl");
    }
    /// <summary>
    /// 获取当前影片的历史原子信息，json字符串 MediaHistoryModel
    /// </summary>
    public static string getHistoryModel()
    {
        // The result is returned as the raw JSON string, with no parsing in this class.
        return picoUnityAcvity.Call<string>("getHistoryModel");
    }
    /// <summary>
    /// c端播放 获取智能海报推荐
    /// </summary>
    public static string getSmartFormat()
    {
        return picoUnityAcvity.Call<string>("getSmartFormat");
    }
    /// <summary>
    /// c端播放 获取影片归属地
    /// </summary>
    public static string getVideoSource()
    {
        return picoUnityAcvity.Call<string>("getVideoSource");
    }
}
