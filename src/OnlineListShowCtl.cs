/*
 * Drives an online video list that is shown in pages, in either a vertical or a horizontal layout.
 * Start creates one adapter and hands it to both root list managers. SetVideoState and
 * RequestNetData reset to page 1, choose a page size by orientation (15 vertical, 9 horizontal)
 * and request data keyed by the serialized curRequestStateModel. Replies arrive through
 * onGetVideoData once AddDelegation has subscribed it; a reply is appended when its state compares
 * as -6 against the current state and otherwise replaces the list. Paging moves curPage over items
 * already held and fetches the next server page when they run out. Update starts queued poster
 * loads one at a time while the live list screen is shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OnlineListShowCtl : MonoBehaviour
{
    private const String TAG = "OnlineVideoListShowCtl";
    /// <summary>
    /// Server pages are 1-based, and curPage is reset to this value as well.
    /// </summary>
    public const int REQUEST_DEFAULT_PAGE = 1;
    private const int VERTICAL_PAGE_COUNT = 15;
    private const int HORIZONAL_PAGE_COUNT = 9; 

    public Boolean hasMoreVideoData = true;
    /// <summary>
    /// OnlineListAdapter.TextureCallback also reads this to map absolute item indexes to cells, so
    /// it must match the limit sent with the request.
    /// </summary>
    public int pagePerCount = VERTICAL_PAGE_COUNT;
    public OnlineListAdapter mVideoAdapter;

    String titleName = "Unkown";
    private List<MVideoModel> curVideoModelList;
    private MVideoImageLoader mVideoImageLoader;
    /// <summary>
    /// Static fields, so they are shared by every instance. curStateModel is the state of the last
    /// accepted data; curRequestStateModel is the state of the latest request and, serialized, its
    /// key.
    /// </summary>
    static VideoStateModel curStateModel;
    static VideoStateModel curRequestStateModel;

    private int curRequestPage;
    private int lastRequestFailedPage;
    private bool requestFaildFlag;


    public int curTotalPage = 0;
    public int curPage = 0;

    /// <summary>
    /// Holds the error code between ShowErrorToast and the delayed DoShowErrorToast call.
    /// </summary>
    private int requestMsg = 0;

    void Start()
    {
        curRequestPage = REQUEST_DEFAULT_PAGE;
        lastRequestFailedPage = REQUEST_DEFAULT_PAGE;
        mVideoAdapter = new OnlineListAdapter(this);
        mVideoImageLoader = mVideoAdapter.mImageLoader;
        // The same adapter serves both layouts; both lists stay hidden until data is shown.
        ObjectInstanceUtil.mVRootListManager.SetAdapter(mVideoAdapter);
        ObjectInstanceUtil.mVRootListManager.HideList();
        ObjectInstanceUtil.mHRootListManager.SetAdapter(mVideoAdapter);
        ObjectInstanceUtil.mHRootListManager.HideList();
        curStateModel = new VideoStateModel();
        curRequestStateModel = new VideoStateModel();
    }

    void Update()
    {
        // Only one image load runs at a time. The head item is read but not removed here; setting
        // isImageLoading stops later frames from starting another load until the flag is cleared.
        if (ScreenManager.Instance.CurrentScreenID == ScreenType.VideoLiveListScreen &&
            !MVideoImageLoader.isImageLoading &&
            MVideoImageLoader.imageLoadingList != null && MVideoImageLoader.imageLoadingList.Count > 0)
        {
            ImageLoaderObj item = MVideoImageLoader.imageLoadingList[0];
            MVideoImageLoader.isImageLoading = true;
            if (item.UrlIsNet)
            {
                mVideoImageLoader.LoadNetImage(item.Style, item.Url);
            }
            else
            {
                mVideoImageLoader.LoadLocalImage(item.Style, item.Url);
            }
        }
    }

    void DoShowErrorToast()
    {
        ListLoadingCtl.Instance.ShowLoadingView(false);
        // Codes -119 and -118 open the network dialog instead of a toast.
        if (requestMsg == -119 || requestMsg == -118)
        {
            NetDialogManager.Instance.ShowDialog(true);            
        }
        else
        {
            ToastManager.Instance.Show(requestMsg);
        }
    }

    void ShowErrorToast(int msg)
    {
        requestMsg = msg;
        // Invoke looks the method up by its name string, so renaming DoShowErrorToast silently
        // stops the error display.
        Invoke("DoShowErrorToast", 0.2f);
    }

    public void onGetVideoData(String key, List<MVideoModel> videoList, Boolean hasMoreData, int msg)
    {
        // Stored before the error check, so failed replies also update this flag.
        hasMoreVideoData = hasMoreData;
        Debug.Log("onGetVideoData-> hasMoreVideoData " + hasMoreVideoData);

        if(msg != 0)
        {
            ShowErrorToast(msg);
            return;
        }

        // The key is parsed back into a state so the code can tell which query this reply answers.
        VideoStateModel stateModel = StringUtil.StringToStateTagModel(key);
        if (stateModel == null)
        {
            Debug.LogError("onGetVideoData-> stateTagModel is null ");
            ListLoadingCtl.Instance.ShowLoadingView(false);
            NetDialogManager.Instance.ShowDialog(true);
            return;
        }
        if (videoList != null)
        {
            Debug.Log("onGetVideoData-> count " + videoList.Count);
        }
        ShowVideoList(stateModel, videoList, msg);
    }

    private void ShowVideoList(VideoStateModel stateModel, List<MVideoModel> list, int msg)
    {
        int compareResult = curStateModel.EqualsTo(stateModel);
        // A compare result of -6 appends the reply as more pages of the same query; any other
        // result replaces the list.
        if (compareResult == -6)
        {
            ShowMoreVideoList(stateModel, list, msg);
        }
        else
        {
            ShowNewVideoList(stateModel, list, msg);
        }
    }

    private void ShowMoreVideoList(VideoStateModel stateModel, List<MVideoModel> list, int msg)
    {
        if (list != null)
        {
            // Appends to the same list object, so the adapter setter at 398 keeps its url-to-index
            // map.
            curVideoModelList.AddRange(list);
            curStateModel = stateModel;
            curRequestPage++;
        }
        else
        {
            requestFaildFlag = true;
            // A null reply records the next page as failed, leaves curRequestPage unchanged and
            // shows the network dialog.
            lastRequestFailedPage = curRequestPage + 1;
            ListLoadingCtl.Instance.ShowLoadingView(false);
            NetDialogManager.Instance.ShowDialog(true);
            return;         
        }

        if (curVideoModelList != null)
        {
            Debug.Log("ShowMoreVideoList->  count " + curVideoModelList.Count);
        }
        mVideoAdapter.VideoModelList = curVideoModelList;
        mVideoAdapter.UpdataChildListManager();
        Debug.Log("ShowMoreVideoList->  curPage " + curPage);
        if(ObjectInstanceUtil.CurIsVertical)
        {
            // Redraws curPage, which RequestNextPageData already advanced before this reply
            // arrived.
            ObjectInstanceUtil.mVRootListManager.NotifyDataSetChange(curPage);
        }
        else
        {
            ObjectInstanceUtil.mHRootListManager.NotifyDataSetChange(curPage);
        }
        ListLoadingCtl.Instance.ShowLoadingView(false);
        ResetArrowStatus();
    }

    private void ShowNewVideoList(VideoStateModel stateModel, List<MVideoModel> list, int msg)
    {
        curStateModel = stateModel;

        mVideoImageLoader.ClearState();
        if (curVideoModelList != null)
        {
            curVideoModelList.Clear();
        }
        curVideoModelList = list;
        // On a null or empty reply the adapter keeps the emptied old list, and the network dialog
        // is shown.
        if (list == null || list.Count <= 0)
        {
            requestFaildFlag = true;
            lastRequestFailedPage = curRequestPage;
            ListLoadingCtl.Instance.ShowLoadingView(false);
            NetDialogManager.Instance.ShowDialog(true);
            return;
        }

        if(curVideoModelList != null)
        {
            Debug.Log("ShowNewVideoList->  count " + curVideoModelList.Count);
        }
        mVideoAdapter.UpdataChildListManager();
        mVideoAdapter.VideoModelList = curVideoModelList;
        if(ObjectInstanceUtil.CurIsVertical)
        {
            ObjectInstanceUtil.mVRootListManager.NotifyDataSetChange(curPage);
        }
        else
        {
            ObjectInstanceUtil.mHRootListManager.NotifyDataSetChange(curPage);
        }
        ListLoadingCtl.Instance.ShowLoadingView(false);
        ResetArrowStatus();
    }

    public void SetVideoState(VideoStateModel newState)
    {
        // An invalid state is rejected before anything is reset.
        if (!newState.IsValid()) { Debug.LogError("Invalid parameter From list menu!"); return; }

        curPage = 0;
        curTotalPage = 0;
        mVideoImageLoader.ClearState();
        ObjectInstanceUtil.mListRightArrow.SetActive(false);
        ObjectInstanceUtil.mListLeftArrow.SetActive(false);
        // Only the style is taken from newState; type and the other fields are kept from
        // curStateModel.
        curStateModel.style = newState.style;
        if (ObjectInstanceUtil.CurIsVertical)
        {
            ObjectInstanceUtil.mVRootListManager.ChangeStyles();
            curStateModel.limit = VERTICAL_PAGE_COUNT.ToString();
            pagePerCount = VERTICAL_PAGE_COUNT;
        }
        else
        {
            ObjectInstanceUtil.mHRootListManager.ChangeStyles();
            curStateModel.limit = HORIZONAL_PAGE_COUNT.ToString();
            pagePerCount = HORIZONAL_PAGE_COUNT;
        }
        curStateModel.page = REQUEST_DEFAULT_PAGE.ToString();
        curPage = int.Parse(curStateModel.page);
        // The request works from a Clone of curStateModel, with page "1" and the limit set for the
        // current orientation.
        curRequestStateModel = curStateModel.Clone();
        RequestNewData();
    }

    public void SetVideoType(String type)
    {
        curStateModel.type = type;
    }

    public String GetVideoType()
    {
        return curStateModel.type;
    }

    public void SetVideoName(String name)
    {
        this.titleName = name;
    }

    public String GetVideoName()
    {
        return this.titleName;
    }

    public void ResetArrowStatus()
    {
        // The left arrow shows from page 2 on; the right arrow shows while a later page exists.
        // With curPage 1 and curTotalPage 3, left is off and right is on.
        if ((curPage - 1) >= 1)
        {
            ObjectInstanceUtil.mListLeftArrow.SetActive(true);
        }
        else
        {
            ObjectInstanceUtil.mListLeftArrow.SetActive(false);
        }
        if ((curPage + 1) <= curTotalPage)
        {
            ObjectInstanceUtil.mListRightArrow.SetActive(true);
        }
        else
        {
            ObjectInstanceUtil.mListRightArrow.SetActive(false);
        }
    }

    public void RequestNetData()
    {
        String type = curStateModel.type;
        // Unlike SetVideoState, this sets the style equal to the type.
        string style = type;
        curStateModel.style = style;
        if (ObjectInstanceUtil.CurIsVertical)
        {
            curStateModel.limit = VERTICAL_PAGE_COUNT.ToString();
            pagePerCount = VERTICAL_PAGE_COUNT;
        }
        else
        {
            curStateModel.limit = HORIZONAL_PAGE_COUNT.ToString();
            pagePerCount = HORIZONAL_PAGE_COUNT;
        }
        curStateModel.page = REQUEST_DEFAULT_PAGE.ToString();
        curPage = int.Parse(curStateModel.page);
        curRequestStateModel = curStateModel.Clone();
        RequestNewData();
        // The adapter's orientation is set after the request is sent but before any reply arrives
        // through the event.
        mVideoAdapter.SetListType(ObjectInstanceUtil.CurIsVertical);
    }
    
    public void RequestNewData()
    {
        String key = StringUtil.StateTagModelToString(curRequestStateModel);
        if (key == null)
        {
            Debug.LogError("OnlineVideoListShowCtl-->RequestNewData-> key is null");
            return;
        }
        // The loading view stays visible until the reply path or a cancel hides it.
        ListLoadingCtl.Instance.ShowLoadingView(true);
        ObjectInstanceUtil.mDataManager.GetVideoList(key, curRequestStateModel.style, curRequestStateModel.limit, curRequestStateModel.page);
    }

    //show video data for previous page
    public Boolean RequestLastPageData()
    {
        Debug.Log("OnlineVideoListShowCtl-->RequestLastPageData: curpage " + curPage);
        // There is no lower-bound check; the left arrow appears only when curPage is at least 2.
        mVideoImageLoader.ClearState();
        NetDialogManager.Instance.ShowDialog(false);
        if (ObjectInstanceUtil.CurIsVertical)
        {
            mVideoAdapter.UpdataChildListManager();
            // Notifies with the target page before curPage is decremented.
            ObjectInstanceUtil.mVRootListManager.NotifyDataSetChange(curPage - 1);
        }
        else
        {
            mVideoAdapter.UpdataChildListManager();
            ObjectInstanceUtil.mHRootListManager.NotifyDataSetChange(curPage - 1);
        }
        curPage--;
        Debug.Log("OnlineVideoListShowCtl-->RequestLastPageData: curpage " + curPage);
        ResetArrowStatus();
        return true;
    }
    
    //load video data for next page
    public Boolean RequestNextPageData()
    {
        Debug.Log("OnlineVideoListShowCtl-->start RequestNextPageData : curPage-- " + curPage);
        ListLoadingCtl.Instance.ShowLoadingView(true);
        mVideoImageLoader.ClearState();
        // pos is the index just past the next page. With pagePerCount 15 and curPage 1, 40 items
        // give pos 30 ≤ 40, so paging is local; 20 items also page locally through the second
        // test, since 20 > 15, leaving a partial page.
        int pos = (curPage + 1) * pagePerCount;
        if ((pos <= curVideoModelList.Count) || curVideoModelList.Count > curPage * pagePerCount)
        {
            if (ObjectInstanceUtil.CurIsVertical)
            {
                mVideoAdapter.UpdataChildListManager();
                ObjectInstanceUtil.mVRootListManager.NotifyDataSetChange(curPage + 1);
            }
            else
            {
                mVideoAdapter.UpdataChildListManager();
                ObjectInstanceUtil.mHRootListManager.NotifyDataSetChange(curPage + 1);
            }
            curPage++;
            ListLoadingCtl.Instance.ShowLoadingView(false);
            ResetArrowStatus();
            Debug.Log("OnlineVideoListShowCtl-->End RequestNextPageData: curpage " + curPage);
            return true;
        }

        curRequestStateModel = curStateModel.Clone();
        int curPageToInt = int.Parse(curRequestStateModel.page);
        curPageToInt += 1;
        curRequestStateModel.page = "" + curPageToInt;
        String key = StringUtil.StateTagModelToString(curRequestStateModel);
        if (key == null)
        {
            Debug.LogError("OnlineVideoListShowCtl-->RequestNextPageData-> key is null");
            ListLoadingCtl.Instance.ShowLoadingView(false);
            return false;
        }
        ObjectInstanceUtil.mDataManager.GetVideoList(key, curRequestStateModel.style, curRequestStateModel.limit, curRequestStateModel.page);
        // curPage advances before the data arrives, and the loading view stays until the reply is
        // handled.
        curPage++;
        ResetArrowStatus();
        Debug.Log("OnlineVideoListShowCtl-->End RequestNextPageData: curpage " + curPage);
        return true;
    }

    public void AddFavoriteVideo(string key, string mid)
    {
        ObjectInstanceUtil.mDataManager.AddFavorite(key, mid);
    }

    public void DelFavoriteVideo(string key, string mid)
    {
        ObjectInstanceUtil.mDataManager.DelFavorite(key, mid);
    }

    public void AddDelegation()
    {
        // These are static events, so a second AddDelegation without RemoveDelegation makes each
        // handler run twice.
        VideoDataManager.onGetVideoData += onGetVideoData;
        NetDialogManager.onReFresh += onReFresh;
        ListLoadingCtl.OnCancelLoading += OnCancelLoading;
    }

    public void RemoveDelegation()
    {
        VideoDataManager.onGetVideoData -= onGetVideoData;
        NetDialogManager.onReFresh -= onReFresh;
        ListLoadingCtl.OnCancelLoading -= OnCancelLoading;
    }

    public void onReFresh()
    {
        Debug.Log("OnlineVideoListShowCtl--> onRefresh: curpage= " + curPage + " totalPage= " + curTotalPage); 
        Debug.Log("OnlineVideoListShowCtl--> onRefresh: type= " + curStateModel.type + " style= " + curStateModel.style + " limit= " + curStateModel.limit
            +" page= " + curStateModel.page);
        // Re-sends curRequestStateModel, that is the last requested page, not necessarily page 1.
        RequestNewData();
    }

    private void OnCancelLoading()
    {
        // Stops the in-flight request for the current key and offers the network dialog; a null
        // key does nothing.
        String key = StringUtil.StateTagModelToString(curRequestStateModel);
        if (key != null)
        {
            ObjectInstanceUtil.mDataManager.StopNetRequest(key);
            NetDialogManager.Instance.ShowDialog(true);
        }
    }

    public void OnDestroy()
    {
    }
}
