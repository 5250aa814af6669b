/*
 * Shows one downloaded or downloading video as a poster in a scroll list, with a thumbnail, title,
 * corner labels, a progress bar with size and speed, and start, pause or wait buttons. Assigning a
 * DownloadModel through UpdateData or VideoModel clears the item, starts loading the thumbnail,
 * and refreshes the labels and buttons from the model's state. SetDownloadStatus is built for
 * repeated calls: it rebuilds the buttons only when the state changes, and otherwise refreshes the
 * progress text while the download runs. Button clicks pause or resume the mission through
 * DownloadManager depending on network reachability, a click on the poster plays the file, and the
 * delete button hands the poster to OnDeleteMovie.
 */
using BestHTTP;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DownloadPoster : BaseScrollItem {
    [HideInInspector]
    public UITexture mIcon; 
	private GameObject mTextBg;
	private UILabel mText;
    private UISprite labelNameBg;

    private UISprite mLeftLabel;
    private UISprite mRightLabel1;
    private UISprite mRightLabel2;

    private GameObject mSelectBox;
    private UIButton mDeleteIcon;
    private UIGrid mLabelGrid;

    //下载按钮
    //开始
    private GameObject mStartBtn;
    //暂停 / 等待
    private GameObject mPauseBtn;
    private GameObject mWaitIcon;

    private UISprite mProgressBar;
    private UILabel mSizeLabel;
    private UILabel mNetLabel;

    private GameObject objDefaultIcon;

    /// <summary>
    /// Last download state the buttons were built from. SetDownloadStatus compares it with the
    /// model's state to decide whether a full refresh is needed.
    /// </summary>
    [HideInInspector]
    public DownloadStatus status;
    private Texture2D texture0;
    /// <summary>
    /// Local Z the poster returns to after hover. Hover moves it to preZ - 60 and back, each move
    /// taking 0.3 seconds.
    /// </summary>
    private float preZ;
    private DownloadModel mDownloadModel;
    private float length;
    public int Index { get; set;}
    /// <summary>
    /// Raised with this poster when its delete button is clicked. Nothing happens if no handler is
    /// set.
    /// </summary>
    public Action<DownloadPoster> OnDeleteMovie;


    /// <summary>
    /// Null item data leaves the previous model and visuals in place. Data that is not a
    /// DownloadModel becomes null through the as-cast, which only resets the item.
    /// </summary>
    public override void UpdateData(int index){
		base.UpdateData (index);
		if (itemData == null) {
            return;
        }
		VideoModel = itemData as DownloadModel;
	} 

	public DownloadModel VideoModel {
        get { return mDownloadModel; }
        set
        {
            // ResetInitial runs before the null check, so a reused item never keeps the previous
            // video's texture, labels or title.
            mDownloadModel = value;
            ResetInitial();
            if (mDownloadModel != null)
            {   
                // The thumbnail loads asynchronously. LoadDownloadThumbNail drops its result if
                // another model has been assigned in the meantime.
                StartCoroutine(LoadDownloadThumbNail(mDownloadModel));
                mText.text = mDownloadModel.Title;
                mText.LabelWarp();
                SetCornerIcon();
                // status must be set before UpdateDownloadStatus, which picks the visible button
                // from it.
                status = mDownloadModel.State;
                SetDeleteActive(SingletonForInstance<MovieData>.Instance.EditStatus);
                UpdateDownloadStatus();

            }
        }
	}

    /// <summary>
    /// Caches child widgets by fixed hierarchy paths. If any of these children is renamed or moved,
    /// FindChild returns null and the chained call throws here. The hover handler is attached to
    /// the poster and to every button, so hovering any of them moves the poster and shows the
    /// select box.
    /// </summary>
    void Awake()
    {
        mIcon = GetComponentInChildren<UITexture>();
        mTextBg = transform.FindChild("TextBg").gameObject;
        mText = mTextBg.transform.FindChild("TextContents").GetComponent<UILabel>();
        mSizeLabel = mTextBg.transform.FindChild("Size").GetComponent<UILabel>();

        labelNameBg = mTextBg.GetComponent<UISprite>();
        mTextBg.SetActive(false);
        mLeftLabel = transform.FindChild("LeftLabel").GetComponent<UISprite>();
        mLabelGrid = transform.FindChild("Grid").GetComponent<UIGrid>();
        mRightLabel1 = mLabelGrid.transform.FindChild("RightLabel1").GetComponent<UISprite>();
        mRightLabel2 = mLabelGrid.transform.FindChild("RightLabel2").GetComponent<UISprite>();
        mSelectBox = transform.FindChild("SelectBox").gameObject;
        mSelectBox.SetActive(false);
        mDeleteIcon = transform.FindChild("Delete").GetComponent<UIButton>();

        mStartBtn = transform.FindChild("DMBtn/StartBtn").gameObject;
        mPauseBtn = transform.FindChild("DMBtn/PauseBtn").gameObject;
        mWaitIcon = transform.FindChild("DMBtn/WaitBtn").gameObject;
        mProgressBar = transform.FindChild("DMProgress").GetComponent<UISprite>();
        mNetLabel = mStartBtn.transform.FindChild("Label").GetComponent<UILabel>();
        objDefaultIcon = transform.FindChild("DefaultIcon").gameObject;

        UIEventListener.Get(gameObject).onHover = onHover;
        UIEventListener.Get(gameObject).onClick = onClick;

        UIEventListener.Get(mStartBtn).onHover = onHover;
        UIEventListener.Get(mStartBtn).onClick = OnButtonClick;

        UIEventListener.Get(mPauseBtn).onHover = onHover;
        UIEventListener.Get(mPauseBtn).onClick = OnButtonClick;

        UIEventListener.Get(mWaitIcon).onHover = onHover;
        UIEventListener.Get(mWaitIcon).onClick = OnButtonClick;

        UIEventListener.Get(mDeleteIcon.gameObject).onHover = onHover;
        UIEventListener.Get(mDeleteIcon.gameObject).onClick = OnDeleteClick;


        // Allocated here and destroyed in OnDestroy. OnRequestFinished overwrites this field with
        // each downloaded image, so OnDestroy destroys whichever texture the field holds last.
        texture0 = new Texture2D(512, 256, TextureFormat.ETC_RGB4, true); 
        // Captured once, so the hover offset is always relative to the position at Awake, not to
        // later layout moves.
        preZ = this.transform.localPosition.z;
    }


	/// <summary>
	/// Destroys the current icon texture rather than just dropping the reference, because each
	/// thumbnail load allocates a new texture. Corner labels stay hidden until SetCornerIcon shows
	/// the ones that match the model.
	/// </summary>
	public void ResetInitial(){
        ClearTexture();
        mSelectBox.SetActive(false);
        mLeftLabel.gameObject.SetActive(false);
        mRightLabel1.gameObject.SetActive(false);
        mRightLabel2.gameObject.SetActive(false);
        mText.text = string.Empty;
        labelNameBg.gameObject.SetActive(true);
    }

	/// <summary>
	/// Both icons start from zero scale, so the 0.5 second tween always plays from the same size.
	/// </summary>
	public void ScaleMoveAnimat(){
		mIcon.transform.localScale = Vector3.zero;
        objDefaultIcon.transform.localScale = Vector3.zero;
        mIcon.transform.DOScale (Vector3.one, 0.5f);
        objDefaultIcon.transform.DOScale(Vector3.one, 0.5f);
	}

    /// <summary>
    /// Requires VideoModel to be set. A state change rebuilds the whole view. An unchanged running
    /// state only refreshes size, progress and speed: for example, 50 MB of 200 MB gives a
    /// fillAmount of 0.25. Other unchanged states do nothing.
    /// </summary>
    public void SetDownloadStatus()
    {
        if (status != this.VideoModel.State)
        {
            status = this.VideoModel.State;
            UpdateDownloadStatus();
        }
        else if (status == DownloadStatus.PVR_DOWNLOAD_RUN)
        {
            long current = this.VideoModel.CurrentSize;
            long total = this.VideoModel.TotalSize;
            mSizeLabel.text = CommonTools.FormatFileSize(current) + "/" + CommonTools.FormatFileSize(total);
            mProgressBar.fillAmount = (float)current / (float)total;
            mNetLabel.text = CommonTools.FormatFileSize(this.VideoModel.Speed) + "/s";
        }

    }

    /// <summary>
    /// In edit mode the three buttons keep their current visibility. Otherwise exactly one of
    /// start, pause or wait is shown for the running, paused and waiting states, and none is shown
    /// for any other state.
    /// </summary>
    public void UpdateDownloadStatus()
    {   
        if (!SingletonForInstance<MovieData>.Instance.EditStatus)
        {
            mStartBtn.SetActive(status == DownloadStatus.PVR_DOWNLOAD_RUN);
            mPauseBtn.SetActive(status == DownloadStatus.PVR_DOWNLOAD_NETWORK_PAUSE || status == DownloadStatus.PVR_DOWNLOAD_USER_PAUSE);
            mWaitIcon.SetActive(status == DownloadStatus.PVR_DOWNLOAD_WAIT);
        }
        // The bar is hidden for the completed state and for PVP_DOWNLOAD_COUNT. While it is
        // hidden, the size label shows only the total size.
        mProgressBar.gameObject.SetActive(!(status == DownloadStatus.PVR_DOWNLOAD_COMPLETED || status == DownloadStatus.PVP_DOWNLOAD_COUNT));

        int w = mText.width;
        if(mProgressBar.gameObject.activeSelf){
            mSizeLabel.text = CommonTools.FormatFileSize(this.VideoModel.CurrentSize) + "/" + CommonTools.FormatFileSize(this.VideoModel.TotalSize);
            mProgressBar.fillAmount = (float)this.VideoModel.CurrentSize / (float)this.VideoModel.TotalSize;
        }
        else {
            mSizeLabel.text = CommonTools.FormatFileSize(this.VideoModel.TotalSize);
        }
        mText.text = mDownloadModel.Title;
        // Speed text is written only while the start button is visible.
        if(mStartBtn.activeSelf){
            mNetLabel.text = CommonTools.FormatFileSize(this.VideoModel.Speed) + "/s";
        }
    }

    /// <summary>
    /// UpdateDownloadStatus shows a button again only outside edit mode.
    /// </summary>
    public void HideDownloadIcon()
    {
        mStartBtn.SetActive(false);
        mPauseBtn.SetActive(false);
        mWaitIcon.SetActive(false);
    }

    /// <summary>
    /// Maps the model's logo to a sprite. Any unlisted logo, such as PVR_LOGO_NULL, hides the label
    /// and returns before the final activation.
    /// </summary>
    private void SetLeftCornerIcon()
    {
        LogoType logo = mDownloadModel.Logo;
        switch (logo)
        {
            case LogoType.PVR_LOGO_ACTIVITY:
                mLeftLabel.spriteName = "bg_label_activity";
                break;
            case LogoType.PVR_LOGO_FEE:
                mLeftLabel.spriteName = "bg_label_charge";
                break;
            case LogoType.PVR_LOGO_NEW:
                mLeftLabel.spriteName = "bg_label_new";
                break;
            case LogoType.PVR_LOGO_PLAN:
                mLeftLabel.spriteName = "bg_label_hot";
                break;
            case LogoType.PVR_LOGO_HOT:
                mLeftLabel.spriteName = "popular";
                break;
            case LogoType.PVR_LOGO_SPECIAL:
                mLeftLabel.spriteName = "bg_label_project";
                break;
            case LogoType.PVR_LOGO_EXTEND:
                mLeftLabel.spriteName = "bg_label_promote";
                break;
            case LogoType.PVR_LOGO_VIP:
                mLeftLabel.spriteName = "bg_label_members";
                break;
            default:
                mLeftLabel.gameObject.SetActive(false);
                return;
        }
        mLeftLabel.gameObject.SetActive(true);
    }

    /// <summary>
    /// The 360 type and the four stereo layout types share the 360 sprite. Types not listed, such
    /// as PVR_MOVIE_180, hide the right label.
    /// </summary>
    private void SetTypeCornerIcon()
    {
        MovieType type = mDownloadModel.Movietype;
        switch (type)
        {
            case MovieType.PVR_MOVIE_2D:
                mRightLabel1.spriteName = "bg_label_2d";
                break;
            case MovieType.PVR_MOVIE_3D:
                mRightLabel1.spriteName = "bg_label_3d";
                break;
            case MovieType.PVR_MOVIE_360:
            case MovieType.PVR_MOVIE_UPDOWN:
            case MovieType.PVR_MOVIE_DOWNUP:
            case MovieType.PVR_MOVIE_LEFTRIGHT:
            case MovieType.PVR_MOVIE_RIGHTLEFT:
                mRightLabel1.spriteName = "bg_label_360";
                break;
            default:
                mRightLabel1.gameObject.SetActive(false);
                return;
        }
        mRightLabel1.gameObject.SetActive(true);
    }

    private void SetCornerIcon()
    {
        SetLeftCornerIcon();
        SetTypeCornerIcon();
        // Runs after both labels have their visibility set, so the grid lays out its children in
        // their final state.
        mLabelGrid.Reposition();
    }

    /// <summary>
    /// Moves the poster back to preZ, hides the select box and plays the downloaded file. A history
    /// entry is added through VideoRequestManager only when a user is logged in.
    /// </summary>
    void onClick(GameObject obj)
    {
        transform.DOLocalMoveZ(preZ, 0.3f, false);
        mSelectBox.SetActive(false);
        SingleTon<PlayManager>.Instance.PlayDownloadVideo(mDownloadModel.Mid, mDownloadModel.Itemid);

        if (UserData.IsUserLogin)
        {
            SingleTon<VideoRequestManager>.Instance.AddHistoryVideo(mDownloadModel.Mid, mDownloadModel.Itemid, null);
        }
        else {
            string is3d = ModelTools.Is3DVideo(mDownloadModel) ? "1" : "0";
            string is360 = ModelTools.Is360Video(mDownloadModel) ? "1" : "0";
        }

    }

    IEnumerator PlayDownloadVideo()
    {
        yield return new WaitForSeconds(1);
        SingleTon<PlayManager>.Instance.PlayDownloadVideo(mDownloadModel.Mid, mDownloadModel.Itemid);
    }

    /// <summary>
    /// Entering moves the poster to preZ - 60 over 0.3 seconds, and leaving moves it back to preZ.
    /// </summary>
    void onHover(GameObject obj, bool isHover)
    {   
        mSelectBox.SetActive(isHover);
        if (isHover)
        {
			mSelectBox.SetActive(true);
            transform.DOLocalMoveZ(preZ - 60, 0.3f, false);
        }
        else
        {   transform.DOLocalMoveZ(preZ, 0.3f, false);
			mSelectBox.SetActive(false);
        }
    }

    void OnDeleteClick(GameObject obj)
    {
        if (OnDeleteMovie != null)
        {
            OnDeleteMovie.Invoke(this);
        }
    }

    /// <summary>
    /// The pause button resumes a paused download and the start button pauses a running one. The
    /// wait button resumes without checking status. Resuming depends on reachability: with no
    /// network a toast is shown, on a local area network the mission resumes at once, and on
    /// carrier data the isWLANAllow flag decides between a confirm dialog (answered through
    /// confirmAct) and a toast.
    /// </summary>
    void OnButtonClick(GameObject obj)
    {
        if (obj == mPauseBtn)
        {
            // A click is ignored unless the recorded status is one of the two pause states.
            if (status == DownloadStatus.PVR_DOWNLOAD_USER_PAUSE || status == DownloadStatus.PVR_DOWNLOAD_NETWORK_PAUSE)
            {

                NetworkReachability type = Application.internetReachability;
                if (type == NetworkReachability.NotReachable)
                {
                    SingleTon<WingToastManager>.Instance.Show(-102);
                }
                else if (type == NetworkReachability.ReachableViaLocalAreaNetwork)
                {
                    SingleTon<DownloadManager>.Instance.ResumeMission(mDownloadModel.Mid, mDownloadModel.Itemid);
                }
                else if (type == NetworkReachability.ReachableViaCarrierDataNetwork)
                {
                    if (VelbebexData.isWLANAllow)
                    {
                        SingleTon<WingConfirmManager>.Instance.Show(Localization.Get("Toast_Download_WLAN_Notice"), false, confirmAct, 2);
                    }
                    else
                    {
                        SingleTon<WingToastManager>.Instance.Show(Localization.Get("Toast_Open_Mobile_Network"), true);
                    }
                }
            }
        }
        else if (obj == mStartBtn)
        {
            VelbebexDebug.Log("mStartBtn click");
            // A click is ignored unless the recorded status is running.
            if (status == DownloadStatus.PVR_DOWNLOAD_RUN)
            {
                VelbebexDebug.Log("pause download .... ");
                SingleTon<DownloadManager>.Instance.PauseMission(mDownloadModel.Mid, mDownloadModel.Itemid);
            }
        }
        else if (obj == mWaitIcon)
        {
            NetworkReachability type = Application.internetReachability;
            if (type == NetworkReachability.NotReachable)
            {
                SingleTon<WingToastManager>.Instance.Show(-102);
            }
            else if (type == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                SingleTon<DownloadManager>.Instance.ResumeMission(mDownloadModel.Mid, mDownloadModel.Itemid);
            }
            else if (type == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                if (VelbebexData.isWLANAllow)
                {
                    SingleTon<WingConfirmManager>.Instance.Show(Localization.Get("Toast_Download_WLAN_Notice"), false, confirmAct, 2);
                }
                else
                {
                    SingleTon<WingToastManager>.Instance.Show(Localization.Get("Toast_Open_Mobile_Network"), true);
                }
            }
        }
    }

    /// <summary>
    /// Callback from the confirm dialog. Only a value of 0 resumes the mission, and any other value
    /// does nothing.
    /// </summary>
    void confirmAct(int value)
    {
        if (value == 0)
        {
            SingleTon<DownloadManager>.Instance.ResumeMission(mDownloadModel.Mid, mDownloadModel.Itemid);
        }
    }
    //编辑状态下是否显示删除按钮
    public void SetDeleteActive(bool value)
    {
        mDeleteIcon.gameObject.SetActive(value);
    }

    void OnDestroy()
    {
        DestroyImmediate(texture0);
    }
    //清除纹理
    public void ClearTexture()
    {
        if (mIcon != null && mIcon.mainTexture != null)
        {
            DestroyImmediate(mIcon.mainTexture, true);
            mIcon.mainTexture = null;
        }
    }
    #region Best HTTP
    /// <summary>
    /// Aborts any request still in flight, then sends a new request with a 60-second connect
    /// timeout and a 20-second overall timeout. The result arrives in OnRequestFinished. A
    /// malformed URL makes the Uri constructor throw before anything is sent.
    /// </summary>
    public void LoadTexture(string url)
    {
        if (mRequest != null) {
            mRequest.Abort();
        }
        if (string.IsNullOrEmpty(url)) {
            Debug.LogWarning("LoadTexture: url is null ");
            return;
        }
        string imageUrl = url;

        HTTPRequest request = new HTTPRequest(new Uri(imageUrl), OnRequestFinished);
        request.Timeout = System.TimeSpan.FromSeconds(20);
        request.ConnectTimeout = System.TimeSpan.FromSeconds(60);

        request.Send();
        mRequest = request;
    }

    HTTPRequest mRequest;

    int num = 0;
    /// <summary>
    /// Uses integer ratios against a 450x255 reference. If neither ratio exceeds 2, the bias is 0:
    /// for example, 1000x500 gives i=2 and j=1, so 0. Otherwise it passes j when the width ratio is
    /// larger, or the width otherwise, to returnvalue and subtracts 2.
    /// </summary>
    int getmipMapBiasValue(int width, int height)
    {

        int i = width / 450;
        int j = height / 255;
        if (i > 2 || j > 2)
        {
            if (i > j)
                return returnvalue(j,255) - 2 ;
            else {
                return returnvalue(width,450) - 2;
            }
        }
        else return 0;
    }

    /// <summary>
    /// Recurses while value1 exceeds value2, halving it and incrementing num on each call, then
    /// returns num. If value1 is not larger from the start, it returns 1. num is a field, so it
    /// keeps its count across calls.
    /// </summary>
    int returnvalue(int value1, int value2) {
        num++;
        if (value1 > value2)
        {
            returnvalue(value1 / 2, value2);
            return num;
        }
        else return 1;
    }

    /// <summary>
    /// A null response returns without logging. A finished request with a failing status logs a
    /// warning. A successful one takes the decoded texture, sets a mipmap bias when the texture has
    /// more than one mip level, and shows it. Any other state logs an error.
    /// </summary>
    private void OnRequestFinished(HTTPRequest req, HTTPResponse resp)
    {

        mRequest = null;

        System.String tag = req.Tag as string;

        if (resp == null)
        {

            return;
        }
        HTTPRequestStates state = req.State;
        if (state == HTTPRequestStates.Finished)
        {//success
            if (!resp.IsSuccess)
            {
                Debug.LogWarning("ImageLoad->OnRequestFinished-> statusCode= " + resp.StatusCode + " Message= " + resp.Message + "result= " + resp.DataAsText);
            }
            else {
                texture0 = resp.DataAsTexture2D;
               
                if (texture0.mipmapCount > 1)
                {
                    
                    int bias = getmipMapBiasValue(texture0.width, texture0.height);

                    texture0.mipMapBias = bias;
                }
                mIcon.mainTexture = texture0;
            }
            return;
        }

        Debug.LogError("ImageLoad->OnRequestFinished->Unknown Error!");
    }

    /// <summary>
    /// Reads the stored thumbnail through a file URL. If the read fails, or the decoded image is 8
    /// pixels or smaller on either side, it falls back to downloading Imagelink with
    /// GetTextureByWWW.
    /// </summary>
    private IEnumerator LoadDownloadThumbNail(DownloadModel downloadModel)
    {
        string path = "file://" + downloadModel.Thumbnail;

        WWW www = new WWW(path);
        yield return www;
        // Stops if a different model was assigned during the read, so a slow load cannot overwrite
        // a newer poster.
        if (downloadModel != mDownloadModel)
            yield break;
        if (www.error == null)
        {
            // This local texture is separate from the texture0 field. Once shown, it is destroyed
            // by ClearTexture when the item is reset.
            Texture2D texture0 = new Texture2D(512, 256, TextureFormat.ETC_RGB4, true);
            texture0.LoadImage(www.bytes);
            texture0.wrapMode = TextureWrapMode.Clamp;
            texture0.filterMode = FilterMode.Bilinear;
            texture0.anisoLevel = 9;
            texture0.Compress(true);
            if (texture0.width > 8 && texture0.height > 8)//肉眼可见的不一定是真正的图像的大小,因为下载的时候没有判断原图是否下载完整，所以可能得到的大概是8X8,16X16,32X32颜色相近的空图
            {
                mIcon.mainTexture = texture0;
            }
            else
            {
                StartCoroutine(GetTextureByWWW(downloadModel.Imagelink));
            }
        }
        else
        {
            StartCoroutine(GetTextureByWWW(downloadModel.Imagelink));
        }
    }

    /// <summary>
    /// An empty link logs and stops. After the download, it gives up if the model is gone or its
    /// Imagelink no longer matches, so only the current poster's image is applied.
    /// </summary>
    IEnumerator GetTextureByWWW(string thumbPath)
    {
        VelbebexDebug.Log("GetTextureByWWW " + thumbPath);

	    if (string.IsNullOrEmpty(thumbPath))
	    {
            VelbebexDebug.Log("海报下载地址=null");
		    yield break;
	    }
		
	    var www = new WWW(thumbPath);
	    yield return www;
	
	    if (mDownloadModel == null || mDownloadModel.Imagelink != thumbPath)
	        yield break;
	    if (www.error == null && www.texture != null)
	    {
			mIcon.transform.localRotation = Quaternion.identity;
            mIcon.mainTexture = www.texture;
	    }   
    }
    
    #endregion
}
