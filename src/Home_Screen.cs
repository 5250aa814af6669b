/*
 * Loads the home page video list. Every two-argument SetState call updates the title, but the rest
 * runs only when LastScreen is VideoHomeScreen. On that path ACTIVE posts the home page request
 * and HIDDEN hides the network dialog. ImageDownloaded receives every outcome of the request and
 * drops it if the current screen is no longer the home screen. On success it parses the JSON and
 * passes the list to HomeManager. A request error shows a toast. Either kind of timeout shows the
 * network dialog and subscribes onFresh, so a refresh from that dialog sends the request again.
 */
using UnityEngine;
using BestHTTP;
using System.Collections.Generic;
using System;

public class Home_Screen : BScreen
{
    void Start()
    {
        
    }

    public override void SetState(VelbebexElementState newState)
    {
        
    }

    public override void SetState(VelbebexElementState newState, ScreenType LastScreen)
    {
        TitleBarManager.updateTitleContent(Localization.Get("Movie_Home_Video"));
        // The localized title is set before this check, so it changes even when the call returns
        // early.
        if (LastScreen != ScreenType.VideoHomeScreen)
        {
            return;
        }
        base.SetState(newState, LastScreen);
        if (newState == VelbebexElementState.ACTIVE)
        {
            GetHomePagerData();
        }
        if (newState == VelbebexElementState.HIDDEN)
        {
            NetDialogManager.Instance.ShowDialog(false);
        }
    }

    public void GetHomePagerData()
    {
        // ImageDownloaded is the callback for every end state of the request, including errors and
        // timeouts, not just success.
        HTTPRequest request = new HTTPRequest(new Uri(NetConstant.baseURL + "getViewHomePageVr"), ImageDownloaded);
        request.MethodType = HTTPMethods.Post;
        request.AddField("apikey", NetConstant.apikey);

        LanguageManager lManagerManager = new LanguageManager();
        request.AddField("culture", lManagerManager.getCurrentLanguge());

        // The token field is added only when a token exists and the user is logged in; otherwise
        // the request is sent without it.
        if (UserData.Token != null && UserData.IsUserLogin)
        {
            request.AddField("token", UserData.Token);
        }

        // The connection must open within 10 seconds and the whole request must finish within 20.
        // These limits are reported as ConnectionTimedOut and TimedOut in ImageDownloaded.
        request.ConnectTimeout = TimeSpan.FromSeconds(10);
        request.Timeout = TimeSpan.FromSeconds(20);
        request.DisableCache = true;
        request.Send();
    }

    /// <summary>
    /// Subscribed by the timeout branches. It retries and then removes itself from onReFresh, so a
    /// later timeout has to subscribe it again.
    /// </summary>
    public void onFresh()
    {
        GetHomePagerData();
        NetDialogManager.onReFresh -= onFresh;
    }

    void ImageDownloaded(HTTPRequest req, HTTPResponse resp)
    {
        switch (req.State)
        {
            case HTTPRequestStates.Finished:
                // A response that arrives after the user has left the home screen is ignored, so
                // it cannot rebuild the list while another screen is shown.
                if (ScreenManager.Instance.CurrentScreenID != ScreenType.VideoHomeScreen)
                {
                    return;
                }
                if (resp.IsSuccess)
                {
                    int CODE = 0;

                    /*********此处添加动态生成界面的逻辑，不要添加其它逻辑，请在该方法外进行处理********/
                    string jsonResult = resp.DataAsText;
                    Debug.Log("JsonResult: " + jsonResult);

                    // CODE is an out value filled by the parser.
                    List<HomeItemModel> mhomelist = JsonDataUtil.PauseHomePageVideoData(jsonResult, out CODE);


                    // The parsed items are handed over before HomeManager.Init is called.
                    HomeManager.Instance.ShowVideoList_besthttp(mhomelist);
                    HomeManager.Instance.Init();

                }
                else
                {
                    Debug.LogWarning(string.Format("Request finished Successfully, but the server sent an error. Status Code: {0}-{1} Message: {2}",
                        resp.StatusCode, resp.Message, resp.DataAsText));
                }
                break;
            // The request finished with an unexpected error. The request's Exception property may contain more info about the error.
            case HTTPRequestStates.Error:
                if (ScreenManager.Instance.CurrentScreenID != ScreenType.VideoHomeScreen)
                {
                    return;
                }
                ToastManager.Instance.Show(-102);
                Debug.LogError("Request Finished with Error! " + (req.Exception != null ? (req.Exception.Message + "\n" + req.Exception.StackTrace) : "No Exception"));
                break;

            // The request aborted, initiated by the user.
            case HTTPRequestStates.Aborted:
                // Aborted is the only case that is logged without the current-screen check and
                // without any dialog or toast.
                Debug.LogWarning("Request Aborted!");
                break;

            // Connecting to the server is timed out.
            case HTTPRequestStates.ConnectionTimedOut:
                if (ScreenManager.Instance.CurrentScreenID != ScreenType.VideoHomeScreen)
                {
                    return;
                }
                // Shows the retry dialog and subscribes onFresh; onFresh unsubscribes itself after
                // it runs.
                NetDialogManager.Instance.ShowDialog(true);
                NetDialogManager.onReFresh += onFresh;
                Debug.LogError("Connection Timed Out!");
                break;

            // The request didn't finished in the given time.
            case HTTPRequestStates.TimedOut:
                if (ScreenManager.Instance.CurrentScreenID != ScreenType.VideoHomeScreen)
                {
                    return;
                }
                // Same handling as a connection timeout: show the dialog and retry through
                // onFresh.
                NetDialogManager.Instance.ShowDialog(true);
                NetDialogManager.onReFresh += onFresh;
                Debug.LogError("Processing the request Timed Out!");
                break;
        }
    }
}
