/*
 * Fetches video lists, home-page items, favorites, history and category ids, and hands the results
 * back through static delegates. Every request carries a key string that encodes a
 * VideoStateModel. GetVideoList decodes the key to choose a VideoNetApi call or a local list call.
 * The HTTP reply comes back through the shared VideoNetApi.onDataCallback event, where the key is
 * read from the request tag and decoded again to pick the parser and delegate. Failures reach
 * listeners as negative message codes in place of data, and Destroy unhooks the instance from that
 * static event.
 */
using System;
using System.Collections.Generic;
using BestHTTP;
using LitJson;
using UnityEngine;

public class VideoDataManager
{
    /// <summary>
    /// Listeners get the request key back, so they can match each reply to its request. msg carries
    /// a status code, and the failures set in this class use negative values.
    /// </summary>
    public delegate void GetVideoData(string key, List<MVideoModel> videoList, bool hasMoreData, int msg);

    public delegate void GetHomeData(string key, List<HomeItemModel> list, int msg);

    public delegate void AddDelegate(string key,string result,int number,int msg);

    /// <summary>
    /// These static delegates are shared by every instance, so any listener set here hears replies
    /// from all of them.
    /// </summary>
    public static AddDelegate onAddFavoriteResult;

    public delegate void DelDelegate(string key, string result, int msg);

    public static DelDelegate onDelFavoriteResult;

    public delegate void GetCatorygID(string key, string result, int msg);

    public static GetCatorygID onGetCatorygID;

    public static GetVideoData onGetVideoData;

    public static GetHomeData onGetHomeData;
    private VideoNetApi videoAPI;
    /// <summary>
    /// Holds the key of the most recent GetVideoList call. Local list replies are reported under
    /// this key rather than under the key inside the reply.
    /// </summary>
    private string lastRequestKey = null;

    public VideoDataManager()
    {
        videoAPI = new VideoNetApi();
        // The callback event is static, so every instance subscribes and each one receives every
        // reply until Destroy removes it.
        VideoNetApi.onDataCallback += onDataCallback;

        //Time how long it took to finish the request
        SetTimeOut(20);

        //Set connection timeout 
        SetConnectTimeOut(15);
    }

    /**
     * Set the http timeout，time unit：s
     */
    public void SetTimeOut(double timeOutS)
    {
        // Timeouts are in seconds; the constructor sets 20 for the whole request and 15 for
        // connecting.
        videoAPI.TimeOut = timeOutS;
    }
    /**
     * Set the http connection timeout，time unit：s
     */
    public void SetConnectTimeOut(double connectTimeoutS)
    {
        videoAPI.ConnectTimeOut = connectTimeoutS;
    }

    /**Request the video list
	*key  State tag after the key compression
	*styleId  Style/subject/classification
	*limit  The number of pictures per page
	*page  Number of pages
	*/
    public void GetVideoList(string key, string styleId, string limit, string page)
    {
        // A key that cannot be decoded is dropped with only a warning, and no delegate is called.
        VideoStateModel stateTagModel = StringUtil.StringToStateTagModel(key);
        if (stateTagModel == null)
        {
            Debug.LogWarning("GetVideoList-> stateTagModel is null ");
            return;
        }

        string type = stateTagModel.type;

        // The key is recorded before dispatch, so a later local reply can be reported under it.
        lastRequestKey = key;

        Debug.Log("GetVideoList-> ----type: " + type);

        // Home and local types have their own paths, favourite and history use the user endpoints,
        // and Download does nothing. Any other type is sent as a network category request using
        // the decoded style.
        switch (type)
        {
            case "HomePage":
                GetHomePageVideoList(key);
                break;
            case "localVideo":
                GetLocalVideoList(key);
                break;
            case "Favourite":
                videoAPI.getUserFavoriteMedia(key, limit, page);
                break;
            case "History":
                videoAPI.getUserHistoryMedia(key, string.Empty, limit, page);
                break;
            case "Download":
                // Do nothing for now.
                break;
            default:
                GetNetVideoList(key, stateTagModel.style, limit, page);
                break;
        }
    }

    private void GetHomePageVideoList(string key)
    {
        videoAPI.getHomePage(key);
    }

    //Request network
    private void GetNetVideoList(string key, string styleId, string limit, string page)
    {
        Debug.Log("GetNetVideoList->111 before= ");
        int netStatus = ObjectInstanceUtil.GetNetStatus();
        Debug.Log("GetNetVideoList->111 netStatus= " + netStatus);
        // A status of -1 short-circuits with code -102 and no data, and no HTTP request is made.
        if (netStatus == -1)
        {
            Debug.LogWarning("GetNetVideoList-> netStatus= " + netStatus);

            if (onGetVideoData != null)
            {
                onGetVideoData(key, null, true, -102);
            }

            return;
        }

        videoAPI.getCategoryMediaAsynchronous(key, styleId, limit, page);
    }

    //Request myVideo
    private void GetMineVideoList(string key,string styleId, string limit, string page)
    {
        // The user endpoint is chosen by style name. An unmatched style sends nothing, and catch
        // reports code -107.
        if (styleId.Equals("history"))
        {
            videoAPI.getUserHistoryMedia(key, string.Empty, limit, page);
        }
        else if (styleId.Equals("collect"))
        {
            videoAPI.getUserFavoriteMedia(key, limit, page);
        }
        else if (styleId.Equals("catch"))//Temporarily no
        {
            onGetVideoData(key, null, true, -107);
        }
    }

    private void GetLocalVideoList(string key)
    {
        GetLocalListFromAndroidAsync(key);
    }

    public void AddFavorite(string key,string mid)
    {
        // Without a logged-in user no request is made, and listeners get mid "0", count 0 and code
        // -104.
        if (UserData.IsUserLogin)
        {
            videoAPI.addMediumFavorite(key, mid);
        }
        else if (onAddFavoriteResult != null)
        {
            onAddFavoriteResult(key, "0", 0, -104);
        }
    }
    public void DelFavorite(string key, string mid)
    {
        if (UserData.IsUserLogin)
        {
            videoAPI.deleteMediumFavorite(key, mid);
        }
        else if (onDelFavoriteResult != null)
        {
            onDelFavoriteResult(key, "0", -104);
        }
    }

    /// <summary>
    /// History additions have no result delegate; DispatchResult only logs their reply.
    /// </summary>
    public void AddHistory(string key, string mid)
    {
        videoAPI.addMediumHistory(key, mid);
    }
    public void GetCategoryID(string key)
    {
        videoAPI.getCategoryID(key);
    }

    private void GetLocalListFromAndroidAsync(string key)
    {
        bool hasFetchAll = false;
        int msg = 0;
        List<MVideoModel> dataList = new List<MVideoModel>();
        string jsonStr = null;

        VideoStateModel stateTagModel = StringUtil.StringToStateTagModel(key);
        if (stateTagModel == null)
        {
            Debug.LogWarning("PauseCommonVideoData-> stateTagModel is null ");
            hasFetchAll = true;
            msg = -108;
            if (onGetVideoData != null)
            {
                onGetVideoData(key, null, hasFetchAll, msg);
            }
            return;
        }

        Debug.Log("GetListFromAndroidAsync->request key : " + key);

        bool invokeSucceed = false;
        string retObjStr = null;
        // The System style asks the native activity for all videos using the key alone. Any other
        // style is passed along with the key to getVelbebexVideoList.
        if (!"System".Equals(stateTagModel.style))
        {
            invokeSucceed = PicoUnityActivity.CallObjectMethod<String>(ref retObjStr, "getVelbebexVideoList", stateTagModel.style, key);
        }
        else//请求所有视频
        {
            invokeSucceed = PicoUnityActivity.CallObjectMethod<String>(ref retObjStr, "getVideoListJson", key);
        }
    }

    public void onDataCallback(HTTPRequest req, HTTPResponse resp)
    {
        int msg = 0;
        // The key travels as the request's Tag, and that is how each reply is routed back to the
        // right parser and delegate.
        string key = req.Tag as string;

        switch (req.State)
        {
            case HTTPRequestStates.Finished:
                // A finished request is dispatched as code 0 even with a failing status: the body
                // still goes to the parser.
                if (!resp.IsSuccess)
                {
                    Debug.LogWarning("onDataCallback-> statusCode= " + resp.StatusCode + " Message= " + resp.Message + "result= " + resp.DataAsText);
                }
                DispatchResult(key, resp.DataAsText, msg);
                break;
            case HTTPRequestStates.Error:
                Debug.LogWarning("onDataCallback->Request Finished with Error! " +
                                 (req.Exception != null
                                     ? (req.Exception.Message + "\n" + req.Exception.StackTrace)
                                     : "No Exception"));
                // Each failure state maps to its own code (-102, -117, -118 or -119) and passes
                // null data.
                msg = -102;
                DispatchResult(key, null, msg);
                break;
            case HTTPRequestStates.Aborted:
                Debug.LogWarning("onDataCallback->Request Aborted!");
                msg = -117;
                DispatchResult(key, null, msg);
                break;
            case HTTPRequestStates.ConnectionTimedOut:
                Debug.LogWarning("onDataCallback->Connection Timed Out!");
                msg = -118;
                DispatchResult(key, null, msg);
                break;
            case HTTPRequestStates.TimedOut:
                Debug.LogWarning("onDataCallback->Processing the request Timed Out!");

                msg = -119;
                DispatchResult(key, null, msg);
                break;
            // Other states are only logged, and no listener hears about the request.
            default:
                Debug.LogError("onDataCallback->Unknown Error!");
                break;
        }
    }

    //The data to be distributed
    private void DispatchResult(string key, string result, int msg)
    {
        Debug.Log("DispatchRequest->this is callback of key: " + key);
        bool hasFetchAll = false;
        int msg1 = 0;
        VideoStateModel stateTagModel = StringUtil.StringToStateTagModel(key);
        if (stateTagModel == null)
        {
            Debug.LogWarning("DispatchRequest-> stateTagModel is null ");
            hasFetchAll = true;
            msg1 = -108;

            return;
        }

        // Routing uses the type decoded from the key, so add, delete, history and category-id
        // replies need keys carrying those types. localVideo and Download replies are ignored.
        switch (stateTagModel.type)
        {
            case "HomePage":
                DispatchHomeData(key, result, msg);
                break;
            case "localVideo":
                break;
            case "Favourite":
                DispatchOnlineData(key, result, msg);
                break;
            case "History":
                DispatchOnlineData(key, result, msg);
                break;
            case "Download":
                break;
            case "AddFavorite":
                DispatchAddFavoriteData(key, result, msg);
                break;
            case "DelFavorite":
                DispatchDelFacoriteData(key, result, msg);
                break;
            case "AddHistory":
                Debug.Log("Add to history successful !");
                break;
            case "GetCategoryID":
                DispatchGetCategoryIdData(key, result, msg);
                break;
            default:
                DispatchOnlineData(key, result, msg);
                break;

        }
    }

    //The data to be distributed: the collection of movies
    private void DispatchDelFacoriteData(string key, string result, int msg)
    {
        int thirdRet = 0;
        String mid= "0";

        // The parser fills mid and the code only for a completed request. A transport failure
        // becomes -120 with mid "0".
        if (msg == 0)
        {
            bool hasMoreData = JsonDataUtil.PauseDelFavoriteVideo(result,  out mid, out thirdRet);
        }
        else
        {
            thirdRet = -120;
        }
        if (onDelFavoriteResult != null)
        {
            onDelFavoriteResult(key, mid, thirdRet);
        }
    }
    //The data to be distributed: the collection of movies
    private void DispatchAddFavoriteData(string key, string result, int msg)
    {
        int thirdRet = 0;
        String mid = "0";
        int number = 0;
        if (msg == 0)
        {
            bool hasMoreData = JsonDataUtil.PauseAddFavoriteVideo(result, out mid, out number, out thirdRet);
        }
        else
        {
            // A failed add request reports -114 and a zero count.
            thirdRet = -114;
        }
        if (onAddFavoriteResult != null)
        {
            onAddFavoriteResult(key, mid, number, thirdRet);
        }
    }
    //Obtain category classification identifier
    private void DispatchGetCategoryIdData(string key, string result, int msg)
    {
        int thirdRet = 0;

        // The raw response text is passed through unparsed, and a transport failure replaces the
        // code.
        if (msg != 0)
        {
            thirdRet = msg;
        }
        if (onGetCatorygID != null)
        {
            onGetCatorygID(key, result, thirdRet);
        }
    }
    //The data to be allotted: HomePage
    private void DispatchHomeData(string key, string result, int msg)
    {
        int thirdRet = 0;

        // The home body is parsed even when the request failed and result is null. In that case
        // the transport code then overrides whatever the parser returned.
        List<HomeItemModel> dataList = JsonDataUtil.PauseHomePageVideoData(result, out thirdRet);

        if (msg != 0)
        {
            thirdRet = msg;
        }

        if (onGetHomeData != null)
        {
            onGetHomeData(key, dataList, thirdRet);
        }
    }

    //The data to be allotted: online video
    private void DispatchOnlineData(string key, string result, int msg)
    {
        int thirdRet = 0;
        bool hasMoreData = false;
        List<MVideoModel> dataList = null;

        if (msg == 0)
        {
            dataList = JsonDataUtil.PauseNetVideoData(key, result, out hasMoreData, out thirdRet);
        }
        else
        {
            thirdRet = msg;
        }

        // Replies whose key VideoNetApi.IsValidRequest rejects are dropped without notice.
        if (onGetVideoData != null && IsValidRequest(key))
        {
            onGetVideoData(key, dataList, hasMoreData, thirdRet);
        }
    }

    public void DispatchLocalVideo(string jsonStr)
    {
        bool hasMoreData = false;
        int thirdRet = 0;

        // Null or empty JSON, a key that cannot be decoded and a parser exception all end the same
        // way: null data, hasMoreData true and code -112, reported under lastRequestKey.
        if (jsonStr == null || jsonStr.Equals(string.Empty))
        {
            Debug.LogWarning("DispatchLocalVideo->request :json is error！");
            hasMoreData = true;
            thirdRet = -112;
            Debug.Log("DispatchLocalVideo-> lastRequestKey: " + lastRequestKey);
            if (onGetVideoData != null)
            {
                onGetVideoData(lastRequestKey, null, hasMoreData, thirdRet);
            }
            return;
        }

        JsonData jsonData = JsonMapper.ToObject(jsonStr);
        // The reply names its own key in a "Key" field. That key sets the parser state, while
        // listeners still get lastRequestKey.
        JsonData keyObj = jsonData["Key"];
        string key = keyObj.ToString();
        Debug.Log("DispatchLocalVideo-> reply json key : " + key);

        VideoStateModel stateModel = StringUtil.StringToStateTagModel(key);
        if (stateModel == null)
        {
            Debug.LogWarning("DispatchLocalVideo-> stateTagModel is null ");
            hasMoreData = true;
            thirdRet = -112;
            if (onGetVideoData != null)
            {
                onGetVideoData(lastRequestKey, null, hasMoreData, thirdRet);
            }
            return;
        }

        List<MVideoModel> dataList;
        try
        {
            // Parsing runs inside try, so a parser exception still produces a reply to listeners.
            dataList = JsonDataUtil.PauseLocalVideoData(stateModel, jsonStr, out hasMoreData, out thirdRet);
        }
        catch (System.Exception e)
        {
            Debug.LogWarning("DispatchLocalVideo->Exception calling method " + e);
            thirdRet = -112;
            hasMoreData = true;
            if (onGetVideoData != null)
            {
                onGetVideoData(lastRequestKey, null, hasMoreData, thirdRet);
            }
            return;
        }

        // An empty AllVideo result triggers one more local request with style System, and no
        // listener is called for the empty reply. The new style is not AllVideo, so this retry
        // happens at most once.
        if ("AllVideo".Equals(stateModel.style))
        {
            if (dataList == null || dataList.Count <= 0)
            {
                VideoStateModel stateModel2 = stateModel;
                stateModel2.style = "System";
                string key2 = StringUtil.StateTagModelToString(stateModel2);
                Debug.Log("DispatchLocalVideo-> repeat request key: " + key2);
                GetLocalListFromAndroidAsync(key2);
                return;
            }
        }

        if (onGetVideoData != null)
        {
            onGetVideoData(lastRequestKey, dataList, hasMoreData, thirdRet);
        }
    }

    private void printVideoModel(MVideoModel video)
    {
        Debug.Log("videomodel-----------------:");
        Debug.Log("ID: " + video.VideoModelID);
        Debug.Log("Name: " + video.VideoModelDisplayName);
        Debug.Log("Thumbnail: " + video.VideoModelThumbPath);
        Debug.Log("PlayUrl: " + video.VideoModelPlayUrl);
        Debug.Log("Type: " + video.VideoModelType);
        Debug.Log("PayType: " + video.VideoLeftLogo);
        Debug.Log("Intro: " + video.VideoModelDes);
    }

    /// <summary>
    /// Both helpers do nothing, or return false, when no API object exists.
    /// </summary>
    public void StopNetRequest(string key)
    {
        if (videoAPI != null)
        {
            videoAPI.StopNetRequest(key);
        }
    }

    //Check requirements, whether to discard
    public bool IsValidRequest(string key)
    {
        bool isValid = false;
        if (videoAPI != null)
        {
            isValid = videoAPI.IsValidRequest(key);
        }
        return isValid;
    }

    /**
     * Destroy network request,mainly clear event
     */
    public void Destroy()
    {
        // Until this runs, the static event keeps a reference to the instance, which keeps it
        // alive and still delivering to the static delegates.
        VideoNetApi.onDataCallback -= onDataCallback;
    }
}
