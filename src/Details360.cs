/*
 * Drives a detail panel for one 360 video. ShowDetails360 clears the previous item, parses the
 * video's JSON into a DetailsModel (DM), and fills the title, info list, poster, favourite and
 * download widgets; if a download is running it also starts polling its progress. Clicks on play,
 * favourite and download first check network state through native calls. They then start playback,
 * send a favourite request through DetailsAPI, or step the download state machine. Favourite and
 * history replies arrive through the static DetailsAPI.onDataCallback, which this component
 * subscribes to for each request and leaves on the first response. DM and status are the state
 * shared by all of these paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using LitJson;

using System.Security.Cryptography;

using UnityEngine;
using System.Runtime.InteropServices;

using DG.Tweening;
using BestHTTP;


public class Details360 : MonoBehaviour {

    private const int DefaultEpsidoeCount = 30;
    private const int DefaultShowCount = 6;
    /// <summary>
    /// Request keys passed to DetailsAPI as the request Tag; httpCallBack and onDataCallback
    /// compare the returned Tag against them to pick the toast and icon update.
    /// </summary>
    private const string addFav = "AddFavourate";
    private const string delFav = "DelFavourate";
    /// <summary>
    /// An image link equal to this text is treated as no image, and the default poster stays.
    /// </summary>
    private const string ErrorStr = "JsonData object";

    /// <summary>
    /// Provider value that adds a fixed source line to the info list.
    /// </summary>
    private const string Zenvidex = "zenvidex";

    /// <summary>
    /// Fade-in length in seconds used by gotoDetails360.
    /// </summary>
    private float durationTime = 0.3f;

    public GameObject detail360;

    public GameObject mThumbnail;
    public GameObject mPlay;
    public GameObject mDownloadIcon;
    public UILabel mDownloadLable;
    public GameObject mFavoriteIcon;
    public UILabel mFavoriteLable;
	public UITextList textList;

    public GameObject rightBar;

	private DetailsAPI detailsAPI;

    public UILabel TitleLable;
    
    /// <summary>
    /// Parsed model of the item on show; null between clearData and a successful parse.
    /// </summary>
    private DetailsModel DM;

    /// <summary>
    /// Favourite state drawn by the icon; set from IsCollected when an item is shown and changed
    /// only by a successful favourite reply.
    /// </summary>
    private bool bFavourite;
    private bool bDownlaod;

    private GameObject downloadbar;


    /// <summary>
    /// Local copy of the download state for DM.mid; download() advances it on click, and Update
    /// cancels progress polling whenever it isn't Downloading.
    /// </summary>
    private DetailsTool.DownloadStatus status = DetailsTool.DownloadStatus.NotDownload;

    
    /// <summary>
    /// Tag of the play-history request; its reply is only logged.
    /// </summary>
    private string addHistoryKey = "AddHistoryKey";

    /// <summary>
    /// Filled by the native getNetStatus call before each click and each show, where -1 means no
    /// network. mShowNetTips holds the showNetTips answer: 1 warns and then acts after a delay, 0
    /// blocks, and any other value acts at once.
    /// </summary>
    private int NetStatus = -1;
    private int mShowNetTips = -1;

    // Use this for initialization
    void Start()
    {
        Debug.Log("Details360 start ...");
        // The three buttons share one click handler and one hover handler, which tell them apart
        // by the GameObject passed in.
        UIEventListener.Get(mPlay).onHover = OnButtonHover;

        UIEventListener.Get(mPlay).onClick = OnButtonClick;

        UIEventListener.Get(mFavoriteIcon).onClick = OnButtonClick;
        UIEventListener.Get(mFavoriteIcon).onHover = OnButtonHover;

        UIEventListener.Get(mDownloadIcon).onClick = OnButtonClick;
        UIEventListener.Get(mDownloadIcon).onHover = OnButtonHover;

        DM = new DetailsModel();
        detailsAPI = new DetailsAPI();

        // Each panel's own bars (DetailsTool shows the other details panel with this class too).
        rightBar = transform.FindChild("RightBarBg").gameObject;
        downloadbar = transform.FindChild("DownloadBar").gameObject;

        rightBar.SetActive(false);
        downloadbar.SetActive(false);

        // Removed in OnDestroy; otherwise the static event would keep calling into a destroyed
        // component.
        InputManager.OnScrollY += onScrollY;
    }
    private void onScrollY(float scroll)
    {
		
		// Scrolling moves the description scroll bar only while it is shown, scaled by
		// Time.deltaTime, so a scroll of 1 at 60 fps moves the value by about 0.017.
		if(rightBar.activeSelf){

            rightBar.GetComponent<UIScrollBar>().value += scroll * Time.deltaTime ;
		}		

    }

    private void OnUp()
    {
		if(rightBar.activeSelf){
			// Adds one frame's deltaTime to the scroll value, about 0.017 at 60 fps.
			rightBar.GetComponent<UIScrollBar>().value += Time.deltaTime ;
		}
    }

    private void OnDown()
    {
		if(rightBar.activeSelf){
			rightBar.GetComponent<UIScrollBar>().value -= Time.deltaTime ;
		}
    }


	// Update is called once per frame
	void Update()
    {
		// Arrow keys step once per press, but the joystick axis steps on every frame it is held
		// past ±0.9; a value above 0.9 scrolls through OnDown.
		if(Input.GetKeyDown(KeyCode.DownArrow) || Input.GetAxis("JoyVertical") > 0.9f){
			
			OnDown();
		}
		
		if(Input.GetKeyDown(KeyCode.UpArrow) || Input.GetAxis("JoyVertical") < -0.9f){

			OnUp();
		}


        // Stops the repeating progress poll once the item is no longer downloading (paused, or
        // reset by clearData) or the detail screen is no longer current; ShowDetails360 or
        // download() starts it again.
        if (status != DetailsTool.DownloadStatus.Downloading || ScreenManager.Instance.currentScreen.screenType != ScreenType.VideoUpDetailScreen)
        {

            if (IsInvoking("setDownloadProgessbar"))
            {

                CancelInvoke("setDownloadProgessbar");
            }



        }

    }


    /// <summary>
    /// Called by name through InvokeRepeating, so renaming it stops the poll. The progress value is
    /// used directly as the bar size, so it is read as a fraction from 0 to 1.
    /// </summary>
    private void setDownloadProgessbar()
    {
        downloadbar.GetComponent<UIScrollBar>().barSize = DetailsTool.getDownloadProgress(DM.mid);

        Debug.Log("barSize == " + downloadbar.GetComponent<UIScrollBar>().barSize);
    }


    // When change the movie item , need to clear the data .
    public void clearData()
    {
		TitleLable.text = string.Empty;

		textList.Clear();
		// The bundled default poster stays until loadThumnail replaces it.
		mThumbnail.GetComponent<UITexture>().mainTexture = Resources.Load("Common/VideoList/default_poster_H") as Texture;


		// Resetting barSize and value before hiding keeps the next item from showing the old
		// progress or scroll position.
		if (downloadbar.activeSelf)
        {

            downloadbar.GetComponent<UIScrollBar>().barSize = 0;

            downloadbar.SetActive(false);
        }
        if (rightBar.activeSelf)
        {
			
			rightBar.GetComponent<UIScrollBar>().value = 0;

            rightBar.SetActive(false);

        }

    
        // Because status is no longer Downloading, Update cancels any progress poll left over from
        // the previous item on the next frame.
        this.status = DetailsTool.DownloadStatus.NotDownload;


        // Button handlers read DM, so clicks between this and a successful parse are ignored.
        this.DM = null;

        Debug.Log("set all default !!!!!");

    }

    void OnDestroy()
    {
        InputManager.OnScrollY -= onScrollY;
        // The favourite and history handler is removed here as well, because a request may still
        // be pending when the panel is destroyed.
        DetailsAPI.onDataCallback -= onDataCallback;
    }


    /// <summary>
    /// Only the favourite and download icons change on hover; the play button has this handler but
    /// no hover visual.
    /// </summary>
    private void OnButtonHover(GameObject obj, bool isOver)
    {
        if (obj == mFavoriteIcon)
        {
            setFavoriteStatus(isOver);

        }

        if (obj == mDownloadIcon)
        {

            setDownlaodStatus(isOver);
        }

    }

    private void OnButtonClick(GameObject obj)
    {

        // Checked before anything else, so with no network a click only shows the toast, even when
        // no item is loaded.
        PicoUnityActivity.CallObjectMethod<int>(ref NetStatus, "getNetStatus");
        if (NetStatus == -1)
        {

            ToastManager.Instance.Show(Localization.Get("Detail_Toast_No_Network"));

            Debug.Log("Details360 OnButtonClick Toast ..... ");
            return;
        }

        if (DM == null)
        {
            return;
        }

        if (obj == mPlay)
        {

            // showNetTips gets 1 for play and 0 for download. An answer of 1 shows the
            // mobile-network warning and plays after 1.5 s, 0 shows the Toast_Open_Mobile_Network
            // message and does nothing, and any other value plays at once.
            PicoUnityActivity.CallObjectMethod<int>(ref mShowNetTips, "showNetTips", 1);

            if (mShowNetTips == 1)
            {
                ToastManager.Instance.Show(Localization.Get("Toast_Use_Mobile_Network"));
                StartCoroutine(waitAndPlay());
            }
            else if (mShowNetTips == 0)
            {
                ToastManager.Instance.Show(Localization.Get("Toast_Open_Mobile_Network"));
                return;
            }
            else
            {
                play();
            }

        }

        if (obj == mFavoriteIcon)
        {

            Debug.Log( bFavourite + " favorite ....... " + DM.favorated + "  mid " + DM.mid);

            // Favourites need a login; DetailsAPI attaches the token only for a logged-in user.
            if (!UserData.IsUserLogin)
            {
                ToastManager.Instance.Show(Localization.Get("Movie_Toast_No_Login"));

                return;
            }

            // Subscribed just before the request; onDataCallback unsubscribes itself when a
            // response arrives.
            DetailsAPI.onDataCallback += onDataCallback;

            // The request follows the current icon state, so the click toggles it; bFavourite
            // changes only when the server replies with success.
            if (!bFavourite)
            {
                //add fav

                detailsAPI.addMediumFavorite(addFav, DM.mid);
            }
            else
            {

                //del fav
                detailsAPI.deleteMediumFavorite(delFav, DM.mid);


            }

        }

        if (obj == mDownloadIcon)
        {

            UnityEngine.Debug.Log("download .......");

            // Same network-tip branching as play, with argument 0; the delayed path calls
            // download() after 1.5 s.
            PicoUnityActivity.CallObjectMethod<int>(ref mShowNetTips, "showNetTips", 0);

            if (mShowNetTips == 1)
            {
                ToastManager.Instance.Show(Localization.Get("Toast_Use_Mobile_Network"));
                StartCoroutine(waitAndDownload());
            }
            else if (mShowNetTips == 0)
            {
                ToastManager.Instance.Show(Localization.Get("Toast_Open_Mobile_Network"));
                return;
            }
            else
            {
                download();
            }


        }


    }


    /// <summary>
    /// Overload that only logs; the MVideoModel overload fills the panel.
    /// </summary>
    public void ShowDetails360()
    {

        Debug.Log("ShowDetails360 .......");



    }

    public void ShowDetails360(MVideoModel videoModel)
    {

        Debug.Log("ShowDetails360 JsonData ......." + videoModel.VideoJsonData.ToJson());

        
			
        // The panel is shown and cleared before the network check, so with no network the user
        // sees an empty panel together with the toast.
        gotoDetails360();

        this.clearData();


        PicoUnityActivity.CallObjectMethod<int>(ref NetStatus, "getNetStatus");
        if (NetStatus == -1)
        {

            ToastManager.Instance.Show(Localization.Get("Detail_Toast_No_Network"));

            Debug.Log("Details360 OnButtonClick Toast ..... ");

            return;
        }


        // A null parse result leaves the panel cleared and DM null, so later clicks are ignored.
        DM = DetailsModel.parseJson(videoModel.VideoJsonData.ToJson(), null);

        if (DM == null)
        {
            Debug.Log("ShowDetails360 error .......");
            return;
        }

        DetailsTool.setLableText(TitleLable, DM.title);

		// Sentinel values mark missing fields: a pub_date of "0" and a duration or score of "-1"
		// are left out of the list. Duration is formatted by DetailsTool.TimeFormat.
		if(!DM.pub_date.Equals("0"))
			textList.Add("年份：" + DM.pub_date);
		if(!DM.duration.Equals("-1"))
			textList.Add("时长：" + DetailsTool.TimeFormat(DM.duration));
		if(!DM.score.Equals("-1"))
			textList.Add("评分：" + DM.score);
		if(DM.provider.Equals(Zenvidex))
			textList.Add("来源：华数");
		if(DM.introduction != null)
			textList.Add("简介：" + DM.introduction);
	
		// Only "1" marks the item as favourited; "0" and any other value show it as not
		// favourited.
		if (videoModel.IsCollected.Equals("0"))
		{
			bFavourite = false;
		}
        else if (videoModel.IsCollected.Equals("1"))
        {
			bFavourite = true;
		}
		else
		{
			bFavourite = false;
		}
        // The description scroll bar is shown only when its bar size is below 1; a size of 1 means
        // the whole text already fits.
        if(rightBar.GetComponent<UIScrollBar>().barSize != 1f){

            rightBar.SetActive (true);
		}

		// Draws the favourite icon in its non-hover state for the new bFavourite.
		setFavoriteStatus (false);
	
        // Leaves the default poster from clearData when the link is missing or equals ErrorStr.
        if (DM.imagelink2 != null && !DM.imagelink2.Equals(ErrorStr))
        {
            Debug.Log("load imagelink2 pic ");
            StartCoroutine(loadThumnail(DM.imagelink2));
        }
        else
        {
            Debug.Log("The default poster ....  ");
        }


        // The state comes from DetailsTool for this mid, so a download started on an earlier visit
        // shows its progress again.
        this.status = DetailsTool.getDownloadStatus(DM.mid);

        Debug.Log("status  ==============  " + this.status);


        setDownlaodStatus(false);

        // Any started download, including paused and completed ones, shows the bar at its saved
        // progress. Only a running one is polled, first after 1 s and then every 2 s.
        if (this.status != DetailsTool.DownloadStatus.NotDownload)
        {


            float progress = DetailsTool.getDownloadProgress(DM.mid);

            if (!downloadbar.activeSelf)
            {

                downloadbar.SetActive(true);
            }

            downloadbar.GetComponent<UIScrollBar>().barSize = progress;

            Debug.Log("Progress  ===============  " + progress);

        }

        if (this.status == DetailsTool.DownloadStatus.Downloading)
        {

            InvokeRepeating("setDownloadProgessbar", 1, 2);
        }
    }


    public void ShowDetails360(string mid)
    {



    }


    public void gotoDetails360()
    {

        Debug.Log("gotoDetails360 .......");



		TitleBarManager.updateTitleContent(Localization.Get("Detail_detail"));

        // The fade runs only when the panel was hidden, so repeated calls while it is open don't
        // restart it.
        if (!detail360.activeSelf)
        {

            detail360.SetActive(true);

            TweenAlpha.Begin(detail360, durationTime, 1);
        }
    }


    /// <summary>
    /// Handles the body of a successful HTTP response passed on by onDataCallback, with the request
    /// Tag as key.
    /// </summary>
    public void httpCallBack(string key, string result)
    {

        Debug.Log("result  " + result);
        // A body that is exactly "error" is rejected before JSON parsing.
        if (result.Equals("error"))
        {

            Debug.Log("httpCallBack " + key + "result error ...");
            return;
        }

        JsonData jsonData = JsonMapper.ToObject(result);

        // A JSON status of "error" shows the matching favourite failure toast and leaves
        // bFavourite and the icon unchanged.
        if (jsonData["status"].ToString().Equals("error"))
        {
            Debug.Log(key + " result -> json data error ...");

            if (key.Equals(addFav))
            {
                ToastManager.Instance.Show(Localization.Get("Detail_AddToFavorite_Failed"));
            }
            if (key.Equals(delFav))
            {
                ToastManager.Instance.Show(Localization.Get("Detail_DelFromFavorite_Failed"));
            }
            return;
        }



        // Any status other than "error" reaches here. bFavourite and the toast change only on
        // "success", while DetailsTool.setFavourite and the icon refresh run for every such
        // status.
        if (key.Equals(addFav))
        {


            Debug.Log("httpCallBack  AddFavourate");
            if (jsonData["status"].ToString().Equals("success"))
            {

                bFavourite = true;

                // Reads extra.score.value as an integer; a missing key or non-numeric text throws
                // here. A score above 0, for example 5, shows the score toast instead of the plain
                // success message.
                int score = int.Parse(jsonData["extra"]["score"]["value"].ToString());

                if (score > 0)
                {
                    ToastManager.Instance.ShowFavoriteIncreaseScore(score);
                }
                else
                {
                    ToastManager.Instance.Show(Localization.Get("Detail_AddToFavorite_Sucess"));
                }

            }

            DetailsTool.setFavourite("1");

            // Passing true draws the hover variant, which for a favourited item is the same
            // pressed sprite as the normal state.
            setFavoriteStatus(true);
        }

        if (key.Equals(delFav))
        {

            Debug.Log("httpCallBack  DelFavourate");
            if (jsonData["status"].ToString().Equals("success"))
            {
				
                bFavourite = false;
                
				ToastManager.Instance.Show(Localization.Get("Detail_DelFromFavorite_Sucess"));
            }
            DetailsTool.setFavourite("0");

            setFavoriteStatus(false);
        }

        #region
        // History replies only log the item id.
        if (key.Equals(addHistoryKey))
        {

            Debug.Log("Add " + DM.mid + " to history");
        }
        #endregion

    }

    public void httpCallBack(string result)
    {
    }

    /// <summary>
    /// Downloads the poster from the given link; a failed download falls back to the default
    /// poster.
    /// </summary>
    IEnumerator loadThumnail(string url)
    {

        WWW www = new WWW(url);


        yield return www;

        if (www.error != null)
        {

            Debug.Log("loadThumnail  www . error ......");

            this.mThumbnail.GetComponent<UITexture>().mainTexture = Resources.Load("Common/VideoList/default_poster_H") as Texture;


        }
        else if (DM.imagelink2.Equals(www.url))
        {
            // The texture is applied only while DM still points at the same link, so a slow
            // download for an earlier item doesn't overwrite the current poster.
            this.mThumbnail.GetComponent<UITexture>().mainTexture = www.texture;
        }
    }

    IEnumerator waitAndPlay()
    {

        // Waits 1.5 s after the mobile-network toast; DM is read only after the wait.
        yield return new WaitForSeconds(1.5f);

        play();
    }

    IEnumerator waitAndDownload()
    {

        yield return new WaitForSeconds(1.5f);

        download();
    }



    private void play()
    {


        // History is recorded only for logged-in users, and playback starts without waiting for
        // that request.
        if (UserData.IsUserLogin)
        {
            DetailsAPI.onDataCallback += onDataCallback;
            detailsAPI.addMediumHistory(addHistoryKey, DM.mid);
        }




        DetailsTool.play(DM.mid, null, DM.play_url, DM.title, DM.provider
                , DM.width, DM.height, DM.immersive , DM.tridimensional);

    }

    /// <summary>
    /// Steps the download state. NotDownload starts a mission with a success toast, DownloadPause
    /// resumes, Downloading pauses, DownloadUnknown starts again without a toast, and
    /// DownloadCompleted changes nothing. The new status is set locally without waiting for
    /// DetailsTool.
    /// </summary>
    private void download()
    {


        if (this.status == DetailsTool.DownloadStatus.NotDownload)
        {
            Debug.Log(" start download ...... ");
            // duration, tridimensional and immersive are held as text in the model and parsed
            // here. A duration of "-1" becomes -1, while non-numeric text throws before the
            // mission starts.
            DetailsTool.startMission(DM.play_url, DM.mid, DM.title, DM.imagelink2, DM.provider
                                     , DM.width, DM.height, DM.media_type, int.Parse(DM.duration), int.Parse(DM.tridimensional), int.Parse(DM.immersive));

            ToastManager.Instance.Show(Localization.Get("Movie_Toast_AddToCache_Sucess"));

            this.status = DetailsTool.DownloadStatus.Downloading;
        }
        else if (this.status == DetailsTool.DownloadStatus.DownloadPause)
        {
            Debug.Log(" resume download ... ");
            DetailsTool.resumeMission(DM.mid);

            this.status = DetailsTool.DownloadStatus.Downloading;

        }
        else if (this.status == DetailsTool.DownloadStatus.Downloading)
        {

            Debug.Log(" pause download .... ");
            DetailsTool.pauseMission(DM.mid);

            this.status = DetailsTool.DownloadStatus.DownloadPause;

        }
        else if (this.status == DetailsTool.DownloadStatus.DownloadUnknown)
        {

            DetailsTool.startMission(DM.play_url, DM.mid, DM.title, DM.imagelink2, DM.provider
                                     , DM.width, DM.height, DM.media_type, int.Parse(DM.duration), int.Parse(DM.tridimensional), int.Parse(DM.immersive));

            this.status = DetailsTool.DownloadStatus.Downloading;
        }


        // Redraws the icon in its hover state, since the click came through the icon.
        setDownlaodStatus(true);


        if (this.status == DetailsTool.DownloadStatus.Downloading)
        {

            if (!downloadbar.activeSelf)
            {

                downloadbar.SetActive(true);
            }

            // Each call adds another repeating invoke; CancelInvoke in Update removes all of them
            // once the status leaves Downloading.
            InvokeRepeating("setDownloadProgessbar", 1, 2);

        }


    }

    /// <summary>
    /// Sets both the UISprite and the UIButton normal sprite, so the button's own state changes
    /// show the same image. Hover matters only for an item that isn't favourited, which gets the
    /// _schoose variant; a favourited item shows the pressed sprite either way.
    /// </summary>
    private void setFavoriteStatus(bool isOver)
    {


        if (isOver)
        {

            if (bFavourite)
            {
                mFavoriteIcon.GetComponent<UISprite>().spriteName = "button_posterschoose_collection_press";
                mFavoriteIcon.GetComponent<UIButton>().normalSprite = "button_posterschoose_collection_press";
                mFavoriteLable.text = Localization.Get("Detail_favorited");
            }
            else
            {

                mFavoriteIcon.GetComponent<UISprite>().spriteName = "button_posterschoose_collection_schoose";
                mFavoriteIcon.GetComponent<UIButton>().normalSprite = "button_posterschoose_collection_schoose";
                mFavoriteLable.text = Localization.Get("Detail_favorite");
            }
        }
        else
        {

            if (bFavourite)
            {
                mFavoriteIcon.GetComponent<UISprite>().spriteName = "button_posterschoose_collection_press";
                mFavoriteIcon.GetComponent<UIButton>().normalSprite = "button_posterschoose_collection_press";
                mFavoriteLable.text = Localization.Get("Detail_favorited");
            }
            else
            {
                mFavoriteIcon.GetComponent<UISprite>().spriteName = "button_posterschoose_collection";
                mFavoriteIcon.GetComponent<UIButton>().normalSprite = "button_posterschoose_collection";

                mFavoriteLable.text = Localization.Get("Detail_favorite");
            }



        }

    }

    /// <summary>
    /// Maps status and hover to the download icon and label, with _schoose or _choose sprite
    /// variants for hover. In hover, DownloadCompleted sets only the label and keeps the current
    /// sprite. DownloadUnknown shows the failed sprite with the Detail_downloading label in both
    /// states.
    /// </summary>
    private void setDownlaodStatus(bool isOver)
    {


        if (isOver)
        {

            if (this.status == DetailsTool.DownloadStatus.NotDownload)
            {
                mDownloadIcon.GetComponent<UISprite>().spriteName = "button_posters_download_schoose";
                mDownloadIcon.GetComponent<UIButton>().normalSprite = "button_posters_download_schoose";

                mDownloadLable.text = Localization.Get("Detail_notDownload");

            }
            else if (this.status == DetailsTool.DownloadStatus.DownloadCompleted)
            {

                mDownloadLable.text = Localization.Get("Detail_downloaded");

            }
            else if (this.status == DetailsTool.DownloadStatus.Downloading)
            {

                mDownloadIcon.GetComponent<UISprite>().spriteName = "button_posters_downloading_schoose";
                mDownloadIcon.GetComponent<UIButton>().normalSprite = "button_posters_downloading_schoose";


                mDownloadLable.text = Localization.Get("Detail_downloading");

            }
            else if (this.status == DetailsTool.DownloadStatus.DownloadPause)
            {

                mDownloadIcon.GetComponent<UISprite>().spriteName = "button_posters_download_pause_choose";
                mDownloadIcon.GetComponent<UIButton>().normalSprite = "button_posters_download_pause_choose";

                mDownloadLable.text = Localization.Get("Detail_donwload_pause");
            }
            else if (this.status == DetailsTool.DownloadStatus.DownloadUnknown)
            {

                mDownloadIcon.GetComponent<UISprite>().spriteName = "button_posters_download_failed_schoose";
                mDownloadIcon.GetComponent<UIButton>().normalSprite = "button_posters_download_failed_schoose";

                mDownloadLable.text = Localization.Get("Detail_downloading");

            }



        }
        else
        {

            //default

            if (this.status == DetailsTool.DownloadStatus.NotDownload)
            {
                mDownloadIcon.GetComponent<UISprite>().spriteName = "button_posters_download";
                mDownloadIcon.GetComponent<UIButton>().normalSprite = "button_posters_download";

                mDownloadLable.text = Localization.Get("Detail_notDownload");

            }
            else if (this.status == DetailsTool.DownloadStatus.DownloadCompleted)
            {

                mDownloadIcon.GetComponent<UISprite>().spriteName = "button_posters_download_complete";
                mDownloadIcon.GetComponent<UIButton>().normalSprite = "button_posters_download_complete";

                mDownloadLable.text = Localization.Get("Detail_downloaded");

            }
            else if (this.status == DetailsTool.DownloadStatus.Downloading)
            {
                mDownloadIcon.GetComponent<UISprite>().spriteName = "button_posters_downloading";
                mDownloadIcon.GetComponent<UIButton>().normalSprite = "button_posters_downloading";


                mDownloadLable.text = Localization.Get("Detail_downloading");

            }
            else if (this.status == DetailsTool.DownloadStatus.DownloadPause)
            {

                mDownloadIcon.GetComponent<UISprite>().spriteName = "button_posters_download_pause";
                mDownloadIcon.GetComponent<UIButton>().normalSprite = "button_posters_download_pause";


                mDownloadLable.text = Localization.Get("Detail_donwload_pause");
            }
            else if (this.status == DetailsTool.DownloadStatus.DownloadUnknown)
            {

                mDownloadIcon.GetComponent<UISprite>().spriteName = "button_posters_download_failed";
                mDownloadIcon.GetComponent<UIButton>().normalSprite = "button_posters_download_failed";

                mDownloadLable.text = Localization.Get("Detail_downloading");

            }


        }


    }



    #region DetailsAPI Interface

    /// <summary>
    /// Receives every response from any DetailsAPI, since the delegate is static; the key is the
    /// request Tag.
    /// </summary>
    public void onDataCallback(HTTPRequest req, HTTPResponse resp)
    {

        string key = req.Tag as string;

        Debug.Log("Details360 onDataCallback " + key);


        // Removed before handling, so one subscription serves one response; the next favourite or
        // play click subscribes again.
        DetailsAPI.onDataCallback -= onDataCallback;


        switch (req.State)
        {
            // The request finished without any problem.
            case HTTPRequestStates.Finished:
                // Only a finished request with a success status reaches httpCallBack. resp is read
                // only in this case, because the other states may come with no response.
                if (resp.IsSuccess)
                    // Everything went fine!
                    httpCallBack(key, resp.DataAsText);
                else
                {// Something went wrong!

                    Debug.LogWarning("Details onDataCallback-> statusCode= " + resp.StatusCode + " Message= "
                                     + resp.Message + "result= " + resp.DataAsText);
                }

                break;

            // The request finished with an unexpected error. The request's Exception property may contain more info about the error.
            case HTTPRequestStates.Error:


                Debug.LogWarning("onDataCallback->Request Finished with Error! " +
                                 (req.Exception != null ? (req.Exception.Message + "\n" + req.Exception.StackTrace) : "No Exception"));

                break;

            // The request aborted, initiated by the user.
            case HTTPRequestStates.Aborted:
                Debug.LogWarning("onDataCallback->Request Aborted!");

                break;

            // Connecting to the server is timed out.
            case HTTPRequestStates.ConnectionTimedOut:



                Debug.LogWarning("onDataCallback->Connection Timed Out!");

                // Favourite failure toasts appear only while the detail screen is current; history
                // requests time out silently.
                if (ScreenManager.Instance.currentScreen.screenType == ScreenType.VideoUpDetailScreen)
                {
                    if (key.Equals(addFav))
                    {
                        ToastManager.Instance.Show(Localization.Get("Detail_AddToFavorite_Failed"));
                    }
                    if (key.Equals(delFav))
                    {
                        ToastManager.Instance.Show(Localization.Get("Detail_DelFromFavorite_Failed"));
                    }
                }


                break;

            // The request didn't finished in the given time.
            case HTTPRequestStates.TimedOut:



                Debug.LogWarning("onDataCallback->Processing the request Timed Out!");

                // Handled the same way as a connection timeout.
                if (ScreenManager.Instance.currentScreen.screenType == ScreenType.VideoUpDetailScreen)
                {
                    if (key.Equals(addFav))
                    {
                        ToastManager.Instance.Show(Localization.Get("Detail_AddToFavorite_Failed"));
                    }
                    if (key.Equals(delFav))
                    {
                        ToastManager.Instance.Show(Localization.Get("Detail_DelFromFavorite_Failed"));
                    }
                }



                break;
            // Any other unhandled cases here
            default:
                Debug.LogError("onDataCallback->Unknown Error!");
                break;
        }

    }
    #endregion

}
