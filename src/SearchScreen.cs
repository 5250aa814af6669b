/*
 * Runs voice search for the screen. A button click starts device dictation, and the recognized
 * text arrives through either the GetVoiceResult event or a SpeechResult message. The text is then
 * sent as a paged request of pageCount items. Results come back through OnGetSearchVideos, which
 * stores them in the shared SearchData singleton and feeds the scroll list: page 1 replaces the
 * list and later pages append to it. The scroll controller pulls further pages through
 * ReqMoreSearchData and drives the spinner through OnLoading. SearchData outlives this component,
 * so Start rebuilds the previous results whenever isSearched is still set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 搜索页
/// </summary>
public class SearchScreen : MonoBehaviour, IMsgHandle
{
    #region 　参数

    /// <summary>
    /// Page size sent with both the first voice request and every follow-up page request, so each
    /// page holds at most 24 items.
    /// </summary>
    private int pageCount = 24;

    private Transform parent;
    //记录列表所有视频的总数
    public static int total;

    public GameObject mLoading;
    private bool isPageSwitch;

    public UIButton mUpBtn;
    public UIButton mDownBtn;
    public UIButton mBackBtn;
    public GameObject template;
    public GameObject mSearchResult;
    public GameObject mNoResult;
    public GameObject mVoiceSearchNotice;//语音输入提示
    public UIButton mVoiceSearchBtn;//语音输入按钮
    public UILabel mVoiceSearchLabel;
    public GameObject voicePanel;

    [SerializeField] private ScrollController searchScroll;
    /// <summary>
    /// Stays true until sceneM has unhooked the scene show/hide handlers, so that unhooking runs
    /// once even though both OnBack and OnDestroy call sceneM.
    /// </summary>
    private bool sceneback = true;
    #endregion
    #region　生命周期

    /// <summary>
    /// InitSDK is called a second time only when the first call returns false; the result of the
    /// second call is not checked.
    /// </summary>
    private void OnEnable()
    {

        OnLoading(false);

        VelbebexTool.InternetReachability(true);
        if(!SDKNative.DeviceAPI.InitSDK())
        {
            SDKNative.DeviceAPI.InitSDK();
        }

    }
    void Start()
    {
        VelbebexDebug.Log("IsSearched 。。。" + SingleTon<SearchData>.Instance.isSearched);
        // isSearched lives on the singleton, so coming back to this screen restores the last
        // search; otherwise paging stays disabled and the list stays hidden until the first result
        // arrives.
        if (SingleTon<SearchData>.Instance.isSearched)
        {
            BackToLast();
        }
        else
        {
            mUpBtn.isEnabled = false;
            mDownBtn.isEnabled = false;
            searchScroll.gameObject.SetActive(false);
        }
        #region 回调事件
        // These three subscriptions are removed again in OnDestroy.
        WingVideoDataManager.OnGetSearchVideos += OnGetSearchVideos;
        GetVoiceResult.OnGetVoiceResult += OnGetVoiceResult;
        UIEventListener.Get(mVoiceSearchBtn.gameObject).onClick += OnButtonClick;
        #endregion
        parent = template.transform.parent;

        UIEventListener.Get(mBackBtn.gameObject).onClick += OnButtonClick;
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.BeginSpeech, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.SpeechResult, this);
        SceneManager.ShowEvent += ShowEvent;
        SceneManager.HideEvent += HideEvent;
        // Called once here so OnBack is hooked straight away, rather than only on the next
        // SceneManager.ShowEvent.
        ShowEvent();
        // The scroll controller asks for more pages through ReqMoreSearchData and toggles the
        // spinner through OnLoading.
        searchScroll.onGetMoreData = ReqMoreSearchData;
        searchScroll.onLoading = OnLoading;
    }
    /// <summary>
    /// ShowEvent and HideEvent add and remove OnBack as a pair, so back input reaches this screen
    /// only while it is shown.
    /// </summary>
    private void ShowEvent()
    {
        InputManager.instance.Release();
        InputManager.OnBack += OnBack;
    }
    private void HideEvent()
    {
        InputManager.OnBack -= OnBack;
    }

    private void OnApplicationPause(bool isPause)
    {
        // On resume from pause, a toast is shown if the device has no network.
        if (isPause == false)
        {
            NetworkReachability internetStates = Application.internetReachability;
            if (internetStates == NetworkReachability.NotReachable)
            {
                SingleTon<WingToastManager>.Instance.Show(-102);
            }
        }
    }

    /// <summary>
    /// Back is handled in three levels: an open voice prompt is closed and dictation cancelled;
    /// otherwise a visible spinner is only hidden; otherwise the screen is left and isSearched is
    /// cleared, so the next visit starts empty.
    /// </summary>
    private void OnBack()
    {
        if (mVoiceSearchNotice.activeSelf || mVoiceSearchNotice.gameObject.activeSelf)
        {
            mVoiceSearchNotice.SetActive(false);
            mVoiceSearchLabel.gameObject.SetActive(false);
            SDKNative.DeviceAPI.CancelDictate();

        }
        else if (mLoading.activeSelf)
        {
            OnLoading(false);
            return;
        }
        else
        {
            // Unhooks the back handler and the scene events before the scene switch, so this
            // screen no longer reacts to them afterwards.
            sceneM();//回滚事件
            SingleTon<SearchData>.Instance.isSearched = false;
            SceneManager.instance.BackToLast(SceneManager.SceneTypePrefabs.search);
        }
    }

    void sceneM()
    {
        if(sceneback)
        {
            HideEvent();
            SceneManager.ShowEvent-= ShowEvent;
            SceneManager.HideEvent -= HideEvent;
            sceneback = false;
        }
      
    }

    /// <summary>
    /// Cancels dictation if the prompt is still open, then undoes the Start subscriptions and
    /// message registrations and destroys the dictation session.
    /// </summary>
    void OnDestroy()
    {
        if (mVoiceSearchNotice.activeSelf || mVoiceSearchNotice.gameObject.activeSelf)
        {
            mVoiceSearchNotice.SetActive(false);
            mVoiceSearchLabel.gameObject.SetActive(false);
            SDKNative.DeviceAPI.CancelDictate();
        }
        WingVideoDataManager.OnGetSearchVideos -= OnGetSearchVideos;
        GetVoiceResult.OnGetVoiceResult -= OnGetVoiceResult;
        UIEventListener.Get(mVoiceSearchBtn.gameObject).onClick -= OnButtonClick;
        mNoResult.SetActive(false);
        SDKNative.DeviceAPI.DestoryDictate();
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.BeginSpeech, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.SpeechResult, this);
        sceneM();
    }
    /// <summary>
    /// Restores the last search from SearchData: either the saved result text or the no-result
    /// panel, then the saved scroll list without rebuilding it.
    /// </summary>
    private void BackToLast()//返回原搜索页
    {
        VelbebexDebug.Log("backtolast~~~~~~ currentpage" + SingleTon<SearchData>.Instance.currentPage);
        VelbebexDebug.Log("backtolast~~~~~~ maxpage" + SingleTon<SearchData>.Instance.maxPage);
        if (SingleTon<SearchData>.Instance.isSearchHaveResult)
        {
            mSearchResult.SetActive(true);
            mSearchResult.GetComponent<UILabel>().text = SingleTon<SearchData>.Instance.searchNotice;
        }
        else
        {
            mNoResult.SetActive(true);
        }
        OnInitVideoModels(true);
    }
    #endregion
    #region 回调

    private void OnGetVoiceResult(string result)
    {
        VelbebexDebug.Log("OnGetVoiceResult： " + result);
        // When the network check fails, the result is dropped and the voice prompt is left as it
        // is.
        if (VelbebexTool.InternetReachability(false) == false)
            return;
        // Recognizer errors arrive as text starting with "Error:". Two code matches pick specific
        // toasts, and any other error stops coroutines and shows the no-voice toast. In every
        // error case the prompt is hidden.
        if (result.StartsWith("Error:"))
        {
            if (result.Contains("20002)") || result.Contains("10114)"))
                SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_PoorNet_Text"), true);
            else if (result.Contains("20006"))
                SingleTon<WingToastManager>.Instance.Show(Localization.Get("Toast_Voice_No_Right"), true);
            else
            {
                StopAllCoroutines();
                SingleTon<WingToastManager>.Instance.Show(Localization.Get("Toast_Input_No_Voice"), true);
            }
            mVoiceSearchNotice.SetActive(false);
            mVoiceSearchLabel.gameObject.SetActive(false);
            return;
        }
        // keyWord is stored before the blank check, so even an empty result replaces the keyword
        // that paging later reuses.
        SingleTon<SearchData>.Instance.keyWord = result;
        if (string.IsNullOrEmpty(result) || string.IsNullOrEmpty(result.Trim()))
        {
            StopAllCoroutines();
            SingleTon<WingToastManager>.Instance.Show(Localization.Get("Toast_Input_No_Voice"), true);
            mVoiceSearchNotice.SetActive(false);
            mVoiceSearchLabel.gameObject.SetActive(false);
            return;
        }

        // Switches the prompt to its recognizing state. currentPage is reset to 1 so that
        // OnInitVideoModels replaces the list instead of appending to it.
        SetVoiceSearchStatus(1);
        SingleTon<BigDataManager>.Instance.SearchWord = result;
        SingleTon<SearchData>.Instance.currentPage = 1;
        SingleTon<VideoRequestManager>.Instance.GetVoiceSearchVideoList(result, SingleTon<SearchData>.Instance.currentPage, pageCount);


    }
    /// <summary>
    /// 获取搜索视频(请求成功)
    /// </summary>
    /// <param name="key"></param>
    /// <param name="mediums"></param>
    /// <param name="currPage"></param>
    /// <param name="totalPage"></param>
    private void OnGetSearchVideos(string key, List<Medium> mediums, int currPage, int totalPage, int type)
    {
        OnLoading(false);
        // For a null or empty page, paging buttons are disabled and ShowRecommend requests
        // hot-search media and shows the no-result panel; processing still continues below.
        if (mediums == null || mediums.Count == 0)
        {
            mUpBtn.isEnabled = mDownBtn.isEnabled = false;
            ShowRecommend();
        }
        // maxPage bounds ReqMoreSearchData. Mediums holds only the page just received.
        SingleTon<SearchData>.Instance.maxPage = totalPage;
        SingleTon<SearchData>.Instance.Mediums = mediums;
        switch (key)
        {
            case "Search":
			case "VoiceSearch":
                SingleTon<SearchData>.Instance.isSearchHaveResult = true;
                mSearchResult.SetActive(true);

                // keyword is always empty here, so every format call falls back to
                // SearchData.keyWord.
                string keyword = string.Empty;

                string SearchResult_Clause = Localization.Get("Toast_Search_Result");

                // The count shown depends on type and totalPage. For type 1 with a single page it
                // is this page's item count, so 7 items gives 7. For type 1 with several pages it
                // is the static total. Any other type shows 0.
                if (type == 1)
                {
                    if (totalPage == 1)
                    {
                        mSearchResult.GetComponent<UILabel>().text = string.Format(SearchResult_Clause, string.IsNullOrEmpty(keyword) ? SingleTon<SearchData>.Instance.keyWord : keyword, SingleTon<SearchData>.Instance.Mediums.Count);

                        SingleTon<BigDataManager>.Instance.NestAgent("searchClick", SingleTon<BigDataManager>.Instance.SearchWord, "resultNumber", SingleTon<SearchData>.Instance.Mediums.Count.ToString());
                    }
                    else
                    {
                        mSearchResult.GetComponent<UILabel>().text = string.Format(SearchResult_Clause, string.IsNullOrEmpty(keyword) ? SingleTon<SearchData>.Instance.keyWord : keyword, total);
                        SingleTon<BigDataManager>.Instance.NestAgent("searchClick", SingleTon<BigDataManager>.Instance.SearchWord, "resultNumber", total.ToString());
                    }
                }
                else
                {
                    mSearchResult.GetComponent<UILabel>().text = string.Format(SearchResult_Clause, string.IsNullOrEmpty(keyword) ? SingleTon<SearchData>.Instance.keyWord : keyword, 0);
                    SingleTon<BigDataManager>.Instance.NestAgent("searchClick", SingleTon<BigDataManager>.Instance.SearchWord, "resultNumber", "0");
                }

                // Saved so that BackToLast can show the same text when the screen is reopened.
                SingleTon<SearchData>.Instance.searchNotice = mSearchResult.GetComponent<UILabel>().text;
                break;
            // A hot-search response marks the search as having no result, so BackToLast shows the
            // no-result panel.
            case "getHotSearchMedia":
                SingleTon<SearchData>.Instance.isSearchHaveResult = false;
                break;

            default:
                break;
        }
        mVoiceSearchNotice.SetActive(false);
        mVoiceSearchLabel.gameObject.SetActive(false);
        OnInitVideoModels();
        // Set only after the list has been built, so a later Start restores a filled list.
        SingleTon<SearchData>.Instance.isSearched = true;
    }
    /// <summary>
    /// 显示热门搜索视频
    /// </summary>
    private void ShowRecommend()
    {
        SingleTon<VideoRequestManager>.Instance.GetHotSearchMedia(1, 4);

        mNoResult.SetActive(true);
    }

    /// <summary>
    /// Returns early when Mediums is null. With isBack, the saved list is shown as is. On page 1
    /// the list is cleared and refilled, then re-initialised. On later pages items are appended and
    /// the scroll is told that more data arrived. With 24 items per page, the list holds 72 items
    /// after page 3.
    /// </summary>
    private void OnInitVideoModels(bool isBack = false)
    {
        if (SingleTon<SearchData>.Instance.Mediums == null)
            return;
        if (isBack)
        {
            searchScroll.gameObject.SetActive(true);
            searchScroll.InitDataList(SingleTon<SearchData>.Instance.ScrollSearchList, false);
        }
        else
        {
            if (SingleTon<SearchData>.Instance.ScrollSearchList == null)
                SingleTon<SearchData>.Instance.ScrollSearchList = new List<BaseModel>();
            searchScroll.gameObject.SetActive(true);
            if (SingleTon<SearchData>.Instance.currentPage == 1)
            {
                SingleTon<SearchData>.Instance.ScrollSearchList.Clear();
                for (int i = 0; i < SingleTon<SearchData>.Instance.Mediums.Count; i++)
                {
                    SingleTon<SearchData>.Instance.ScrollSearchList.Add(SingleTon<SearchData>.Instance.Mediums[i]);
                }
                searchScroll.InitDataList(SingleTon<SearchData>.Instance.ScrollSearchList, true);
            }
            else
            {
                for (int i = 0; i < SingleTon<SearchData>.Instance.Mediums.Count; i++)
                {
                    SingleTon<SearchData>.Instance.ScrollSearchList.Add(SingleTon<SearchData>.Instance.Mediums[i]);
                }
                searchScroll.SCOnGetMoreDatasSuccess();
            }
        }
    }

    /// <summary>
    /// 设置语音搜索显示
    /// </summary>
    /// <param name="status"></param>
    private void SetVoiceSearchStatus(int status)
    {
        // Only 0 (speak now) and 1 (recognizing) change the prompt; any other value leaves it
        // unchanged.
        if (status == 0)//开始说话
        {
            mVoiceSearchNotice.GetComponent<UISprite>().spriteName = "bt_search_input";
            mVoiceSearchLabel.text = Localization.Get("Toast_Search_Please_Speak");
        }
        else if (status == 1)//正在识别
        {
            mVoiceSearchNotice.GetComponent<UISprite>().spriteName = "bt_search_identify";
            mVoiceSearchLabel.text = Localization.Get("Toast_Search_Check_Voice");
        }
    }
    #endregion
    /// <summary>
    /// 加载超时
    /// </summary>
    private void LoadingTimeOut()
    {
        // The timeout toast appears only while the spinner is visible; the spinner is hidden in
        // either case.
        if (mLoading.activeSelf)
        {
            SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_NetDialog_Text"), true);
        }
        mLoading.SetActive(false);
    }
    /// <summary>
    /// 显示加载图
    /// </summary>
    /// <param name="isShow"></param>
    private void OnLoading(bool isShow)
    {
        mLoading.SetActive(isShow);
    }
    /// <summary>
    /// 加载数据
    /// </summary>
    private bool ReqMoreSearchData()
    {
        bool is_noData = false;
        SingleTon<SearchData>.Instance.currentPage++;
        if (SingleTon<SearchData>.Instance.currentPage > SingleTon<SearchData>.Instance.maxPage)
        {
            SingleTon<SearchData>.Instance.currentPage = SingleTon<SearchData>.Instance.maxPage;
            is_noData = true;
            return is_noData;
        }
        string key = string.Empty;
        // Uses the stored keyword when voicePanel is active, and the empty key otherwise.
        if (voicePanel.activeSelf)
            SingleTon<VideoRequestManager>.Instance.GetVoiceSearchVideoList(SingleTon<SearchData>.Instance.keyWord, SingleTon<SearchData>.Instance.currentPage, pageCount);
        else
            SingleTon<VideoRequestManager>.Instance.GetVoiceSearchVideoList(key, SingleTon<SearchData>.Instance.currentPage, pageCount);
        return is_noData;
    }
    private void OnButtonClick(GameObject go)
    {
        if (go == mBackBtn.gameObject)
        {
            OnBack();
        }

        else if (go == mVoiceSearchBtn.gameObject)
        {
            // The network check runs before any UI change, so a click while offline leaves the
            // screen untouched.
            if (VelbebexTool.InternetReachability(true) == false)
                return;
            mSearchResult.SetActive(false);
            mNoResult.SetActive(false);
            mVoiceSearchLabel.gameObject.SetActive(true);
            mVoiceSearchNotice.SetActive(true);
            // The results and list are hidden while the prompt is up; a new result shows them
            // again through OnGetSearchVideos.
            searchScroll.gameObject.SetActive(false);
            SDKNative.DeviceAPI.StartDictate();
            SetVoiceSearchStatus(0);

        }
    }

    //语音搜索
    #region MsgHandle
    public void HandleMessage(MsgID id, Bundle bundle)
    {
        // BeginSpeech resets the prompt to the speak-now state. SpeechResult sends the bundle's
        // "result" string down the same path as the GetVoiceResult event.
        switch (id)
        {

            case MsgID.BeginSpeech:
                SetVoiceSearchStatus(0);
                break;

            case MsgID.SpeechResult:
                OnGetVoiceResult(bundle.GetValue<string>("result"));
                break;
        }
    }
    #endregion
}
