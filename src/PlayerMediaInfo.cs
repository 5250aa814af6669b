using UnityEngine;
using System;
using System.Collections;
public enum ProjectionType
{
    MONO = 1,
    PERSPECTIVE,
    PVR_PRJ_180_3D_LEFTRIGHT,
    PVR_PRJ_180_3D_RIGHTLEFT,
    PVR_PRJ_180_3D_UPDOWN,
    PVR_PRJ_180_3D_DOWNUP,
    PVR_PRJ_180,
    PVR_PRJ_360_3D_TOPBOTTOM,
    PVR_PRJ_360_3D_BOTTOMTOP,
    PVR_PRJ_360_3D_LEFTRIGHT,
    PVR_PRJ_360_3D_RIGHTLEFT,
    PVR_PRJ_360
};

public enum VideoEyeStereoMode
{
    mono = 0,   //默认
    left = 1,   //player将根据设置切换为左眼媒体
    right = 2,  //player将根据设置切换为右眼媒体
}

#if false // the other version's MovieType: MovieType.cs is the one built
public enum MovieType//"movie/360","movie/180","movie/3D180","movie/3D360","movelist/360","movelist/180","3D180","3D360","config"
{
    PVR_MOVIE_360 = 1,
    PVR_MOVIE_180,
    PVR_MOVIE_3D180_LEFTRIGHT,
    PVR_MOVIE_3D180_RIGHTLEFT,
    PVR_MOVIE_3D180_UPDOWN,
    PVR_MOVIE_3D180_DOWNUP,
    PVR_MOVIE_3D360_LEFTRIGHT,
    PVR_MOVIE_3D360_RIGHTLEFT,
    PVR_MOVIE_3D360_UPDOWN,
    PVR_MOVIE_3D360_DOWNUP,

    PVR_MOVIE_INVALID = 0
};
#endif

public enum MovieModel//"movie电影模式，independent文件夹模式独立"
{
    MovieModel_movie = 1,
    MovieModel_independent
};

public class PlayerMediaInfo : MonoBehaviour
{
    private bool isInit = false;
    private string[] CurrentPlayingVideoAttr;
    public static string MediaName;
    public static string URL;
    /// <summary>
    /// Defaults apply until real media data replaces them.
    /// </summary>
    public static int MediaWidth = 1280;
    public static int MediaHeight = 720;
    /// <summary>
    /// -1 marks no resume position yet.
    /// </summary>
    public static long InitplayedTime = -1;
    public static int VedioDuration = -1;
    public static MovieType VideoType;
    public static PlayerMediaInfo instance;

    private void Init()
    {
        // Guards against reading the attributes more than once per component.
        if (!isInit)
        {
            getCurrentPlayingVideoAttr();
            isInit = true;
        }
    }

    /// <summary>
    /// 获取视频属性
    /// </summary>
    /// <returns></returns>
    public void getCurrentPlayingVideoAttr()
    {
        VelbebexDebug.Log("[kasey] getNowPlayUriAttr");
        PicoUnityActivity.CallObjectMethod(ref CurrentPlayingVideoAttr, "getNowPlayUriAttr");
    }

    /// <summary>
    /// The first attribute is the address's kind: local, cloud or unknown.
    /// </summary>
    public bool IsLocalMediaResource()
    {
        return CurrentPlayingVideoAttr != null && "local".Equals(CurrentPlayingVideoAttr[0]);
    }

    /// <summary>
    /// The fifth attribute names the video's provider.
    /// </summary>
    public bool IsZenvidexMediaResource()
    {
        return CurrentPlayingVideoAttr != null && CurrentPlayingVideoAttr.Length > 4 && ModelTools.PROVIDER_ZENVIDEX.Equals(CurrentPlayingVideoAttr[4]);
    }

    public IEnumerator UpdateMediaInfo()
    {
        Init();
        VelbebexDebug.Log("[kasey] UpdateMediaInfo");
        // Waits one frame before reading the attributes, so values set during that frame are
        // picked up.
        yield return 0;
        // Expects index 1 as the address, 2 as the name and 3 as the resume time; with fewer than
        // four entries the static fields keep their old values.
        if (CurrentPlayingVideoAttr != null && CurrentPlayingVideoAttr.Length >= 4)
        {
            MediaName = CurrentPlayingVideoAttr[2];
            URL = CurrentPlayingVideoAttr[1];
            // Parsed as double and truncated, so "12.9" becomes 12; a non-numeric value throws
            // FormatException and ends the coroutine before instance is set.
            InitplayedTime = (long)Convert.ToDouble(CurrentPlayingVideoAttr[3]);
            VelbebexDebug.Log("[kasey] URL:" + MediaName + "  " + CurrentPlayingVideoAttr[1]);
            VelbebexDebug.Log("[kasey] MediaName:" + MediaName + "  " + CurrentPlayingVideoAttr[2]);
            VelbebexDebug.Log("[kasey] VideoType:" + InitplayedTime + "  " + CurrentPlayingVideoAttr[0]);
            VelbebexDebug.Log("[kasey] InitplayedTimeInitplayedTime:" + InitplayedTime + "  " + CurrentPlayingVideoAttr[3]);
        }
        else
        {
            VelbebexDebug.LogError("[kasey] the attr lenght is less then five");
        }
        instance = this;
    }
}
