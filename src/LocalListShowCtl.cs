/*
 * Drives the local video list screen: it loads the list for a type, pages through it and feeds
 * poster loads. Start builds the adapter, finds the VRootListManager under LocalVideoList,
 * attaches the adapter and hides the list. GetLoalVideoList asks the data manager for page 1 under
 * a state key. onGetVideoData, which AddDelegation subscribes to VideoDataManager's static event,
 * decodes that key and passes the list to ShowLocalVideoList, which hands it to the adapter and
 * redraws. Paging only moves curPage and redraws from the list already held, while Update starts
 * queued thumbnail loads one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

public class LocalListShowCtl : MonoBehaviour {

    private const String TAG = "LocalListShowCtl";

    public const int REQUEST_DEFAULT_PAGE = 1;
    /// <summary>
    /// Items per page; GetLoalVideoList copies it into pagePerCount and into the request limit.
    /// </summary>
    private const int VERTICAL_PAGE_COUNT = 15;

    private List<MVideoModel> curVideoModelList;
    public LocalListAdapter mVideoAdapter;

    private MVideoImageLoader mVideoImageLoader;


    public VRootListManager mRootListManager;

    public bool hasMoreVideoData = true;

    /// <summary>
    /// Static, so every instance shares it; ShowLocalVideoList replaces it with the model decoded
    /// from the answer's key.
    /// </summary>
    private static VideoStateModel curStateModel;

    private int curRequestPage;
    private int lastRequestFailedPage;
    private bool requestFaildFlag;

    public int curTotalPage;

    public int curPage;

    /// <summary>
    /// The adapter takes the item index modulo this value to find a cell's slot on the shown page.
    /// </summary>
    public int pagePerCount = 15;


    // Use this for initialization
    void Start () {
        curRequestPage = REQUEST_DEFAULT_PAGE;
        lastRequestFailedPage = REQUEST_DEFAULT_PAGE;
        mVideoAdapter = new LocalListAdapter(this, this);
        mVideoImageLoader = mVideoAdapter.mImageLoader;
        mRootListManager = transform.FindChild("LocalVideoList").gameObject.GetComponent<VRootListManager>();
        
        if (mRootListManager == null)
        {
            Debug.LogError("LocalListShowCtl-> Find mRootListManager failed");
        }
        mRootListManager.SetAdapter(mVideoAdapter);
        mRootListManager.HideList();
        curStateModel = new VideoStateModel();
    }
	
	// Update is called once per frame
	void Update () {

        // Starts the first queued thumbnail load, but only on the local video screen and only when
        // no load is running; setting isImageLoading keeps later frames from starting another
        // until it is cleared.
        if (ScreenManager.Instance.CurrentScreenID == ScreenType.VideoLocalScreen
        && !MVideoImageLoader.isImageLoading &&
        MVideoImageLoader.imageLoadingList != null && MVideoImageLoader.imageLoadingList.Count > 0)
        {
            ImageLoaderObj imageLoader = MVideoImageLoader.imageLoadingList[0];
            MVideoImageLoader.isImageLoading = true;
            // Entries queued by the adapter's GetFromLocal are marked local, so they take the
            // LoadLocalImage path.
            if (imageLoader.UrlIsNet)
            {
                mVideoImageLoader.LoadNetImage(imageLoader.Style, imageLoader.Url);
            }
            else
            {
                mVideoImageLoader.LoadLocalImage(imageLoader.Style, imageLoader.Url);
            }
        }
    }



    public void SetVideoType(string type)
    {
        curStateModel.type = type;
        curStateModel.style = "AllVideo";
        GetLoalVideoList();
    }

    public void GetLoalVideoList()
    {

        // Every call restarts at page 1 with a limit of 15.
        curStateModel.limit = VERTICAL_PAGE_COUNT.ToString();
        pagePerCount = VERTICAL_PAGE_COUNT;
        curStateModel.page = 1.ToString();
        curPage = 1;
        VideoStateModel tempStateModel = curStateModel.Clone();
        // The key encodes the request state, and onGetVideoData decodes it back with
        // StringToStateTagModel; a null key ends the call before the loading view shows.
        string key = StringUtil.StateTagModelToString(tempStateModel);
        Debug.Log("LocalListShowCtl-->GetLoalVideoList-> key is " + key);
        if (key == null)
        {
            Debug.LogError("LocalListShowCtl-->GetLoalVideoList-> key is null");
            return;
        }
        ListLoadingCtl.Instance.ShowLoadingView(true);

        ObjectInstanceUtil.mDataManager.GetVideoList(key, tempStateModel.style, tempStateModel.limit, tempStateModel.page);

        mVideoAdapter.SetListType();
    }

    //刷新左右键的状态
    public void ResetArrowStatus()
    {

        // With curTotalPage 3, page 1 shows only the right arrow, page 2 shows both and page 3
        // shows only the left.
        if (curPage - 1 >= 1)
        {
            ObjectInstanceUtil.mListLeftArrow.SetActive(true);
        }
        else
        {

            ObjectInstanceUtil.mListLeftArrow.SetActive(false);
        }

        if (curPage + 1 <= curTotalPage)
        {
            ObjectInstanceUtil.mListRightArrow.SetActive(true);
        }
        else
        {

            ObjectInstanceUtil.mListRightArrow.SetActive(false);
        }
    }

    /// <summary>
    /// Redraws the previous page from the list already held and then decrements curPage, with no
    /// new request. The loading view is shown and hidden within this call, and it returns true
    /// every time.
    /// </summary>
    public bool RequestLastPageData()
    {
        Debug.Log("LocalListShowCtl-->RequestLastPageData: curpage " + curPage);

        ListLoadingCtl.Instance.ShowLoadingView(true);
        mVideoImageLoader.ClearState();
        mVideoAdapter.UpdataChildListManager();
        mRootListManager.NotifyDataSetChange(curPage - 1);
        curPage--;
        ResetArrowStatus();
        
        ListLoadingCtl.Instance.ShowLoadingView(false);
        Debug.Log("LocalListShowCtl-->RequestLastPageData: curpage " + curPage);


        return true;
    }
    /// <summary>
    /// Works like RequestLastPageData but for the next page; the right arrow hides once curPage
    /// reaches curTotalPage.
    /// </summary>
    public bool RequestNextPageData()
    {

        Debug.Log("LocalListShowCtl-->start RequestNextPageData : curPage-- " + curPage);
        ListLoadingCtl.Instance.ShowLoadingView(true);
        mVideoImageLoader.ClearState();
        mVideoAdapter.UpdataChildListManager();
        mRootListManager.NotifyDataSetChange(curPage + 1);
        curPage++;
        
        ResetArrowStatus();
        ListLoadingCtl.Instance.ShowLoadingView(false);
        Debug.Log("LocalListShowCtl-->End RequestNextPageData: curpage " + curPage);

        return true;
    }

    private void ShowVideoList(VideoStateModel stateModel, List<MVideoModel> list, int msg)
    {

        ShowLocalVideoList(stateModel, list, msg);
    }


    //显示本地视频
    private void ShowLocalVideoList(VideoStateModel stateModel, List<MVideoModel> list, int msg)
    {
        curStateModel = stateModel;
        mVideoImageLoader.ClearState();

        // Empties the previous list object, which the adapter still holds, before the new one
        // takes its place.
        if (curVideoModelList != null)
        {
            curVideoModelList.Clear();
        }
        curVideoModelList = list;


        // A null or empty answer records the failed page, shows a toast for msg and still redraws
        // with the empty list; the arrows are not reset on this path.
        if (list == null || list.Count <= 0)
        {
            requestFaildFlag = true;
            lastRequestFailedPage = curRequestPage;
            ListLoadingCtl.Instance.ShowLoadingView(false);
            ToastManager.Instance.Show(msg);
            mVideoAdapter.UpdataChildListManager();
            mVideoAdapter.VideoModelList = curVideoModelList;
            mRootListManager.NotifyDataSetChange(curPage);
            return;
        }

        if (curVideoModelList != null)
        {
            Debug.Log("ShowLocalVideoList-> count " + curVideoModelList.Count + " curPage= " + curPage+" curTotalPage= "+curTotalPage);
        }

        // The child list manager is refreshed before the list is swapped and the page redrawn, so
        // poster callbacks look up cells in the list being shown.
        mVideoAdapter.UpdataChildListManager();
        mVideoAdapter.VideoModelList = curVideoModelList;
        mRootListManager.NotifyDataSetChange(curPage);

        ListLoadingCtl.Instance.ShowLoadingView(false);
        ResetArrowStatus();

    }

    /// <summary>
    /// Drops entries whose play URL is null, empty or not an existing file; the list is changed in
    /// place.
    /// </summary>
    private void CheckValidLocalList(List<MVideoModel> list)
    {
        if(list == null)
        {
            Debug.LogError("LocalListShowCtl--CheckValidLocalList->  list is null !");
            return;
        }
        Debug.Log("LocalListShowCtl--CheckValidLocalList-> lit count: " + list.Count);
        int count = list.Count;
        List<int> removeArrayKey = new List<int>();
        for (int i = 0; i < count; i++)
        {
            string playUrl = list[i].VideoModelPlayUrl;
            if(playUrl == null || string.Empty.Equals(playUrl) )
            {
                Debug.Log("LocalListShowCtl--CheckValidLocalList-> local url: " + playUrl);
                removeArrayKey.Add(i);
            }else if (!File.Exists(playUrl))
            {
                Debug.Log("LocalListShowCtl--CheckValidLocalList-> " + playUrl +" is not exists: ");
                removeArrayKey.Add(i);
            }
        }

        Debug.Log("LocalListShowCtl--CheckValidLocalList->  removeArrayKey length: " + removeArrayKey.Count);

        // Removes from the highest index down so earlier indexes stay valid: with indexes 1 and 3
        // marked in five items, 3 goes first and then 1, leaving items 0, 2 and 4.
        for (int i = removeArrayKey.Count - 1; i >= 0; i--)
        {
            list.RemoveAt(removeArrayKey[i]);
        }

    }

    public void ReceiveAndroidLocalList(string jsonData)
    {
        Debug.Log("ReceiveAndroidLocalList-> receive: " + jsonData);
        ObjectInstanceUtil.mDataManager.DispatchLocalVideo(jsonData);

    }

    public void onGetVideoData(string key, List<MVideoModel> videoList, bool hasMoreData, int msg)
    {
        // The flag is stored before the key is checked, so it changes even when the answer is then
        // dropped.
        hasMoreVideoData = hasMoreData;
        Debug.Log("localListShow->onGetVideoData-> hasMoreVideoData " + hasMoreVideoData);
        VideoStateModel tagModel = StringUtil.StringToStateTagModel(key);
        if (tagModel == null)
        {
            Debug.LogError("VideoListCallbcak-> stateTagModel is null ");
            ListLoadingCtl.Instance.ShowLoadingView(false);
            return;
        }
        // A null list is only logged here; ShowLocalVideoList treats it as an empty answer.
        if (videoList != null)
        {
            Debug.Log("localListShow->onGetVideoData-> count " + videoList.Count);
        }
        else
        {
            Debug.LogWarning("localListShow->onGetVideoData-> list is null! ");
        }

        ShowVideoList(tagModel, videoList, msg);
    }


    public void AddDelegation()
    {
        // The event is static, so the handler stays attached until RemoveDelegation runs; adding
        // it twice delivers each answer twice.
        VideoDataManager.onGetVideoData += onGetVideoData;
    }

    public void RemoveDelegation()
    {
        VideoDataManager.onGetVideoData -= onGetVideoData;
    }

    void OnDestroy()
    {
    }
}
