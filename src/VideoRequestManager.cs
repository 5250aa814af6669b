/*
 * Gives the app one shared entry point for video data requests. Most methods copy their arguments
 * into a request object, turning page and limit into decimal strings, and call StartASync; this
 * class does not handle those replies. The fly-screen path is handled here: GetLocalVideoList
 * branches on IOSAPI.FlyScreenMark, and GetFlyScreenList or ConnectionFlyScreen send an HTTP GET
 * to a base URL plus "/list", answered by DecodeMessage1 or DecodeMessage2. On success both set
 * FlyScreenMark to 1 and pass the parsed list to WingVideoDataManager. On failure the first falls
 * back to the device socket service, and the second reports the scan as failed.
 */
using System;
using System.Collections.Generic;
using LitJson;
using BestHTTP;

public class VideoRequestManager : SingleTon<VideoRequestManager>
{
    public VideoRequestManager() { }

    #region 收藏及观看历史相关

    
    public void GetHomePageData()
    {
        GetHomePage getHomePage = new GetHomePage();
        getHomePage.StartASync();
    }

    public void GetThemeRelated()
    {
    }

    /// <summary>
    /// 获取最近收藏视频列表
    /// </summary>
    /// <param name="page">起始页</param>
    /// <param name="limit">每页拥有的</param>
    public void GetFavouriteVideoList(int page, int limit)
    {
        GetFavoriteVideo getFavoriteV = new GetFavoriteVideo();
        getFavoriteV.Limit = limit.ToString();
        getFavoriteV.Page = page.ToString();
        getFavoriteV.StartASync();
    }

    public void GetHistoryVideoList(int page, int limit)
    {
        GetHistoryVideo getHistoryVideo = new GetHistoryVideo();
        getHistoryVideo.Limit = limit.ToString();
        getHistoryVideo.Page = page.ToString();
        getHistoryVideo.StartASync();
    }

    public void GetLocalHistoryList()
    {
        VelbebexDebug.Log("GetLocalHistoryList QueryAllHistory0");
        // Reads local history through WingVideoDataManager instead of sending a request.
        SingleTon<WingVideoDataManager>.Instance.GetLocalHistoryVideoData();
    }
    public void GetLocalVideoList()
    {
        // Shown for every sub type; in this class only the failure paths of DecodeMessage2 hide it
        // again. Sub types other than "phone" and "fly" do nothing after this.
        SDKNative.loading.SetActive(true);
        if (SingletonForInstance<MovieData>.Instance.SubVideoType == "phone")
        {
            SDKNative.DeviceAPI.ScanLocalVideo(0);
        }
        else if (SingletonForInstance<MovieData>.Instance.SubVideoType == "fly")
        {
            VelbebexDebug.Log("GetLocalVideoList----IOSAPI.FlyScreenMark=" + IOSAPI.FlyScreenMark);
            // Mark 1 is set after a successful fly-screen fetch, so that case only fires the
            // OnGetDataInfo callback when one is set. Mark 2 reuses the cached
            // IOSAPI.FlyScreenUrl. Marks 0 and 3 both ask the device for a URL, with 3 first
            // sending FlyscreenScanFail. Other values do nothing.
            switch (IOSAPI.FlyScreenMark)
            {
                case 0:
                    //从SDK获取Url地址：如果没有地址去请求
                    GetFlyScreenList();
                    break;
                case 1:
                    if (SingletonForInstance<MovieData>.Instance.OnGetDataInfo != null)
                    {
                       SingletonForInstance<MovieData>.Instance.OnGetDataInfo();
                    }
                    break;
                case 2:
                    ConnectionFlyScreen(IOSAPI.FlyScreenUrl);
                    break;
                case 3:
                    SingleTon<MsgManager>.Instance.SendMsg(MsgID.FlyscreenScanFail, null);
                    // The indicator is shown again after the failure message and before the retry.
                    SDKNative.loading.SetActive(true);
                    GetFlyScreenList();  //第二次去获取Url
                    break;
            }
        }
    }

    public void GetFlyScreenList()
    {
        // With no URL from the device, the socket service is started instead of a request.
        string websitePath = SDKNative.DeviceAPI.getFlyScreenConnectUrlStr();
        VelbebexDebug.Log(" flyscreen url " + websitePath);
        if (!string.IsNullOrEmpty(websitePath))
        {
            // Cached before sending, so case 2 of GetLocalVideoList can later reconnect to the
            // same address through ConnectionFlyScreen.
            IOSAPI.FlyScreenUrl = websitePath;
            // The connect step may take 10 seconds and the whole request 20. new Uri throws if the
            // base string plus "/list" is not an absolute URI.
            HTTPRequest request = new HTTPRequest(new Uri(websitePath + "/list"), HTTPMethods.Get, DecodeMessage1) { Timeout = TimeSpan.FromSeconds(20), ConnectTimeout = TimeSpan.FromSeconds(10) };
            request.Send();
        }
        else
        {
            VelbebexDebug.Log(" flyscreen url为空：去请求startFlyScreenSocket");
            SDKNative.DeviceAPI.startFlyScreenSocket();  //主动去请求socket服务
        }
    }

    private void DecodeMessage1(HTTPRequest req, HTTPResponse resp)
    {
        // A null response goes to the socket fallback before the request state is looked at.
        if (resp == null)
        {
            VelbebexDebug.Log(" flyscreen url返回为空：去请求startFlyScreenSocket");
            SDKNative.DeviceAPI.startFlyScreenSocket();
            return;
        }

        switch (req.State)
        {
            // The request finished without any problem.
            case HTTPRequestStates.Finished:
                // A finished request with a non-success status also falls back to the socket
                // service, and logs the status, message and body.
                if (!resp.IsSuccess)
                {
                    SDKNative.DeviceAPI.startFlyScreenSocket();
                    VelbebexDebug.LogWarning("flyscreen url连接失败->DecodeMessage1-> statusCode= " + resp.StatusCode +
                                         " Message= " + resp.Message + "result= " + resp.DataAsText);
                }
                else
                {
                    // Marking 1 makes the next GetLocalVideoList call fire OnGetDataInfo instead
                    // of fetching again.
                    IOSAPI.FlyScreenMark = 1;  //飞屏数据获取成功
                    VelbebexDebug.Log(" flyscreen url连接成功 ");
                    DispatchResult(resp.DataAsText);
                }
                break;

            // Connection Timed Out or timed out
            case HTTPRequestStates.ConnectionTimedOut:
            case HTTPRequestStates.TimedOut:
                VelbebexDebug.LogWarning("flyscreen url连接失败：onDataCallback->Processing the request Timed Out!");
                SDKNative.DeviceAPI.startFlyScreenSocket();
                break;

            // Any other state is only logged: there is no socket fallback, and FlyScreenMark is
            // left as it was.
            default:
                VelbebexDebug.LogError("flyscreen url连接失败->DecodeMessage1->Unknown Error!");
                break;
        }
    }

    //在SDK请求到Url地址后，去请求数据
    public void ConnectionFlyScreen(string url)
    {
        VelbebexDebug.Log("飞屏去获取数据：" + url);
        // Stored before sending, as in GetFlyScreenList, whether or not the request succeeds.
        IOSAPI.FlyScreenUrl = url; //缓存一下Url
        HTTPRequest request = new HTTPRequest(new Uri(url + "/list"), HTTPMethods.Get, DecodeMessage2) { Timeout = TimeSpan.FromSeconds(20), ConnectTimeout = TimeSpan.FromSeconds(10) };
        request.Send();
    }

    private void DecodeMessage2(HTTPRequest req, HTTPResponse resp)
    {
        // Unlike DecodeMessage1, failures here do not fall back to the socket service. Each
        // handled failure hides loading, shows the scan-failed toast and sends FlyscreenScanFail.
        if (resp == null)
        {
            SDKNative.loading.SetActive(false);
            SingleTon<WingToastManager>.Instance.Show(Localization.Get("Flyscreen_Scan_Fail"),true);
            SingleTon<MsgManager>.Instance.SendMsg(MsgID.FlyscreenScanFail, null);
            return;
        }
        switch (req.State)
        {
            // The request finished without any problem.
            case HTTPRequestStates.Finished:
                if (!resp.IsSuccess)
                {
                    SDKNative.loading.SetActive(false);
                    SingleTon<WingToastManager>.Instance.Show(Localization.Get("Flyscreen_Scan_Fail"), true);
                    SingleTon<MsgManager>.Instance.SendMsg(MsgID.FlyscreenScanFail, null);
                    VelbebexDebug.LogWarning("GetFlyScreenList->DecodeMessage2-> statusCode= " + resp.StatusCode +
                                         " Message= " + resp.Message + "result= " + resp.DataAsText);
                }
                else
                {
                    // Same success handling as DecodeMessage1; the loading indicator is not hidden
                    // here.
                    IOSAPI.FlyScreenMark = 1;
                    DispatchResult(resp.DataAsText);
                }
                break;

            // Connection Timed Out or timed out
            case HTTPRequestStates.ConnectionTimedOut:
            case HTTPRequestStates.TimedOut:
                VelbebexDebug.LogWarning("onDataCallback->Processing the request Timed Out!");
                SDKNative.loading.SetActive(false);
                SingleTon<WingToastManager>.Instance.Show(Localization.Get("Flyscreen_Scan_Fail"), true);
                SingleTon<MsgManager>.Instance.SendMsg(MsgID.FlyscreenScanFail, null);
                break;

            // Other states are only logged, leaving the loading indicator shown.
            default:
                VelbebexDebug.LogError("GetFlyScreenList->DecodeMessage2->Unknown Error!");
                break;
        }
    }
    private void DispatchResult(string result)
    {
        // Both decoders route a successful body through this one parse and hand-off.
        List<LocalVideoModel> localVideoModels = JsonDataUtil.ParseFlyScreenVideoData(result);
        WingVideoDataManager.onGetFlyscreenVideoData(localVideoModels);
    }
    #endregion

    #region 视频相关

    /// <summary>
    /// 获取视频列表。
    /// </summary>
    /// <param name="style">Style.</param>
    /// <param name="page">Page.</param>
    /// <param name="limit">Limit.</param>
    public void GetNetVideoList(string style, int page, int limit)
    {
        GetBaseCategoryMedia getBaseCate = new GetBaseCategoryMedia();
        // The style is appended to the request's existing Tag after a comma and is also used as
        // the category id: Tag "t" with style "5" becomes "t,5".
        getBaseCate.Tag = getBaseCate.Tag + "," + style;
        getBaseCate.CategoryId = style;
        getBaseCate.Limit = limit.ToString();
        getBaseCate.Page = page.ToString();
        getBaseCate.StartASync();
    }

    public void GetThemeVideoList(string style, int page, int limit)
    {
        GetBaseThemeMedia getBaseThemeMedia = new GetBaseThemeMedia();
        // Here the style string is the theme id.
        getBaseThemeMedia.Tid = style;
        getBaseThemeMedia.Limit = limit.ToString();
        getBaseThemeMedia.Page = page.ToString();
        getBaseThemeMedia.StartASync();
    }

    /// <summary>
    /// 添加视频收藏。
    /// </summary>
    /// <param name="mid">Mid.</param>
    public void AddFavoriteVideo(string mid)
    {
        AddMediumFavorite addFavoriteV = new AddMediumFavorite();
        addFavoriteV.MediumId = mid;
        addFavoriteV.StartASync();
    }

    public void DelFavoriteVideo(string mid)
    {
        // The id goes into WingVideoDataManager.DelMark before the request starts, so it is
        // already set when the reply comes. A second delete started before that reply overwrites
        // it.
        SingleTon<WingVideoDataManager>.Instance.DelMark = mid;
        DelMediumFavorite delFavoriteVideo = new DelMediumFavorite();
        delFavoriteVideo.MediumId = mid;
        delFavoriteVideo.StartASync();
    }

    /// <summary>
    /// 添加视频观看历史。
    /// </summary>
    /// <param name="mid">Mid.</param>
    /// <param name="mediumItemId">Mid.</param>
    /// <param name="playedTime">Mid.</param>
    public void AddHistoryVideo(string mid, string mediumItemId = null,string playedTime = null)
    {
        // mediumItemId and playedTime default to null and are passed on unchanged.
        AddMediumHistory addHistoryV = new AddMediumHistory();
        addHistoryV.MediumId = mid;
        addHistoryV.MediumItemId = mediumItemId;
        addHistoryV.Playtime = playedTime;
        addHistoryV.StartASync();
    }

    public void DelHistoryVideo(string mid)
    {
        // Same DelMark field as DelFavoriteVideo, so a history delete and a favorite delete in
        // flight at once overwrite each other's id.
        SingleTon<WingVideoDataManager>.Instance.DelMark = mid;
        DelMediumHistory delHistoryVideo = new DelMediumHistory();
        delHistoryVideo.MediumId = mid;
        delHistoryVideo.StartASync();
    }

    /// <summary>
    /// 视频搜索
    /// </summary>
    /// <param name="keyWord">关键词</param>
    /// <param name="page">页码</param>
    /// <param name="limit">页大小</param>
    public void GetVoiceSearchVideoList(string keyWord, int page, int limit)
    {
        GetVoiceSearchVideo getVoiceVideo = new GetVoiceSearchVideo();
        getVoiceVideo.Page = page.ToString();
        getVoiceVideo.Limit = limit.ToString();
        getVoiceVideo.KeyWord = keyWord;
        getVoiceVideo.StartASync();
    }

    public void GetSearchVideoList(string keyWord, int page, int limit)
    {
        // Same fields as GetVoiceSearchVideoList; only the request type differs.
        GetSearchVideo getVoiceVideo = new GetSearchVideo();
        getVoiceVideo.Page = page.ToString();
        getVoiceVideo.Limit = limit.ToString();
        getVoiceVideo.KeyWord = keyWord;
        getVoiceVideo.StartASync();
    }

    public void GetKeyWordMuch(string keyWord, int page, int pageCount)
    {
    }

    /**
     * 查询热搜视频
     */
    public void GetHotSearchMedia(int page = 1, int limit = 4)
    {
        // With no arguments, this asks for page 1 with 4 items.
        GetHotSearchMedia getHotMedia = new GetHotSearchMedia();
        getHotMedia.Page = page.ToString();
        getHotMedia.Limit = limit.ToString();
        getHotMedia.StartASync();
    }

    public void GetMedium(string mediumId)
    {
        GetBaseMedium getMedium = new GetBaseMedium();
        getMedium.MediumId = mediumId;
        getMedium.StartASync();
    }

    public void GetMediaItems(string mediumId, int page, int limit)
    {
        GetBaseMediaItems getMediumItem = new GetBaseMediaItems();
        getMediumItem.MediumId = mediumId;
        getMediumItem.Page = page.ToString();
        // Page 0 leaves Limit unset, so the request keeps its own default; page 1 with limit 20
        // sends "20".
        if (page != 0)
        {
            getMediumItem.Limit = limit.ToString();
        }
        getMediumItem.StartASync();
    }

    public void GetUserMediaInfo(string mediumId)
    {
        GetUserMediaInfo getUserMedia = new GetUserMediaInfo();
        getUserMedia.MediumId = mediumId;
        getUserMedia.StartASync();
    }

    public void GetFeaturedMedia()
    {
        GetFeaturedMedia getFeatureMedia = new GetFeaturedMedia();
        getFeatureMedia.StartASync();
    }
    #endregion
}
