/*
 * Fills the details panel with one row per episode of the current medium and plays the row that is
 * clicked. ShowEvent subscribes to WingVideoDataManager's static delegates, through which data
 * arrives. OnGetMedium either replays the cached episode list through OnGetMediaItems or requests
 * it, then OnGetMediaItems builds the table and OnGetUserMediaInfo keeps resume and watched data.
 * Watched rows get ItemPlayedColor, either from the user's media info or from two look-id
 * messages. Up and down buttons and matching input events page the list through one scroll bar.
 */
using System.Collections.Generic;
using UnityEngine;

public class Episodes : MonoBehaviour, IMsgHandle
{
    public GameObject rightBar;
    public GameObject mUpButton;
    public GameObject mDownButton;

    public GameObject tableE;
    public GameObject tableS;
    public UIScrollBar scrollBar;

    public GameObject prefabForE;
    public GameObject prefabForS;

    /// <summary>
    /// Last user media info received, possibly null; PlayItem uses it for the resume position.
    /// </summary>
    private UserMediaInfo mMediaInfo;

    private Medium mMedium;

    private List<Episode> mEpisodeList;
    /// <summary>
    /// Row of the first item in the last built table, which playCurrItem plays.
    /// </summary>
    private GameObject Episode;

    /// <summary>
    /// Table root of the list type last built (tableE or tableS); the marking code looks up its
    /// UITable rows under it.
    /// </summary>
    private Transform currentTransform;

    /// <summary>
    /// Yellow (1, 211/255, 0), applied as the button's default color to mark watched items.
    /// </summary>
    private Color ItemPlayedColor = new Color(255.0f / 255.0f, 211 / 255.0f, 0 / 255.0f, 1.0f);

    void Start()
    {
        mUpButton.SetActive(false);
        mDownButton.SetActive(false);
        UIEventListener.Get(mUpButton).onClick = OnClick;
        UIEventListener.Get(mDownButton).onClick = OnClick;
        // Runs after OnEnable, so OnGetMedium here can already reach this component's own
        // OnGetMediaItems through the delegate.
        InitEpisodes();
    }

    void InitEpisodes()
    {
        mMedium = SingletonForInstance<MovieData>.Instance._Medium;

        if (mMedium != null)
        {
            OnGetMedium("GetMedium", mMedium);
        }
    }

    /// <summary>
    /// ShowEvent is called here and also subscribed to the scene's show event. It removes the
    /// handlers before adding them, so they are added once when both fire.
    /// </summary>
    void OnEnable()
    {
        ShowEvent();
        SceneManager.ShowEvent += ShowEvent;
        SceneManager.HideEvent += HideEvent;
        // Both messages are handled in HandleMessage and unregistered again in OnDisable.
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MediaLookIdsMsg, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.CurrMediaLookIdMsg, this);
    }

    void OnDisable()
    {
        HideEvent();
        SceneManager.ShowEvent -= ShowEvent;
        SceneManager.HideEvent -= HideEvent;
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MediaLookIdsMsg, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.CurrMediaLookIdMsg, this);
    }

    public void ShowEvent()
    {
        HideEvent();
        InputManager.OnUp += OnUp;
        InputManager.OnDown += OnDown;

        WingVideoDataManager.OnGetMedium += OnGetMedium;
        WingVideoDataManager.OnGetMediaItems += OnGetMediaItems;
        WingVideoDataManager.OnGetUserMediaInfo += OnGetUserMediaInfo;
    }

    public void HideEvent()
    {
        InputManager.OnUp -= OnUp;
        InputManager.OnDown -= OnDown;
        WingVideoDataManager.OnGetMedium -= OnGetMedium;
        WingVideoDataManager.OnGetMediaItems -= OnGetMediaItems;
        WingVideoDataManager.OnGetUserMediaInfo -= OnGetUserMediaInfo;
    }


    private void OnGetMedium(string key, Medium medium)
    {
        mMedium = medium;
        // Item_Count is set from Total before the request below uses it as the number of items to
        // fetch from offset 0.
        SingletonForInstance<MovieData>.Instance.Item_Count = medium.Total;
        if (mMedium.MediaType == MediaType.PVR_MEDIA_ART
            || mMedium.MediaType == MediaType.PVR_MEDIA_TV
            || mMedium.MediaType == MediaType.PVR_MEDIA_CARTOON)
        {

            if (SingletonForInstance<MovieData>.Instance.Episodes != null)
            {
                // Cached episodes go through the shared delegate rather than a direct call, so
                // every subscriber, this one included, receives them. Nothing happens if no one
                // has subscribed.
                if (WingVideoDataManager.OnGetMediaItems != null)
                {
                    WingVideoDataManager.OnGetMediaItems("GetMediaItems", SingletonForInstance<MovieData>.Instance.Episodes);
                }
            }
            else
            {
                SingleTon<VideoRequestManager>.Instance.GetMediaItems(mMedium.Mid,
                0,
                SingletonForInstance<MovieData>.Instance.Item_Count);
            }
        }

    }

    private void OnGetMediaItems(string key, List<Episode> list)
    {
        mEpisodeList = list;
        // Arrows are hidden first, so a short list, for which ShowMediumItems does not turn them
        // on, shows none.
        mUpButton.SetActive(false);
        mDownButton.SetActive(false);
        onScrollY();
        ShowMediumItems(list);

        // When not logged in, watched ids for these media types are asked from the device instead.
        // OnGetUserMediaInfo only marks rows for logged-in users.
        if (!UserData.IsUserLogin)
        {
            if (mMedium.MediaType == MediaType.PVR_MEDIA_ART
               || mMedium.MediaType == MediaType.PVR_MEDIA_TV
               || mMedium.MediaType == MediaType.PVR_MEDIA_CARTOON)
            {
                SDKNative.DeviceAPI.GetMediaLookIds(mMedium.Mid);
            }
        }
    }

    private void OnGetUserMediaInfo(string key, UserMediaInfo media)
    {
        // Stored before the null checks, so a null info also clears the resume position PlayItem
        // would use.
        this.mMediaInfo = media;

        if (media == null)
        {
            return;
        }

        if (media.IsLooked == null)
        {
            return;
        }

        // IsLooked holds watched item ids separated by commas.
        string[] ids = media.IsLooked.Split(',');

        if (UserData.IsUserLogin)
        {
            Transform trans = currentTransform.GetComponentInChildren<UITable>().transform;

            // Rows are only marked for the three list media types.
            if (mMedium.MediaType == MediaType.PVR_MEDIA_ART
                || mMedium.MediaType == MediaType.PVR_MEDIA_TV
                || mMedium.MediaType == MediaType.PVR_MEDIA_CARTOON)
            {
                if (mEpisodeList == null)
                {
                    return;
                }

                // For each watched id, scans rows in order, activating each row it passes and
                // coloring the first whose model has that id. Rows are reached by child index, so
                // the table must hold at least mEpisodeList.Count children.
                for (int i = 0; i < ids.Length; i++)
                {

                    string str = ids[i];

                    for (int j = 0; j < mEpisodeList.Count; j++)
                    {
                        var tp = trans.GetChild(j);

                        tp.gameObject.SetActive(true);
                        var ip = tp.GetComponentInChildren<DetailsPlayItem>();

                        if (ip.Model.ItemId == str)
                        {
                            tp.GetComponent<UIButton>().defaultColor = ItemPlayedColor;
                            tp.GetComponent<UIButton>().UpdateColor(true);
                            break;
                        }
                    }

                }
            }

        }
        else
        {

        }
    }

    void OnClick(GameObject go)
    {
        if (go == mUpButton)
        {
            onScrollY(1);
        }
        else if (go == mDownButton)
        {
            onScrollY(-1);
        }
    }

    void OnUp()
    {

        VelbebexDebug.Log("BLE+DETAILS UP2");
        // Input events only page when the matching button is enabled, so they stop at the ends of
        // the list just like the buttons.
        if (mUpButton.GetComponent<UIButton>().isEnabled)
        {
            VelbebexDebug.Log("BLE+DETAILS UP1");
            OnClick(mUpButton);
        }
    }

    void OnDown()
    {
        if (mDownButton.GetComponent<UIButton>().isEnabled)
        {
            OnClick(mDownButton);
        }
    }

    private void onScrollY(float scroll = 0)
    {
        if (rightBar.activeSelf)
        {
            // A step of 1 moves up by one bar length and -1 moves down; with barSize 0.25 and
            // value 0.5, Up leaves 0.25. When the bar is hidden, the call only refreshes the arrow
            // states.
            scrollBar.value -= scroll * scrollBar.barSize;
        }
        // Up is usable unless at the top (0), Down unless at the bottom (1).
        mUpButton.GetComponent<UIButton>().isEnabled = (scrollBar.value > 0);
        mDownButton.GetComponent<UIButton>().isEnabled = (scrollBar.value < 1);
    }

    void ShowMediumItems(List<Episode> list)
    {
        if (mMedium == null || list == null)
        {
            return;
        }

        // TV and cartoon use the episode table and scroll past 10 rows; art uses the show table
        // and scrolls past 4. In both cases the list starts at the top with only Down enabled.
        if (mMedium.MediaType == MediaType.PVR_MEDIA_TV || mMedium.MediaType == MediaType.PVR_MEDIA_CARTOON)
        {
            currentTransform = tableE.transform;
            CreateEpisodeTable(currentTransform.GetComponentInChildren<UITable>().transform, list);
            if (list.Count > 10)
            {
                rightBar.SetActive(true);
                mUpButton.SetActive(true);
                mDownButton.SetActive(true);
                mUpButton.GetComponent<UIButton>().isEnabled = false;
                mDownButton.GetComponent<UIButton>().isEnabled = true;
                scrollBar.value = 0;
            }
        }
        else if (mMedium.MediaType == MediaType.PVR_MEDIA_ART)
        {
            currentTransform = tableS.transform;
            CreateShowTable(currentTransform.GetComponentInChildren<UITable>().transform, list);
            if (list.Count > 4)
            {
                rightBar.SetActive(true);
                mUpButton.SetActive(true);
                mDownButton.SetActive(true);
                mUpButton.GetComponent<UIButton>().isEnabled = false;
                mDownButton.GetComponent<UIButton>().isEnabled = true;
                scrollBar.value = 0;
            }
        }
    }

    /// <summary>
    /// First instantiates one prefab per episode, then binds each child by index to its episode.
    /// Calling it again replaces the existing children.
    /// </summary>
    private void CreateEpisodeTable(Transform transform, List<Episode> list)
    {
        VelbebexDebug.Log("CreateEpisodeTable list count : " + list.Count);
        transform.DestroyChildren();

        for (int i = 0; i < list.Count; i++)
        {
            GameObject obj = GameObject.Instantiate(prefabForE);
            obj.name = i.ToString();
            obj.transform.parent = transform;
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.transform.localPosition = new Vector3(0, 0, 0);
            obj.SetActive(true);

            // Only the first row is kept for playCurrItem; an empty list leaves the previous value
            // in place.
            if (i == 0)
            {
                this.Episode = obj;
            }
        }
        for (int i = 0; i < list.Count; i++)
        {
            var t3 = transform.GetChild(i);
            (t3).gameObject.SetActive(true);
            var ip = t3.GetComponentInChildren<DetailsPlayItem>();
            ip.Model = list[i];
            // Episode rows are labelled with Seq, while show rows use Title.
            t3.GetComponentInChildren<UILabel>().text = list[i].Seq;
            UIEventListener.Get(t3.gameObject).onClick = OnPlaylistItemClick;
        }
        transform.GetComponent<UITable>().repositionNow = true;
    }

    public void playCurrItem()
    {
        PlayItem(this.Episode);
    }

    private void OnPlaylistItemClick(GameObject go)
    {
        PlayItem(go);
    }

    void PlayItem(GameObject obj)
    {
        if (mMedium == null)
        {
            return;
        }

        // The model is read from the clicked object itself, whereas the table code searches its
        // children.
        var episode = obj.GetComponent<DetailsPlayItem>().Model;

        int _Mmsec = 0;

        if (mMediaInfo != null)
        {

            // Resumes from the stored history time only when the info refers to this same item;
            // otherwise playback starts at 0.
            if (mMediaInfo.ItemId == episode.ItemId)
            {
                _Mmsec = mMediaInfo.HistoryPlayTime;
            }

        }

        SingleTon<PlayManager>.Instance.PlayEpisode(episode, mMedium, _Mmsec);

        // Both branches mark the row as played; only a logged-in user also has the item recorded
        // through AddHistoryVideo.
        if (UserData.IsUserLogin)
        {
            SingleTon<VideoRequestManager>.Instance.AddHistoryVideo(episode.Mid, episode.ItemId, null);

            obj.GetComponent<UIButton>().defaultColor = ItemPlayedColor;
            obj.GetComponent<UIButton>().UpdateColor(true);
        }
        else
        {
            obj.GetComponent<UIButton>().defaultColor = ItemPlayedColor;
            obj.GetComponent<UIButton>().UpdateColor(true);
        }
    }

    private void CreateShowTable(Transform transform, List<Episode> list)
    {
        VelbebexDebug.Log("CreateShowTable list count : " + list.Count);
        transform.DestroyChildren();

        for (int i = 0; i < list.Count; i++)
        {
            GameObject obj = GameObject.Instantiate(prefabForS);
            obj.name = i.ToString();
            obj.transform.parent = transform;
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.transform.localPosition = new Vector3(0, 0, 0);
            obj.SetActive(true);

            if (i == 0)
            {
                this.Episode = obj;
            }
        }
        for (int i = 0; i < list.Count; i++)
        {
            var t3 = transform.GetChild(i);
            (t3).gameObject.SetActive(true);
            var d = t3.GetComponentInChildren<DetailsPlayItem>();
            d.Model = list[i];
            t3.GetComponentInChildren<UILabel>().text = list[i].Title;
            UIEventListener.Get(transform.GetChild(i).gameObject).onClick = OnPlaylistItemClick;
        }
        transform.GetComponentInChildren<UITable>().repositionNow = true;
    }

    /// <summary>
    /// Both messages carry a JSON string under "json" and are ignored unless its "mid" matches the
    /// medium on show. Colors are only added here; rows colored earlier are not reset.
    /// </summary>
    public void HandleMessage(MsgID id, Bundle bundle)
    {
        if (id == MsgID.MediaLookIdsMsg)
        {
            string json = bundle.GetValue<string>("json");

            VelbebexDebug.Log("HandleMessageLookIds:" + json);
            LitJson.JsonData j = LitJson.JsonMapper.ToObject(json);

            string mid = JsonDataUtil.GetString(j, "mid");

            if (mMedium.Mid != mid)
            {
                return;
            }

            if (mMedium.MediaType == MediaType.PVR_MEDIA_ART
               || mMedium.MediaType == MediaType.PVR_MEDIA_TV
               || mMedium.MediaType == MediaType.PVR_MEDIA_CARTOON)
            {
                if (mEpisodeList == null)
                {
                    return;
                }

                // looked_list holds item ids separated by commas, and each is matched as in
                // OnGetUserMediaInfo.
                string[] ids = (JsonDataUtil.GetString(j, "looked_list")).Split(',');

                Transform t = currentTransform.GetComponentInChildren<UITable>().transform;

                for (int i = 0; i < ids.Length; i++)
                {

                    string str = ids[i];

                    for (int j1 = 0; j1 < mEpisodeList.Count; j1++)
                    {
                        var tp = t.GetChild(j1);

                        tp.gameObject.SetActive(true);

                        var ip = tp.GetComponentInChildren<DetailsPlayItem>();

                        if (ip.Model.ItemId == str)
                        {
                            tp.GetComponent<UIButton>().defaultColor = ItemPlayedColor;
                            tp.GetComponent<UIButton>().UpdateColor(true);
                            break;
                        }
                    }

                }
            }

        }
        else if (id == MsgID.CurrMediaLookIdMsg)
        {
            string json = bundle.GetValue<string>("json");
            VelbebexDebug.Log("HandleMessageLookId:" + json);
            LitJson.JsonData j = LitJson.JsonMapper.ToObject(json);

            string mid = JsonDataUtil.GetString(j, "mid");

            if (mMedium.Mid != mid)
            {
                return;
            }

            if (mMedium.MediaType == MediaType.PVR_MEDIA_ART
               || mMedium.MediaType == MediaType.PVR_MEDIA_TV
               || mMedium.MediaType == MediaType.PVR_MEDIA_CARTOON)
            {

                if (mEpisodeList == null)
                {
                    return;
                }

                // Only the single current item is marked, and the scan stops at its first match.
                string id1 = (JsonDataUtil.GetString(j, "current_itemid"));

                Transform t = currentTransform.GetComponentInChildren<UITable>().transform;

                for (int i = 0; i < mEpisodeList.Count; i++)
                {
                    var tp = t.GetChild(i);
                    tp.gameObject.SetActive(true);
                    var ip = tp.GetComponentInChildren<DetailsPlayItem>();

                    if (ip.Model.ItemId == id1.ToString())
                    {
                        tp.GetComponent<UIButton>().defaultColor = ItemPlayedColor;
                        tp.GetComponent<UIButton>().UpdateColor(true);
                        break;
                    }
                }
            }

        }
    }
}
