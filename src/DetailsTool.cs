/*
 * Drives the video detail screen and wraps native download and playback calls. Start finds three
 * scene objects: the flat details view, the 360 details view and the download list. It stores them
 * in static fields so that the static methods Show, ShowDownloadlist, GotoDetails and HideALL can
 * switch between them; Show also remembers the current MVideoModel for setFavourite and play. The
 * download methods and play forward their arguments to PicoUnityActivity.CallObjectMethod. They
 * log when a call fails and turn native results into enum, float or bool values. TimeFormat and
 * setLableText are standalone display helpers.
 */
using UnityEngine;


public class DetailsTool : MonoBehaviour
{

    /// <summary>
    /// Powers of two matching the integer codes returned by the native getDownloadStatus call; the
    /// switch there compares them one value at a time.
    /// </summary>
    public enum DownloadStatus
    {
        //没有下载:1 下载中:2 下载暂停:4 下载完成:8	下载未知:16
        NotDownload = 1,
        Downloading = 2,
        DownloadPause = 4,
        DownloadCompleted = 8,
        DownloadUnknown = 16,
    }

    /// <summary>
    /// Shared by all static methods but set only in Start, so any static call made before a
    /// DetailsTool's Start has run sees null here.
    /// </summary>
    private static GameObject go = null;
    private static GameObject go360;
    private static GameObject downloadlist;
    /// <summary>
    /// Set by Show and read by setFavourite and play, so those two depend on Show having been
    /// called first.
    /// </summary>
    private static MVideoModel video;

    /// <summary>
    /// The paths are absolute scene paths under "UI Root/Movie/DetailUp"; renaming any object in
    /// that chain leaves the matching field null.
    /// </summary>
    void Start()
    {
        go = GameObject.Find("UI Root/Movie/DetailUp/Details");
        go360 = GameObject.Find("UI Root/Movie/DetailUp/Details360");
        downloadlist = GameObject.Find("UI Root/Movie/DetailUp/DownloadList");
    }

    void Update()
    {

    }

    /// <summary>
    /// Hides both detail views and shows the list for this video's ID. It leaves the remembered
    /// video unchanged, so setFavourite and play still act on the last video passed to Show.
    /// </summary>
    public static void ShowDownloadlist(MVideoModel videoModel)
    {
        ScreenManager.Instance.GoToScreen(ScreenManager.Instance.VideoUpDetailScreen);
        go.SetActive(false);
        go360.SetActive(false);
        if (!downloadlist.activeSelf)
        {
            downloadlist.SetActive(true);
        }

        DownloadList downloadListView = downloadlist.GetComponent<DownloadList>();
        downloadListView.showDownload(videoModel.VideoModelID.ToString());
    }

    public static void setFavourite(string flag)
    {
        video.IsCollected = flag;
        Debug.Log("Detailstool setFavourite  " + flag);
    }

    /// <summary>
    /// Remembers the video, then shows exactly one details view: the 360 view for 360 videos,
    /// otherwise the flat view.
    /// </summary>
    public static void Show(MVideoModel videoModel)
    {
        video = videoModel;
        ScreenManager.Instance.GoToScreen(ScreenManager.Instance.VideoUpDetailScreen);

        Debug.Log("DetailsTool--> Show()--> VideoModelID: " + videoModel.VideoModelID);
        Debug.Log("DetailsTool--> Show()--> Is360Video: " + videoModel.Is360Video);
        Debug.Log("DetailsTool--> Show()--> videoJsonData: " + videoModel.VideoMediaType);

        // All three views are hidden first, so the one the view method shows is not left alongside
        // a previous one.
        go.SetActive(false);
        go360.SetActive(false);
        downloadlist.SetActive(false);

        if (videoModel.Is360Video == true)
        {
            Details360 details360View = go360.GetComponent<Details360>();
            details360View.ShowDetails360(videoModel);
        }
        else
        {
            // Media types "1", "2" and "5" hand the flat view only the ID string; every other type
            // hands it the whole model.
            if (videoModel.VideoMediaType.Equals("1") || videoModel.VideoMediaType.Equals("2") || videoModel.VideoMediaType.Equals("5"))
            {
                Details360 detailsView = go.GetComponent<Details360>();
                detailsView.ShowDetails360(videoModel.VideoModelID.ToString());
            }
            else
            {
                Details360 detailsView = go.GetComponent<Details360>();
                detailsView.ShowDetails360(videoModel);
            }
        }
    }


    /// <summary>
    /// Re-enters the flat details view through gotoDetails360 and hides the download list through
    /// its own setVisbile rather than SetActive.
    /// </summary>
    public static void GotoDetails()
    {
        ScreenManager.Instance.GoToScreen(ScreenManager.Instance.VideoUpDetailScreen);
        Details360 detailsView = go.GetComponent<Details360>();
        detailsView.gotoDetails360();

        DownloadList downloadListView = downloadlist.GetComponent<DownloadList>();
        downloadListView.setVisbile(false);
    }

    /// <summary>
    /// Only views that are currently active get clearData before being deactivated; views that are
    /// already inactive are left untouched.
    /// </summary>
    public static void HideALL()
    {
        Debug.Log("DetailsTool HideALL !!!!!!!!!");
        if (go.activeSelf == true)
        {
            Details360 detailsView = go.GetComponent<Details360>();
            detailsView.clearData();
            go.SetActive(false);
        }
        if (go360.activeSelf == true)
        {
            Details360 details360View = go360.GetComponent<Details360>();
            details360View.clearData();
            go360.SetActive(false);
        }
        if (downloadlist.activeSelf)
        {
            DownloadList downloadListView = downloadlist.GetComponent<DownloadList>();
            downloadListView.clearData();
            downloadlist.SetActive(false);
        }
    }

    /// <summary>
    /// Formats whole seconds as minutes:seconds, padding seconds to two digits. For example, 7
    /// gives "00:07", 45 gives "00:45", 125 gives "2:05" and 3725 gives "62:05", because minutes
    /// are neither padded nor split into hours. int.Parse throws on text that is not an integer.
    /// </summary>
    public static string TimeFormat(string time)
    {
        int duration = int.Parse(time);
        if (duration < 10)
        {
            return "00:0" + duration;
        }
        else if (duration < 60)
        {
            return "00:" + duration;
        }
        else if (duration % 60 < 10)
        {
            return (duration / 60) + ":0" + (duration % 60);
        }
        else
        {
            return (duration / 60) + ":" + (duration % 60);
        }
    }

    /// <summary>
    /// Normalises provider to "zenvidex" or "velbebex"; any other value passes null to the native call.
    /// </summary>
    public static void startMission(string url, string Mid, string name, string imagelink, string provider, string width, string height, string mediaType, int duration, int is3D, int is360)
    {
        bool result = false;

        Debug.Log("getDownload  mid = " + Mid);
        string provider2 = null;
        if (provider.Equals("zenvidexServer") || provider.Equals("zenvidex"))
        {
            provider2 = "zenvidex";
        }
        else if (provider.Equals("velbebexServer") || provider.Equals("velbebex"))
        {
            provider2 = "velbebex";
        }
        // The returned bool only reports whether the native call went through; it is logged and
        // not returned.
        result = PicoUnityActivity.CallObjectMethod("startMission", url, Mid, name, imagelink, provider2, width, height, mediaType, duration, is3D, is360);

        if (!result)
        {
            Debug.Log("getDownload , there is something wrong with the function isDownloaded ...");
        }

    }

    /// <summary>
    /// Unlike the other overload, this one also passes itemid and forwards provider unchanged,
    /// without normalising it.
    /// </summary>
    public static void startMission(string url, string Mid, string itemid, string name, string imagelink, string provider, string width, string height, string mediaType, int duration, int is3D, int is360)
    {
        bool result = false;

        Debug.Log("getDownload  mid = " + Mid + " itemid = " + itemid);
        result = PicoUnityActivity.CallObjectMethod("startMission", url, Mid, itemid, name, imagelink, provider, width, height, mediaType, duration, is3D, is360);

        if (!result)
        {
            Debug.Log("getDownload , there is something wrong with the function isDownloaded ...");
        }

    }

    public static DownloadStatus getDownloadStatus(string mid)
    {
        // Preset to NotDownload, so a failed native call, which leaves status untouched, reads as
        // NotDownload.
        int status = (int)DownloadStatus.NotDownload;
        bool result = false;
        Debug.Log("getDownload  mid = " + mid);
        result = PicoUnityActivity.CallObjectMethod<int>(ref status, "getDownloadStatus", mid);

        if (!result)
        {
            Debug.Log("getDownloadStatus , there is something wrong with the function getDownloadStatus ...");
        }

        // A code outside the five enum values is logged and also reported as NotDownload, so
        // callers cannot tell it apart from a real NotDownload.
        switch (status)
        {
            case (int)DownloadStatus.NotDownload:
                return DownloadStatus.NotDownload;
            case (int)DownloadStatus.Downloading:
                return DownloadStatus.Downloading;
            case (int)DownloadStatus.DownloadPause:
                return DownloadStatus.DownloadPause;
            case (int)DownloadStatus.DownloadCompleted:
                return DownloadStatus.DownloadCompleted;
            case (int)DownloadStatus.DownloadUnknown:
                return DownloadStatus.DownloadUnknown;
            default:
                Debug.Log("getDownloadStatus return a wrong status !!!!!");
                return DownloadStatus.NotDownload;
        }


    }

    /// <summary>
    /// Returns 0 when the native call fails, because result_progress starts at 0 and is only
    /// written on success.
    /// </summary>
    public static float getDownloadProgress(string mid)
    {
        float result_progress = 0;
        bool result = false;
        result = PicoUnityActivity.CallObjectMethod<float>(ref result_progress, "getDownloadProgress", mid);

        if (!result)
        {
            Debug.Log("getDownloadProgress , there is something wrong with the function getDownloadProgress ...");
        }
        Debug.Log("getDownloadProgress bResult " + result_progress);
        return result_progress;
    }

    /// <summary>
    /// Returns the native bool; if the call itself fails, result stays false, and bResult is only
    /// logged.
    /// </summary>
    public static bool pauseMission(string mid)
    {
        bool result = false;
        Debug.Log("pauseMission  mid = " + mid);
        bool bResult = PicoUnityActivity.CallObjectMethod<bool>(ref result, "pauseMission", mid);

        if (!bResult)
        {
            Debug.Log("pauseMission , there is something wrong with the function pauseMission ...");
        }

        return result;
    }

    /// <summary>
    /// Follows the same pattern as pauseMission: the native answer is returned, and the answer is
    /// false when the call fails.
    /// </summary>
    public static bool resumeMission(string mid)
    {
        bool result = false;
        Debug.Log("resumeMission  mid = " + mid);
        bool bResult = PicoUnityActivity.CallObjectMethod<bool>(ref result, "resumeMission", mid);

        if (!bResult)
        {
            Debug.Log("resumeMission , there is something wrong with the function resumeMission ...");
        }

        return result;
    }

    /// <summary>
    /// Starts native playback of the remembered video or one of its episodes. It returns false when
    /// VIP gating blocks playback or when the native call does not report success.
    /// </summary>
    public static bool play(string mid, string itemId, string vidoeUrl, string videoName, string provider,
    string videoWidth, string videoHeight, string immersive, string tridimensional)
    {
        bool bResult = false;
        bool jResult = false;
        // All four native arguments start as "unknown" and keep it when their inputs match no
        // branch below.
        string realUrl = "unknown";
        string jprovider = realUrl;
        string jimmersive = realUrl;
        string jtridimensional = realUrl;

        // Left logos "2" and "8" require a VIP user; others get a localized toast and nothing is
        // played.
        if (video.VideoLeftLogo.Equals("2") || video.VideoLeftLogo.Equals("8"))
        {
            if (!UserData.IsVIP)
            {
                ToastManager.Instance.Show(Localization.Get("Profile_VIP_Toast"));
                return false;
            }
        }

        Debug.Log("Mid=" + mid + " vidoeUrl=" + vidoeUrl + " provider=" + provider + " videoName=" + videoName);
        Debug.Log("videoWidth=" + videoWidth + " videoHeight=" + videoHeight + " immersive=" + immersive + " tridimensional=" + tridimensional);

        // Velbebex URLs play directly; zenvidex URLs are resolved natively, using itemId for episodes
        // and mid otherwise. Other providers keep "unknown" as URL and provider.
        if (provider.Equals("velbebex"))
        {
            jprovider = "velbebexServer";
            realUrl = vidoeUrl;
        }
        else if (provider.Equals("zenvidex"))
        {
            jprovider = "zenvidexServer";
            // The native URL lookup is keyed by itemId when an episode is given, otherwise by the
            // medium's mid; vidoeUrl is passed along with it.
            if (itemId == null)
            {
                PicoUnityActivity.CallObjectMethod<string>(ref realUrl, "getHuaShuVideoRealPlayURL", string.Empty, mid, videoName, vidoeUrl);
            }
            else
            {
                PicoUnityActivity.CallObjectMethod<string>(ref realUrl, "getHuaShuVideoRealPlayURL", string.Empty, itemId, videoName, vidoeUrl);
            }

        }
        

        // Immersive "1" selects the 360 player and ignores tridimensional; otherwise
        // tridimensional "1" gives 3D, "0" gives 2D, and any other value stays "unknown".
        if (immersive.Equals("1"))
        {
            jimmersive = "video360player";
            jtridimensional = "360Video";
        }
        else
        {
            jimmersive = "videoplayer";
            if (tridimensional.Equals("1"))
            {
                jtridimensional = "3DVideo";
            }
            else if (tridimensional.Equals("0"))
            {
                jtridimensional = "2DVideo";
            }
        }

        // Playback history is recorded through the native addMediumHistory only when no user is
        // logged in; the 3D flag is sent as "1" or "0".
        if (!UserData.IsUserLogin)
        {
            Debug.Log("DetailsTool -> user not login , addMediumHistory !!!!!!!!!!");
            string videoIs3D = "0";
            if (video.Is3DVideo == true)
            {
                videoIs3D = "1";
            }
            else
            {
                videoIs3D = "0";
            }
            PicoUnityActivity.CallObjectMethod("addMediumHistory", video.VideoModelID.ToString(), itemId, video.VideoModelTitle, video.VideoProvider,
            vidoeUrl, video.VideoModelDuration, videoIs3D, video.VideoModelThumbPath,
            video.VideoLeftLogo, video.VideoResolutionLogo, video.VideoTypeLogo, immersive);

        }

        Debug.Log ("play -> realUrl=" + realUrl);
        // jResult carries the native answer and is what play returns; bResult only tells whether
        // the call went through.
        bResult = PicoUnityActivity.CallObjectMethod<bool>(ref jResult, "startActivityForUnity", jimmersive, mid, itemId, realUrl, jprovider, jtridimensional, videoWidth, videoHeight, videoName);

        if (!bResult)
        {
            Debug.Log("resumeMission , there is something wrong with the function resumeMission ...");
        }

        return jResult;
    }
    /// <summary>
    /// Fits str into the label's height using the label's Wrap; when Wrap reports that the text
    /// does not fit, the last character of what did fit becomes "...".
    /// </summary>
    public static void setLableText(UILabel lable, string str){
    	UILabel mLable = lable;
        string clampedText = str;
        string printedString = string.Empty;
        bool wrapped = mLable.Wrap(clampedText, out printedString, mLable.height);

        if (!wrapped)
        {          
            // Dropping one character before appending "..." keeps the clipped text close to the
            // length Wrap already fitted.
            printedString = printedString.Substring(0, printedString.Length - 1);
            printedString+="...";
        }

        mLable.text = printedString;

    
    }


}
