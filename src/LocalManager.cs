/*
 * Drives the local video browsing panel. On Start the panel is hidden and registered for scan and
 * thumbnail messages, and the device is asked to scan when the current play model's provider is
 * local. A scan result replaces the cached list in MovieData, builds pages of eight posters under
 * mGrid, and finds which entry is playing. Up and down buttons, or the remote keys through OnUp
 * and OnDown, move the centered page, and thumbnails load only for that page. PlayPre and PlayNext
 * step PlayIndex through the cached list and start playback directly.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class LocalManager : MonoBehaviour, IMsgHandle
{
    /// <summary>
    /// Assigned in Start; LocalPoster writes PlayIndex through it when a poster is clicked.
    /// </summary>
    public static LocalManager Instance;

    public UIGrid mGrid;
    public GameObject mTemplate;
   
    private UICenterOnChild mCenter;
    public Transform exitTran;
    public Transform showTran;
    private Button_Hide hideBtn;
    private Button_Show showBtn;
    public UIButton mUpBtn;
    public UIButton mDownBtn;
    /// <summary>
    /// Posters that received a model in InitLocalVideo; used to match incoming thumbnail paths and
    /// to mark the playing item in Show.
    /// </summary>
    private List<LocalPoster> mPosters = new List<LocalPoster>();
    /// <summary>
    /// One row per page, created from mTemplate and reused across scan results.
    /// </summary>
    private List<Transform> mList = new List<Transform>();
    /// <summary>
    /// Page count from the latest scan result; it bounds the Down button.
    /// </summary>
    private int mPageCount;
    
    /// <summary>
    /// Index into MovieData.PlayerLocalVideoModels of the video now playing.
    /// </summary>
    public int PlayIndex { get; set; }
   
    void Start()
    {
        Instance = this;

        UIEventListener.Get(mUpBtn.gameObject).onClick = OnUpClick;
        UIEventListener.Get(mDownBtn.gameObject).onClick = OnDownClick;

        mCenter = mGrid.gameObject.GetComponent<UICenterOnChild>();
        hideBtn = exitTran.GetComponent<Button_Hide>();
        showBtn = showTran.GetComponent<Button_Show>();
        // Starts collapsed and transparent; Show animates scale and alpha back to full.
        transform.localScale = Vector3.zero;
        GetComponent<UIWidget>().alpha = 0;
        // Both paging buttons stay disabled until a scan result has built the pages.
        mUpBtn.isEnabled = mDownBtn.isEnabled = false;

        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.LocalScanFinish, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.ITunesScanFinish, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.ThumbNail, this);
        //开始扫描
        if (SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL)
        {
            // Results arrive later as LocalScanFinish or ITunesScanFinish messages and are handled
            // in HandleMessage.
            SDKNative.DeviceAPI.ScanLocalVideo(1);
        }
    }

    void OnDestroy()
    {
        // Unregisters the same three messages registered in Start.
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.LocalScanFinish, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.ITunesScanFinish, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.ThumbNail, this);
    }

    public void HandleMessage(MsgID id, Bundle bundle)
    {
        switch (id)
        {
            case MsgID.ThumbNail:
                string json = bundle.GetValue<string>("json");
                // The first entry is matched against a poster's PlayURL, and the second is stored
                // as that poster's thumbnail path.
                string[] args = JsonDataUtil.parseThumbNail(json);
                for (int i = 0; i < mPosters.Count; i++)
                {
                    var poster = mPosters[i].GetComponent<LocalPoster>();
                    if (poster.Model.PlayURL == args[0])
                    {
                        poster.Model.ThumbNail = args[1];
                        // The poster's grandparent is its row. The texture loads at once only if
                        // that row is centered; otherwise LoadTexture picks it up when the row is
                        // paged to, because ThumbNail is now set and Load is still false.
                        if (mCenter.centeredObject == poster.transform.parent.parent.gameObject)
                        {
                            StartCoroutine(LoadLocalThumbNail(poster));
                        }
                        break;
                    }
                }
                break;
            case MsgID.LocalScanFinish:
            // Both scan sources are handled the same way and replace the whole cached list.
            case MsgID.ITunesScanFinish:
                string data = bundle.GetValue<string>("json");
                List<LocalVideoModel> localList = JsonDataUtil.ParseLocalVideoData(data);
                //填充缓存
                SingletonForInstance<MovieData>.Instance.PlayerLocalVideoModels = localList;
                //初始化界面
                InitLocalVideo(localList);
                //获得本地视频中索引
                GetLcoalPlayIndex();
                break;
        }
    }

    private void InitLocalVideo(List<LocalVideoModel> localList)
    {
        mUpBtn.isEnabled = false;
        int page = 8;
        // Example: 17 videos give CeilToInt(17 / 8) = 3 pages; the third row shows one poster and
        // hides the other seven.
        int count = Mathf.CeilToInt(localList.Count * 1f / page);
        mPageCount = count;
        mDownBtn.isEnabled = count > 1;
        for (int i = 0; i < count; i++)
        {
            // Rows are created only when more pages are needed; existing rows are reused and never
            // removed, only hidden when not needed.
            if (i >= mList.Count)
            {
                GameObject row = Instantiate(mTemplate, mGrid.transform) as GameObject;
                row.SetActive(true);
                row.transform.Reset();
                mList.Add(row.transform);
            }
            mList[i].gameObject.SetActive(true);
            UIGrid grid = mList[i].GetComponentInChildren<UIGrid>();
            for (int j = 0; j < grid.GetChildList().Count; j++)
            {
                LocalPoster poster = grid.GetChildList()[j].GetComponent<LocalPoster>();
                // The index assumes eight slots per row, so row 2, slot 3 maps to list entry 19.
                int index = page * i + j;
                poster.Index = index;
                if (localList.Count > index)
                {
                    poster.gameObject.SetActive(true);
                    poster.Model = localList[index];
                    mPosters.Add(poster);
                }
                else
                {
                    poster.gameObject.SetActive(false);
                }
            }
            grid.Reposition();
        }
        // Hides rows left over from an earlier, longer scan result.
        for (int i = count; i < mList.Count; i++)
        {
            mList[i].gameObject.SetActive(false);
        }
        mGrid.Reposition();
        if (count > 0)
        {
            // Centering on the first row leaves Up disabled and loads thumbnails only for that
            // page.
            mCenter.CenterOn(mGrid.GetChild(0));

            //初始化当前可见海报
            LoadTexture();
        }
    }

    //加载当前页面的海报图
    private IEnumerator LoadLocalThumbNail(LocalPoster poster)
    {
        string url = poster.Model.ThumbNail;
        string path = "file://" + url;
        WWW www = new WWW(path);
        yield return www;
        // On error nothing is assigned and Load stays false, so a later LoadTexture tries again.
        if (www.error == null)
        {
            Texture2D texture0 = new Texture2D(512, 256, TextureFormat.ETC_RGB4, true);
            // LoadImage replaces the texture's size and format with the decoded image's, so the
            // 512x256 constructor values are only initial.
            texture0.LoadImage(www.bytes);
            texture0.wrapMode = TextureWrapMode.Clamp;
            texture0.filterMode = FilterMode.Bilinear;
            texture0.anisoLevel = 9;
            texture0.Compress(true);
            // The poster now holds this runtime texture and destroys it in its own OnDestroy.
            poster.mIcon.mainTexture = texture0;
            poster.Load = true;
        }
    }

    public void Show()
    {
        UIManager.Instance.panelType = UIManager.PanelType.Local;
        transform.DOScale(Vector3.one, 0.3f);
        // Alpha is tweened through a getter and setter alongside the scale tween, both over 0.3
        // seconds.
        DOTween.To(() =>
        {
            return transform.GetComponent<UIWidget>().alpha;
        }, (x) =>
        {
            transform.GetComponent<UIWidget>().alpha = x;
        }, 1f, 0.3f);

        hideBtn.Enabled(true);
        showBtn.Enabled(false);
        //播放当前
        for (int i = 0; i < mPosters.Count; i++)
        {
            LocalPoster poster = mPosters[i];
            poster.SetSelect((poster.Index == this.PlayIndex));
        }
    }

    public void Hide()
    {
        UIManager.Instance.panelType = UIManager.PanelType.None;
        transform.DOScale(Vector3.zero, 0.3f);
        DOTween.To(() =>
        {
            return transform.GetComponent<UIWidget>().alpha;
        }, (x) =>
        {
            transform.GetComponent<UIWidget>().alpha = x;
        }, 0f, 0.3f);

        hideBtn.Enabled(false);
        showBtn.Enabled(true);
    }
    void OnUpClick(GameObject go)
    {
        // Up is enabled only while the centered row index is above 0, so decrementing stays in
        // range when called through OnUp.
        var index = mGrid.GetIndex(mCenter.centeredObject.transform);
        mCenter.CenterOn(mGrid.GetChild(--index));
        mDownBtn.isEnabled = true;
        mUpBtn.isEnabled = index > 0;
        LoadTexture();
    }

    void OnDownClick(GameObject go)
    {
        var index = mGrid.GetIndex(mCenter.centeredObject.transform);
        // The next row exists only while Down is enabled, which holds while index is below
        // mPageCount - 1.
        mCenter.CenterOn(mGrid.GetChild(++index));
        // Down stays enabled until the last page built by the latest scan result.
        mDownBtn.isEnabled = index < (mPageCount - 1);
        mUpBtn.isEnabled = true;
        LoadTexture();
    }

    private void LoadTexture()
    {
        // Only active posters on the centered row that have a thumbnail path and no loaded texture
        // start a load.
        UIGrid grid = mCenter.centeredObject.GetComponentInChildren<UIGrid>();
        for (int j = 0; j < grid.GetChildList().Count; j++)
        {
            LocalPoster poster = grid.GetChildList()[j].GetComponent<LocalPoster>();
            if (poster.gameObject.activeSelf
                && !String.IsNullOrEmpty(poster.Model.ThumbNail)
                && !poster.Load)
            {
                StartCoroutine(LoadLocalThumbNail(poster));
            }
        }
    }

    //获得播放的上一个视频
    public bool PlayPre()
    {
        var list = SingletonForInstance<MovieData>.Instance.PlayerLocalVideoModels;
        // Stepping back needs at least two videos and a current position past the first; otherwise
        // nothing plays and false is returned.
        if (list != null && list.Count > 1 && PlayIndex > 0) 
        {
            PlayIndex--;
            // The report is sent before the new URL starts, after PlayIndex has already moved.
            SingleTon<BigDataManager>.Instance.SendMessage();
            SDKNative.DeviceAPI.playLocalVideoNoChangeScreenType(list[PlayIndex].PlayURL, (int)PlayerMediaInfo.VideoType);
            return true;
        }
        return false;
    }

    //获得播放的下一个视频
    public bool PlayNext()
    {
        var list = SingletonForInstance<MovieData>.Instance.PlayerLocalVideoModels;
        // Example: with 5 videos, stepping forward works while PlayIndex is 0 to 3 and returns
        // false at 4.
        if (list != null && list.Count > 1 && PlayIndex < list.Count - 1)
        {
            PlayIndex++;
            SingleTon<BigDataManager>.Instance.SendMessage();
            SDKNative.DeviceAPI.playLocalVideoNoChangeScreenType(list[PlayIndex].PlayURL, (int)PlayerMediaInfo.VideoType);
            return true;
        }
        return false;
    }

    //响应遥控器上键
    public void OnUp()
    {
        // Remote keys act only when the matching button is enabled, so they keep the same paging
        // bounds.
        if (mUpBtn.isEnabled)
        {
            OnUpClick(mUpBtn.gameObject);
        }
    }

    //响应遥控器下
    public void OnDown()
    {
        if (mDownBtn.isEnabled)
        {
            OnDownClick(mDownBtn.gameObject);
        }
    }
    //获得本地当前
    public void GetLcoalPlayIndex()
    {
        List<LocalVideoModel> list = SingletonForInstance<MovieData>.Instance.PlayerLocalVideoModels;
        if (list == null) return;
        // Matching is by exact string equality with PlayModel.Playurl; if nothing matches,
        // PlayIndex keeps its previous value.
        var playurl = SingletonForInstance<MovieData>.Instance.PlayModel.Playurl;
        Debug.Log("LocalManager:" + list.Count + "  " + playurl);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].PlayURL == playurl)
            {
                // The first matching entry wins, and its extension and size are passed to
                // BigDataManager.
                PlayIndex = i;

                //记录 视频文件的扩展名  扩展名通过控制播放器层面 格式化到大数据
                SingleTon<BigDataManager>.Instance.SetLocalExterntion(list[i].VideoModelExtension);
                //记录 视频文件的大小
                SingleTon<BigDataManager>.Instance.SetLocalSize(list[i].VIDEOSIZE);

                break;
            }
        }
    }
}
