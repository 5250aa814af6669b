/*
 * Collects details of one video playback through the setters. When SendMessage runs in the player
 * scene, it combines them with values read from the play model and player state into a JSON list
 * of id/value pairs and sends it as a "videoPlay" event. Local playback is reported as "offline"
 * with recognition results, file format, size and decode type; the other accepted provider is
 * reported as "online" with movie type, membership and clarity. SendMessage ends by calling Reset,
 * so the setters must be called again for each playback. NestAgent sends other events built from
 * paired arguments.
 */
using LitJson;
using UnityEngine;

public class BigDataManager : SingleTon<BigDataManager>
{
    /// <summary>
    /// Start of playback as given by the caller; sent unchanged as "stm", and Reset sets it back to
    /// 0.
    /// </summary>
    private long mStartTime;
    /// <summary>
    /// Reset does not clear this, so the last clarity carries over to later reports until it is set
    /// again.
    /// </summary>
    private string mClarityType;
    /// <summary>
    /// Reset sets this to "smart"; it is sent as "deCode" only for local playback.
    /// </summary>
    private string mDecodeType;
    /// <summary>
    /// SendMessage does not read this or mLocalSize; videoFormat and videoSize come from the local
    /// video model instead.
    /// </summary>
    private string mLocalExtension;
    private long mLocalSize;
    /// <summary>
    /// Like mClarityType, this is not cleared by Reset.
    /// </summary>
    private string mScene;
    /// <summary>
    /// Holds labels from GetMovieType, so a type it does not map is stored as an empty string.
    /// </summary>
    private string mSmartResult;
    private string mManualResult;
    /// <summary>
    /// Sent as "size" only for the video types listed in SendMessage; Reset restores 1.
    /// </summary>
    private float mScreenSize;

    //搜索词获取方式
    public string SearchWord
    {
        get;
        set;
    }

    /// <summary>
    /// SendMessage calls this at its end. Before the first call, the strings are null and
    /// mScreenSize is 0 rather than these values.
    /// </summary>
    public void Reset()
    {
        mStartTime = 0;
        mDecodeType = "smart";
        mLocalExtension = string.Empty;
        mLocalSize = 0;
        mSmartResult = string.Empty;
        mManualResult = string.Empty;
        mScreenSize = 1f;
    }

    public void SetStartTime(long value)
    {
        mStartTime = value;
    }

    public void SetClarityType(string value)
    {
        mClarityType = value;
    }

    public void SetDecodeType(string value)
    {
        mDecodeType = value;
    }

    public void SetLocalExterntion(string value)
    {
        mLocalExtension = value;
    }

    public void SetLocalSize(long value)
    {
        mLocalSize = value;
    }

    public void SetSceneSelect(string value)
    {
        mScene = value;
    }

    public void SetSmartResult(MovieType videoType)
    {
        mSmartResult = GetMovieType(videoType);
    }

    public void SetManualResult(MovieType videoType)
    {
        mManualResult = GetMovieType(videoType);
    }

    public void SetScreenSize(float value)
    {
        mScreenSize = value;
    }

    public void SendMessage()
    {
        // Nothing is sent outside the player scene or without a play model; this early return also
        // skips Reset.
        if (SceneManager._sceneType != SceneManager.SceneTypePrefabs.player ||
            SingletonForInstance<MovieData>.Instance.PlayModel == null)
        {
            return;
        }
        var provider = SingletonForInstance<MovieData>.Instance.PlayModel.Provider;
        // Only the local and ZENVIDEX providers are reported; any other provider returns before
        // the payload is built.
        if (provider != MovieProvider.PVR_PROVIDER_LOCAL &&
            provider != MovieProvider.PVR_PROVIDER_ZENVIDEX &&
            provider != MovieProvider.PVR_PROVIDER_ZENVIDEX)
        {
            return;
        }
        // Stays "0" for local playback; the online branch replaces it with the model's Mid.
        var mId = "0";
        //Json对象
        var dataItem = new JsonData();
        var list = new JsonData();
        {
            var it = new JsonData();
            it["id"] = "stm";
            it["value"] = mStartTime.ToString();
            list.Add(it);
        }
        {
            var it = new JsonData();
            it["id"] = "etm";
            // End time in milliseconds since the Unix epoch. The epoch is converted to local time
            // to match DateTime.Now, and a tick is 100 ns, so dividing the tick difference by
            // 10000 gives milliseconds; for example, 25,000,000 ticks becomes 2500.
            var tempTimeStampQuene = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();
            it["value"] = ((System.DateTime.Now.Ticks - tempTimeStampQuene.Ticks) / 10000).ToString();
            list.Add(it);
        }
        {
            var it = new JsonData();
            it["id"] = "name";
            it["value"] = SingletonForInstance<MovieData>.Instance.PlayModel.Title;
            list.Add(it);
        }
        {
            var it = new JsonData();
            it["id"] = "tm";
            it["value"] = VelbebexData.PlayingTime.ToString();
            list.Add(it);
        }
        {
            var it = new JsonData();
            it["id"] = "complete";
            it["value"] = VelbebexData.VideoDuration.ToString();
            list.Add(it);
        }
        // The type is read from PlayerMediaInfo, not the play model. Only these types add size and
        // background; plain 180, 360 and the 3D360 layouts omit both.
        if (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_2D ||
            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D ||
            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D_UPDOWN ||
            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D_DOWNUP ||
            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D_RIGHTLEFT ||
            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_UPDOWN ||
            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_DOWNUP ||
            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_LEFTRIGHT ||
            PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_RIGHTLEFT)
        {
            {
                var it = new JsonData();
                it["id"] = "size";
                it["value"] = mScreenSize.ToString();
                list.Add(it);
            }
            {
                var it = new JsonData();
                it["id"] = "background";
                it["value"] = mScene;
                list.Add(it);
            }
        }

        // Becomes the event's second argument: "offline" for local playback, "online" for the
        // other provider.
        var dataName = string.Empty;
        if (provider == MovieProvider.PVR_PROVIDER_LOCAL)
        {
            dataName = "offline";
            {
                var it = new JsonData();
                it["id"] = "smartResult";
                it["value"] = mSmartResult;
                list.Add(it);
            }
            {
                var it = new JsonData();
                it["id"] = "manualResult";
                it["value"] = mManualResult;
                list.Add(it);
            }
            // videoFormat and videoSize are added only when the local model list exists, and
            // PlayIndex must be a valid index into it.
            if (SingletonForInstance<MovieData>.Instance.PlayerLocalVideoModels != null)
            {
                var model = SingletonForInstance<MovieData>.Instance.PlayerLocalVideoModels[LocalManager.Instance.PlayIndex];
                {
                    var it = new JsonData();
                    it["id"] = "videoFormat";
                    it["value"] = model.VideoModelExtension;
                    list.Add(it);
                }
                {
                    var it = new JsonData();
                    it["id"] = "videoSize";
                    it["value"] = model.VIDEOSIZE.ToString();
                    list.Add(it);
                }
            }
            {
                var it = new JsonData();
                it["id"] = "smartFormat";
                // smartFormat and videoSource are read from the device at send time, not stored by
                // the setters.
                it["value"] = SDKNative.DeviceAPI.getSmartFormat();
                list.Add(it);
            }
            {
                var it = new JsonData();
                it["id"] = "videoSource";
                it["value"] = SDKNative.DeviceAPI.getVideoSource();
                list.Add(it);
            }
            {
                var it = new JsonData();
                it["id"] = "deCode";
                it["value"] = mDecodeType;
                list.Add(it);
            }
        }
        else
        {
            dataName = "online";
            var model = SingletonForInstance<MovieData>.Instance.PlayModel;
            mId = model.Mid;
            {
                var it = new JsonData();
                it["id"] = "movieType";
                // Only exact 2D and 3D are named; every other type, including the stereo 3D
                // layouts, is reported as "VR".
                if (model.Movietype == MovieType.PVR_MOVIE_2D)
                {
                    it["value"] = "2D";
                } else if (model.Movietype == MovieType.PVR_MOVIE_3D)
                {
                    it["value"] = "3D";
                }
                else
                {
                    it["value"] = "VR";
                }
                list.Add(it);
            }
            {
                var it = new JsonData();
                it["id"] = "member";
                // A fee logo maps to "vip"; any other logo maps to "nonMember".
                it["value"] = model.Logo == LogoType.PVR_LOGO_FEE? "vip" : "nonMember";
                list.Add(it);
            }
            {
                var it = new JsonData();
                it["id"] = "clarity";
                it["value"] = mClarityType;
                list.Add(it);
            }
        }
        {
            var it = new JsonData();
            // mid is appended last in both branches.
            it["id"] = "mid";
            it["value"] = mId;
            list.Add(it);
        }

        dataItem["list"] = list;
        // The same JSON is logged and then sent; Reset afterwards clears per-playback state for
        // the next report.
        VelbebexDebug.Log("Event:" + dataItem.ToJson());
        SDKNative.DeviceAPI.OnClickEvent("videoPlay", dataName, dataItem.ToJson());
        Reset();
    }

    /// <summary>
    /// 嵌套上报
    /// </summary>
    /// <param name="eveng_id">上报字段</param>
    /// <param name="value">一级字段的值</param>
    /// <param name="args">二级字段的值，可带ID和值</param>
    public void NestAgent(string eveng_id, string value, params string[] args)
    {
        // args is read as id, value pairs, so its length must be even; for example,
        // ("a","1","b","2") gives [{id:a,value:1},{id:b,value:2}].
        var arg = new JsonData();
        var list = new JsonData();
        for (var i = 0; i < args.Length; i += 2)
        {
            var it = new JsonData();
            it["id"] = args[i];
            it["value"] = args[i + 1];
            list.Add(it);

        }
        arg["list"] = list;
        // With no pairs, the event is sent without a JSON argument, but the log line still prints
        // the JSON built above.
        if (args.Length == 0)
        {
            SDKNative.DeviceAPI.OnClickEvent(eveng_id, value);
        }
        else
        {
            SDKNative.DeviceAPI.OnClickEvent(eveng_id, value, arg.ToJson());
        }
        VelbebexDebug.Log("Event:" + value + "  " + arg.ToJson());
    }

    public string GetMovieType(MovieType type)
    {
        // Unlisted types return an empty string. The DOWNUP, LEFTRIGHT, RIGHTLEFT and UPDOWN
        // members without 3D in their names map to 3D360 labels.
        switch (type)
        {
            case MovieType.PVR_MOVIE_2D:
                return "2D";
            case MovieType.PVR_MOVIE_3D:
                return "3D";
            case MovieType.PVR_MOVIE_180:
                return "180";
            case MovieType.PVR_MOVIE_360:
                return "360";
            case MovieType.PVR_MOVIE_3D180_LEFTRIGHT:
                return "3D180LR";
            case MovieType.PVR_MOVIE_3D180_RIGHTLEFT:
                return "3D180RL";
            case MovieType.PVR_MOVIE_3D180_UPDOWN:
                return "3D180TB";
            case MovieType.PVR_MOVIE_3D180_DOWNUP:
                return "3D180BT";
            case MovieType.PVR_MOVIE_3D_DOWNUP:
                return "3DBT";
            case MovieType.PVR_MOVIE_3D_RIGHTLEFT:
                return "3DRL";
            case MovieType.PVR_MOVIE_3D_UPDOWN:
                return "3DTB";
            case MovieType.PVR_MOVIE_DOWNUP:
                return "3D360BT";
            case MovieType.PVR_MOVIE_LEFTRIGHT:
                return "3D360LR";
            case MovieType.PVR_MOVIE_RIGHTLEFT:
                return "3D360RL";
            case MovieType.PVR_MOVIE_UPDOWN:
                return "3D360TB";
            default:
                return string.Empty;
        }
    }
}
