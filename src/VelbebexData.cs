/*
 * Holds shared player and device state in public static fields that other classes read and write
 * directly, with no locking or change notification. initData puts most fields back to their
 * declared defaults. ResetPlayerData clears only the playback counters, so a new video can start
 * without losing device or scene settings.
 */
using System;

public class VelbebexData
{
    public enum erroEvent
    {  
        unknown,
        Try_Recontent,//重新请求播放信息
        format_not_supported,//视频格式不支持   
        Player_Not_Support_Resolutions , //播放器不支持此分辨率
    }
    /// <summary>
    /// Last playback error category. initData leaves this, HMD, currentBatteryStatus, filmcode and
    /// tile unchanged, so they survive a reset.
    /// </summary>
    public static erroEvent _ErroEvent = erroEvent.unknown;

    public static BaseAPI.hmdType HMD = BaseAPI.hmdType.unknown;

    public static BaseNativeInterfaces.BatteryStatus currentBatteryStatus;
  
    public static float currentVolume = 0;

    public static int currentBatteryLevel = 0;

    public static float InitMovieSceneBrightness = 0;

    public static float InitPlayerSceneBrightness = 0;

    public static bool erroState = false;

    public static bool isWLANAllow = false;

    public static String localVideoJson = String.Empty;

    public static String thumbNailJson = String.Empty;

    public static String film_itemId = null;

    public static bool PhoneStatus = false;

    public static bool isChangeVideoFormat = false;//在lark播放器屏幕中，是否人为的修改过视频格式

    public static float VolumeValue = 0;

    public static int PlayingTime = 0;

    public static int VideoDuration = 0;

    public static int CacheValue = 0;//缓冲百分比

    public static int NetWorkSpeed = -1;//网络速度

    public enum pSonserType
    {
        unknown,
        pSonserFar,
        pSonserNear
    }

    public static pSonserType pSonser = pSonserType.unknown;
    public static float VelbebexCrossValue = 0.9f;
    /// <summary>
    /// Fixed at six entries, so code indexing it must stay within 0 to 5.
    /// </summary>
    public static String[] filmcode = {
        string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty
    };
    public static String tile = null;

    public static MediaType MediaType = MediaType.PVR_MEDIA_3D;

    public static bool LockingState = false;
    public static UnityEngine.Vector3 lark2posErro = new UnityEngine.Vector3(0, 0, 0);

    public static bool viewlockflag = false;

    public enum ViewLocktype
    {
        x,
        y
    }

    public static ViewLocktype _ViewLocktype = ViewLocktype.x;



    public static bool showController = true;

    /// <summary>
    /// Resets each field it touches to the same value its initializer gives, in declaration order,
    /// so old JSON, item id, lock and controller state are not carried into the next session.
    /// </summary>
    public static void initData()
    {
        currentVolume = 0;

        BaseNativeInterfaces.BatteryStatus batteryStatus = BaseNativeInterfaces.BatteryStatus.BATTERY_STATUS_NOT_CHARGING;

        currentBatteryLevel = 0;

        InitMovieSceneBrightness = 0;

        InitPlayerSceneBrightness = 0;

        erroState = false;

        isWLANAllow = false;

        localVideoJson = String.Empty;

        thumbNailJson = String.Empty;

        film_itemId = null;

        PhoneStatus = false;

        isChangeVideoFormat = false;

        VolumeValue = 0;

        PlayingTime = 0;

        VideoDuration = 0;

        CacheValue = 0;

        NetWorkSpeed = -1;

        pSonser = pSonserType.unknown;

        VelbebexCrossValue = 0.9f;


        // global:: names the MediaType enum type explicitly, since this class also has a field
        // called MediaType.
        MediaType = global::MediaType.PVR_MEDIA_3D;

        LockingState = false;
        lark2posErro = new UnityEngine.Vector3(0, 0, 0);

        viewlockflag = false;

        _ViewLocktype = ViewLocktype.x;

        showController = true;
    }

    /// <summary>
    /// Clears only the position, duration, buffer percentage and speed counters, leaving device,
    /// scene and lock fields as they are.
    /// </summary>
    public static void ResetPlayerData()
    {
        PlayingTime = 0;

        VideoDuration = 0;

        CacheValue = 0;

        NetWorkSpeed = 0;


    }

}
