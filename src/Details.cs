/*
 * Runs a media detail screen: it reads the selected Medium from MovieData, fills in the title,
 * score stars, thumbnail and introduction text, and wires the play, back, favourite and download
 * buttons. Server data arrives through WingVideoDataManager events, which ShowEvent subscribes and
 * HideEvent removes as the scene or component is shown and hidden. Download progress arrives as
 * MsgManager messages handled in HandleMessage. The cached status field sets both the label shown
 * by SetDownloadStatus and the action Download takes on the next click. Art, TV and cartoon media
 * get a separately instantiated Episodes panel that also takes over playback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;
using BestHTTP;

public class Details : MonoBehaviour,IMsgHandle {
	public GameObject PlayButton;
	public GameObject BackButton;
	public GameObject thumbTexture;
	public GameObject mScoreStar;
	public GameObject mTitle;
	public UITextList mIntroduce;
	public GameObject btn_favorate;
	public GameObject btn_download;
	public UILabel downloadLabel;
	public GameObject downloadIcon;
	public GameObject downloadbar;
	public UISprite downloadProgress;
	
	/// <summary>
	/// Last known download state of mMedium; refreshed by UpdateDownloadStatus or by HandleMessage
	/// when a matching message arrives.
	/// </summary>
	private DownloadStatus status;
	/// <summary>
	/// Null until GetUserMediaInfo answers, and stays null when the user is not logged in; the
	/// favourite click uses it to decide between add and delete.
	/// </summary>
	private UserMediaInfo mMediaInfo;
	private Medium mMedium;
	/// <summary>
	/// Starts as an empty ETC texture and is replaced by the downloaded texture in
	/// OnRequestFinished; OnDestroy destroys whichever is held last.
	/// </summary>
	private  Texture2D texture0;
	/// <summary>
	/// Remaining pixel height of the introduction label while lines are added; each added line
	/// subtracts one font height, and the rest bounds the final introduction text.
	/// </summary>
	private float textHeight;
	
	public GameObject episodesPrefab;
	/// <summary>
	/// Assigned only for art, TV and cartoon media in InitDetails; OnPlayClick and HiddenOffline
	/// rely on it for those types.
	/// </summary>
	private Episodes mEpisodesClass;
	
	/// <summary>
	/// In-flight thumbnail request from LoadTexture, kept so a newer call can abort it; cleared
	/// when the response callback runs.
	/// </summary>
	private HTTPRequest mRequest;
	/// <summary>
	/// Call counter used by returnvalue; this class never resets it, so its value carries over
	/// between calls.
	/// </summary>
	private int num;
	private float  DownloadProgessbar = 0f;
	
	void Start () {
		UIEventListener.Get(PlayButton).onClick=OnPlayClick;
		UIEventListener.Get(BackButton).onClick=OnBackClick;
		UIEventListener.Get (btn_favorate).onClick = OnClick;
		UIEventListener.Get (btn_download).onClick = OnClick;
		
		// Placeholder texture that OnDestroy can destroy even when no image download ever
		// completes.
		texture0 = new Texture2D(512,256, TextureFormat.ETC_RGB4, true);
		
		InitDetails();
	}
	
	void OnEnable()
	{
		// Subscribes at once, because OnEnable has no SceneManager show event to wait for.
		ShowEvent();
		SceneManager.ShowEvent += ShowEvent;
		SceneManager.HideEvent += HideEvent;
		SingleTon<MsgManager>.Instance.RegistMsg(MsgID.UpdateDownloadMsg,this);
		SingleTon<MsgManager>.Instance.RegistMsg(MsgID.WifiChangeMobileNetwork,this);
	}
	
	void OnDisable()
	{
		// Unsubscribes everything ShowEvent added, so a disabled screen stops reacting to data and
		// back-key events.
		HideEvent();
		SceneManager.ShowEvent -= ShowEvent;
		SceneManager.HideEvent -= HideEvent;
		SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.UpdateDownloadMsg,this);
		SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.WifiChangeMobileNetwork,this);
	}
	
	
	
	private void InitDetails ()
	{
		// The medium was placed in MovieData by the screen that opened this one; OnBackClick
		// clears it again.
		mMedium = SingletonForInstance<MovieData>.Instance._Medium;
		
		
		if(mMedium != null)
		{
			// Reuses the same handler that server responses call, so the initial medium and later
			// updates render the same way.
			OnGetMedium("GetMedium",mMedium);
			
			
			if(mMedium.MediaType == MediaType.PVR_MEDIA_ART || mMedium.MediaType == MediaType.PVR_MEDIA_TV || mMedium.MediaType == MediaType.PVR_MEDIA_CARTOON)
			{
				// The episodes panel is added as a sibling of this object under the same parent,
				// at a fixed local offset, so it overlays the detail layout.
				GameObject go = (GameObject)Instantiate(episodesPrefab);
				go.transform.parent = transform.parent;
				go.transform.localPosition = new Vector3(-100,130,0);
				go.transform.localScale = new Vector3(1,1,1);
				mEpisodesClass = go.GetComponent<Episodes>();
			}
		}
	}
	
	void OnClick(GameObject go)
	{
		if(go == btn_favorate)
		{
			if(UserData.IsUserLogin)
			{
				// When the favourite state is known, the click toggles it; the server replies
				// through OnAddFavorite or OnDeleteFavorite, which update the button.
				if(mMediaInfo != null)
				{
					if(mMediaInfo.Favorated)
					{
						if(VelbebexTool.InternetReachability(true))
						{
							SingleTon<VideoRequestManager>.Instance.DelFavoriteVideo(mMedium.Mid);
							SDKNative.DeviceAPI.UpdateFavouriteList();
						}
					} else {
						if(VelbebexTool.InternetReachability(true))
						{
							SingleTon<VideoRequestManager>.Instance.AddFavoriteVideo(mMedium.Mid);
							SDKNative.DeviceAPI.UpdateFavouriteList();
						}
					}
				} else {
					// Without user media info the click can only add, and only when the data
					// manager reports a nonzero error code.
					if(SingleTon<WingVideoDataManager>.Instance.ErrorCode != 0)
					{
						if(VelbebexTool.InternetReachability(true))
						{
							SingleTon<VideoRequestManager>.Instance.AddFavoriteVideo(mMedium.Mid);
							SDKNative.DeviceAPI.UpdateFavouriteList();
						}
					}
				}
			} else {
				SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_Login"),true);
			}
			
		} else if(go == btn_download) {
			VelbebexDebug.Log("download .......");
			
			// A medium without an id cannot be tracked by DownloadManager, so the click is
			// ignored.
			if(string.IsNullOrEmpty(mMedium.Mid)) return;
			
			if(mMedium.LogoType == LogoType.PVR_LOGO_VIP && !UserData.IsVIP) {
				SingleTon<WingToastManager>.Instance.Show(Localization.Get("Profile_VIP_Toast"),true);
				return;
			}
			
			Download();
		}
	}
	
	
	/// <summary>
	/// Confirm-dialog callback: 0 means the user accepted downloading over mobile data; any other
	/// value leaves the download untouched.
	/// </summary>
	void confirmResumeAct(int value)
	{
		if(value == 0)
		{
			SingleTon<DownloadManager>.Instance.ResumeMission(mMedium.Mid,null);
			UpdateDownloadStatus();
		}
	}
	/// <summary>
	/// As confirmStartAct, but starts a new mission; toast 2 is shown if the mission is running or
	/// the device already reports the download.
	/// </summary>
	void confirmStartAct(int value)
	{
		if(value == 0)
		{
			SingleTon<DownloadManager>.Instance.StartMission(mMedium);
			UpdateDownloadStatus();
			if(status == DownloadStatus.PVR_DOWNLOAD_RUN) {
				SingleTon<WingToastManager>.Instance.Show(2);
			} else {
				if(SDKNative.DeviceAPI.ExistDownload(mMedium.Mid,null))
				{
					SingleTon<WingToastManager>.Instance.Show(2);
				}
			}
		}
	}
	/// <summary>
	/// Acts on the cached status: stopped or paused missions resume, a running one pauses, a
	/// PVP_DOWNLOAD_COUNT one starts, and completed ones do nothing. Before resuming or starting,
	/// it checks the network: no network shows toast -102, LAN proceeds at once, and carrier data
	/// either asks for confirmation (when VelbebexData.isWLANAllow is set) or shows a toast
	/// instead.
	/// </summary>
	void Download()
	{
		VelbebexDebug.Log("Download:" + status.ToString());
		string mid = mMedium.Mid;
		// Copied so that the branch is chosen on the state before any call below refreshes status.
		DownloadStatus dStatus = status;
		if(dStatus == DownloadStatus.PVR_DOWNLOAD_STOP)
		{
			NetworkReachability reach = Application.internetReachability;
			if(reach == NetworkReachability.NotReachable)
			{
				SingleTon<WingToastManager>.Instance.Show(-102);
			} else if(reach == NetworkReachability.ReachableViaLocalAreaNetwork){
				SingleTon<DownloadManager>.Instance.ResumeMission(mid,null);
				UpdateDownloadStatus();
			} else if(reach == NetworkReachability.ReachableViaCarrierDataNetwork){
				if(VelbebexData.isWLANAllow){
					SingleTon<WingConfirmManager>.Instance.Show(Localization.Get("Toast_Download_WLAN_Notice"),false,confirmResumeAct,2);
				} else {
					SingleTon<WingToastManager>.Instance.Show(Localization.Get("Toast_Open_Mobile_Network"),true);
				}
			}
		}
		else if(dStatus == DownloadStatus.PVP_DOWNLOAD_COUNT){
			NetworkReachability reach = Application.internetReachability;
			if(reach == NetworkReachability.NotReachable)
			{
				SingleTon<WingToastManager>.Instance.Show(-102);
			} else if(reach == NetworkReachability.ReachableViaLocalAreaNetwork){
				SingleTon<DownloadManager>.Instance.StartMission(mMedium);
				UpdateDownloadStatus();
			} else if(reach == NetworkReachability.ReachableViaCarrierDataNetwork){
				if(VelbebexData.isWLANAllow){
					SingleTon<WingConfirmManager>.Instance.Show(Localization.Get("Toast_Download_WLAN_Notice"),false,confirmStartAct,2);
				} else {
					SingleTon<WingToastManager>.Instance.Show(Localization.Get("Toast_Open_Mobile_Network"),true);
				}
			}
			// Checked whatever the network branch did; status is re-read only on the LAN path, so
			// on other paths it still holds PVP_DOWNLOAD_COUNT and only the ExistDownload check
			// can trigger toast 2.
			if(status == DownloadStatus.PVR_DOWNLOAD_RUN) {
				SingleTon<WingToastManager>.Instance.Show(2);
			} else {
				if(SDKNative.DeviceAPI.ExistDownload(mid,null))
				{
					SingleTon<WingToastManager>.Instance.Show(2);
				}
			}
		}else if(dStatus == DownloadStatus.PVR_DOWNLOAD_USER_PAUSE || dStatus == DownloadStatus.PVR_DOWNLOAD_NETWORK_PAUSE) {
			VelbebexDebug.Log(" resume download ... ");
			NetworkReachability reach = Application.internetReachability;
			if(reach == NetworkReachability.NotReachable)
			{
				SingleTon<WingToastManager>.Instance.Show(-102);
			} else if(reach == NetworkReachability.ReachableViaLocalAreaNetwork){
				SingleTon<DownloadManager>.Instance.ResumeMission(mid,null);
				UpdateDownloadStatus();
			} else if(reach == NetworkReachability.ReachableViaCarrierDataNetwork){
				if(VelbebexData.isWLANAllow){
					SingleTon<WingConfirmManager>.Instance.Show(Localization.Get("Toast_Download_WLAN_Notice"),false,confirmResumeAct,2);
				} else {
					SingleTon<WingToastManager>.Instance.Show(Localization.Get("Toast_Open_Mobile_Network"),true);
				}
			}
		}else if(dStatus == DownloadStatus.PVR_DOWNLOAD_RUN)
		{
			VelbebexDebug.Log(" pause download .... ");
			SingleTon<DownloadManager>.Instance.PauseMission(mid,null);
			UpdateDownloadStatus();
		}
	}
	
	
	void OnBackClick(GameObject go)
	{
		// Clears the shared selection so the next detail screen does not pick up this medium or
		// its episode list.
		SingletonForInstance<MovieData>.Instance._Medium = null;
		SingletonForInstance<MovieData>.Instance.Episodes = null;
		
		SceneManager.instance.BackToLast(SceneManager.SceneTypePrefabs.detail);
	}
	
	void OnPlayClick(GameObject go)
	{
		// VIP-only media are blocked for non-VIP users before any playback path is taken.
		if( mMedium.LogoType == LogoType.PVR_LOGO_VIP && !UserData.IsVIP) {
			SingleTon<WingToastManager>.Instance.Show(Localization.Get("Profile_VIP_Toast"),true);
			return;
		}
		
		// Series media play through the episodes panel, which knows the selected episode; this
		// branch also skips the history update below.
		if(mMedium.MediaType == MediaType.PVR_MEDIA_ART || mMedium.MediaType == MediaType.PVR_MEDIA_TV ||                mMedium.MediaType == MediaType.PVR_MEDIA_CARTOON) {
			mEpisodesClass.playCurrItem();
			return;
		}
		
		
		SingleTon<PlayManager>.Instance.PlayVideo(mMedium);
		if(UserData.IsUserLogin) {
			SingleTon<VideoRequestManager>.Instance.AddHistoryVideo(mMedium.Mid,null,null);
		}
	}
	
	
	/// <summary>
	/// Waits one second before passing the medium to PlayManager.
	/// </summary>
	private IEnumerator PlayVideo(Medium medium){
		yield return new WaitForSeconds(1);
		SingleTon<PlayManager>.Instance.PlayVideo(medium);
	}
	/// <summary>
	/// Waits one second before playing the given episode with its stored history position.
	/// </summary>
	private IEnumerator PlayEpisode(Episode episode,Medium medium,int historyPlayTime){
		yield return new WaitForSeconds(1);
		SingleTon<PlayManager>.Instance.PlayEpisode(episode,medium,historyPlayTime);
	}
	public void OnBack()
	{
		OnBackClick(gameObject);
	}
	
	public void ShowEvent()
	{
		// Releases the InputManager before this screen adds its own back handler to
		// InputManager.OnBack.
		InputManager.instance.Release();
		
		InputManager.OnBack += this.OnBack;
		WingVideoDataManager.OnGetMedium += OnGetMedium;
		WingVideoDataManager.OnGetMediaItems += OnGetMediaItems;
		WingVideoDataManager.OnGetUserMediaInfo += OnGetUserMediaInfo;
		WingVideoDataManager.OnAddFavorite += OnAddFavorite;
		WingVideoDataManager.OnDelFavorite += OnDeleteFavorite;
		WingVideoDataManager.OnMsgError += OnMsgError;
	}
	
	public void HideEvent()
	{
		InputManager.OnBack -= this.OnBack;
		WingVideoDataManager.OnGetMedium -= OnGetMedium;
		WingVideoDataManager.OnGetMediaItems -= OnGetMediaItems;
		WingVideoDataManager.OnGetUserMediaInfo -= OnGetUserMediaInfo;
		WingVideoDataManager.OnAddFavorite -= OnAddFavorite;
		WingVideoDataManager.OnDelFavorite -= OnDeleteFavorite;
		WingVideoDataManager.OnMsgError -= OnMsgError;
	}
	
	/// <summary>
	/// Hides everything that needs network content, including the episodes panel, which must
	/// already exist.
	/// </summary>
	private void HiddenOffline()
	{
		btn_favorate.SetActive(false);
		btn_download.SetActive(false);
		thumbTexture.SetActive(false);
		PlayButton.SetActive(false);
		mScoreStar.SetActive(false);
		mEpisodesClass.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Treats the score as out of 10, two points per star: after rounding up, a star is full when
	/// the score reaches its upper bound and half when it falls one short. Example: 6.5 rounds to
	/// 7, so stars 1–3 are full (2, 4, 6 ≤ 7), star 4 is half (8 − 7 = 1) and star 5 is blank.
	/// </summary>
	private void ShowScore()
	{
		double score = mMedium.Score;
		int num = (int)Math.Ceiling(score);
		
		for(int i = 0;i < 5;i ++)
		{
			if(num >= (i + 1) * 2)
			{
				mScoreStar.transform.GetChild(i).GetComponent<UISprite>().spriteName = "star_yellow";
			} else if(((i + 1) * 2 - num) == 1){
				mScoreStar.transform.GetChild(i).GetComponent<UISprite>().spriteName = "star_yellow_2";
			} else {
				mScoreStar.transform.GetChild(i).GetComponent<UISprite>().spriteName = string.Empty;
			}
		}
		
		
	}
	/// <summary>
	/// Renders a medium from InitDetails or from a server response: score, thumbnail, title and
	/// text, then the download button. Series media always get a disabled download button. Other
	/// media show live download state when downloading is allowed, and fetch favourite state if
	/// logged in.
	/// </summary>
	private void OnGetMedium(string key,Medium medium)
	{
		mMedium = medium;
		ShowScore();
		// The thumbnail loads in a coroutine; LoadThumnail drops the result if mMedium has changed
		// its image link in the meantime.
		StartCoroutine(LoadThumnail(mMedium.ImageLink2));
		
		
		SetTitleIntroduce();
		
		if (mMedium.MediaType == MediaType.PVR_MEDIA_ART || mMedium.MediaType == MediaType.PVR_MEDIA_TV || mMedium.MediaType ==                MediaType.PVR_MEDIA_CARTOON)
		{
			btn_download.GetComponent<UIButton>().isEnabled = false;
			btn_download.transform.GetChild(0).GetComponent<UILabel>().color = Color.grey;
			btn_download.transform.GetChild(1).gameObject.SetActive(true);
			btn_download.transform.GetChild(1).GetComponent<UISprite>().spriteName = "ic_download_Uncanny clicker";
		} else {
			if(mMedium.AllowDownload)
			{
				UpdateDownloadStatus();
			} else {
				btn_download.GetComponent<UIButton>().isEnabled = false;
				btn_download.transform.GetChild(0).GetComponent<UILabel>().color = Color.grey;
				btn_download.transform.GetChild(1).gameObject.SetActive(true);
				btn_download.transform.GetChild(1).GetComponent<UISprite>().spriteName = "ic_download_Uncanny clicker";
			}
			
			if (UserData.IsUserLogin)
			{
				SingleTon<VideoRequestManager>.Instance.GetUserMediaInfo (mMedium.Mid);
			} 
		}
	}
	
	/// <summary>
	/// Any earlier request is aborted first, so only the newest URL's response reaches
	/// OnRequestFinished.
	/// </summary>
	public void LoadTexture(string url)
	{
		if (mRequest != null) mRequest.Abort();
		
		if(string.IsNullOrEmpty(url)) {
			Debug.LogWarning("LoadTexture: url is null ");
			return;
		}
		string path = url;
		mRequest = new HTTPRequest(new Uri(path),OnRequestFinished);
		mRequest.Timeout = TimeSpan.FromSeconds(20d);
		mRequest.ConnectTimeout = TimeSpan.FromSeconds(60d);
		mRequest.Send();
	}
	
	
	/// <summary>
	/// Computes a mip-map bias from the image size against a 450×255 reference; images up to about
	/// twice that in both directions get 0. Example, with num at 0: 2048×1024 gives ratios 4 and 4,
	/// so returnvalue(2048, 450) halves 2048→1024→512→256 in four calls and returns 4, and the bias
	/// is 2. For 1800×300 the ratios are 4 and 1, returnvalue(1, 255) returns 1, and the bias is
	/// −1.
	/// </summary>
	private int getmipMapBiasValue(int width, int height)
	{
		int val1 = width / 450;
		int val2 = height / 255;
		if (val1 > 2 || val2 > 2) {
			if (val1 > val2) {
				return returnvalue (val2, 255) - 2;
			}else{ 
				return returnvalue (width, 450) - 2;
			}
			
		} else {
			return 0;
		}
	}
	
	/// <summary>
	/// Halves value1 until it no longer exceeds value2, adding one to num per call. The outer call
	/// returns num, or 1 if value1 was already small enough.
	/// </summary>
	private int returnvalue(int value1, int value2) {   
		num = num + 1;
		if (value1 > value2) {
			returnvalue (value1 / 2, value2);
			return num;   
		} else {       		
			return 1;
		}
	}
	
	void OnRequestFinished(HTTPRequest req, HTTPResponse resp)
	{
		// Cleared first so LoadTexture does not abort a request that has already completed.
		mRequest = null;
		
		string context = req.Tag as string;
		
		// A null response means no answer arrived, so the current thumbnail is kept.
		if (resp == null)
		{
			return;
		}
		HTTPRequestStates reqState = req.State;
		
		if (reqState != HTTPRequestStates.Finished)
		{
			Debug.LogError("ImageLoad->OnRequestFinished->Unknown Error!");
			return;
		}
		
		if (!resp.IsSuccess)
		{
			Debug.LogWarning("ImageLoad->OnRequestFinished-> statusCode= " + resp.StatusCode + " Message= " + resp.Message + "result= "+ resp.DataAsText);
			// Any HTTP error status falls back to the bundled default poster.
			thumbTexture.GetComponent<UITexture>().mainTexture = Resources.Load("Games/game_poster_default") as Texture ;
			return;
		}
		
		texture0 = resp.DataAsTexture2D;
		// The bias only matters when the texture has mip levels to choose from.
		if(texture0.mipmapCount>1){
			texture0.mipMapBias =getmipMapBiasValue(texture0.width, texture0.height) ;
		}
		thumbTexture.GetComponent<UITexture>().mainTexture = texture0;
	}
	
	void OnGetMediaItems(string key,List<Episode> list)
	{
		// Art media build their introduction here, not in SetTitleIntroduce, because it needs the
		// first episode's date.
		if(mMedium.MediaType == MediaType.PVR_MEDIA_ART && list != null && list.Count > 0)
		{
			SetArtIntroduce(list[0].Date);
		}
		SingletonForInstance<MovieData>.Instance.Episodes = list;
		if(UserData.IsUserLogin) {
			SingleTon<VideoRequestManager>.Instance.GetUserMediaInfo(mMedium.Mid);
		}
		
		// The checks above must already hold before this point; only the back-button shift below
		// is guarded.
		if(mMedium == null || list == null) return;
		// Long episode lists push the back button 75 units left: more than 10 for TV or cartoon,
		// more than 4 for art.
		Vector3 localpos = BackButton.transform.localPosition;
		if(mMedium.MediaType == MediaType.PVR_MEDIA_TV || mMedium.MediaType == MediaType.PVR_MEDIA_CARTOON)
		{
			if(list.Count >10)
				BackButton.transform.localPosition = localpos+75*Vector3.left;
		} else if(mMedium.MediaType == MediaType.PVR_MEDIA_ART && list.Count > 4) {
			BackButton.transform.localPosition = localpos + 75*Vector3.left;
		}
	}
	
	private void OnGetUserMediaInfo(string key,UserMediaInfo media)
	{
		mMediaInfo = media;
		// A null reply still clears mMediaInfo, so the next favourite click takes the add-only
		// path.
		if(media == null) return;
		
		SetFavoriteStatus(media.Favorated);
	}
	
	private void OnAddFavorite(string key,bool success)
	{
		if(success)
		{
			SetFavoriteStatus(true);
			// Keeps the cached state in step, so the next click on the favourite button deletes
			// instead of adding again.
			if(mMediaInfo != null) mMediaInfo.Favorated = true;
			SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_AddToFavorite_Sucess"),true);
		}
	}
	
	private void OnDeleteFavorite(string key,bool success)
	{
		if(success)
		{
			SetFavoriteStatus(false);
			// Delete requests are only sent when mMediaInfo was non-null, so it is set here.
			mMediaInfo.Favorated = false;
			SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_DelFavorite_Sucess"),true);
			// When the favourites list being browsed has one item left on a page after the first,
			// removing it empties that page, so the page index steps back. Example: page 3 with
			// one item becomes page 2.
			if (SingletonForInstance<MovieData>.Instance.VideoType == "My" && SingletonForInstance<MovieData>.Instance.SubVideoType == "Favourite"
			    && SingletonForInstance<MovieData>.Instance.Mediums.Count == 1 && SingletonForInstance<MovieData>.Instance.MCurrentPage > 1)
			{
				SingletonForInstance<MovieData>.Instance.MCurrentPage--;
			}
		}
	}
	
	/// <summary>
	/// -102 uses the toast manager's own coded message, -118 and -119 share the network dialog
	/// text, and any other code is shown raw after "ErrorCode".
	/// </summary>
	private void OnMsgError(string key,int msg)
	{
		if(msg == -102)
		{
			SingleTon<WingToastManager>.Instance.Show(-102);
		} else if(msg == -118 || msg == -119) {
			SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_NetDialog_Text"),true);
		}
		else
		{
			SingleTon<WingToastManager>.Instance.Show("ErrorCode"+msg,true);
		}
	}
	
	/// <summary>
	/// Child 0 of the favourite button is its label and child 1 its icon; both switch together
	/// between favourited and not.
	/// </summary>
	private void SetFavoriteStatus(bool status)
	{
		if(status)
		{
			btn_favorate.transform.GetChild(0).GetComponent<UILabel>().text = Localization.Get("Detail_favorited");
			btn_favorate.transform.GetChild(1).GetComponent<UISprite>().spriteName = "ic_collection_normal_selected";
		} else {
			btn_favorate.transform.GetChild(0).GetComponent<UILabel>().text = Localization.Get("Detail_favorite");
			btn_favorate.transform.GetChild(1).GetComponent<UISprite>().spriteName = "ic_collection_normal";
		}
	}
	
	
	
	/// <summary>
	/// Maps each download state to a localized label; states that show the download icon get an
	/// 80-unit label, and the others get 120. Any state not listed leaves the label unchanged.
	/// </summary>
	private void SetDownloadStatus()
	{
		if(status == DownloadStatus.PVR_DOWNLOAD_STOP) {
			downloadLabel.text = Localization.Get("Detail_downloadWait");
			downloadLabel.width = 120;
			downloadIcon.SetActive(false);
		} else if(status == DownloadStatus.PVP_DOWNLOAD_COUNT) {
			downloadLabel.text = Localization.Get("Detail_notDownload");
			downloadLabel.width = 80;
			downloadIcon.SetActive(true);
			downloadIcon.GetComponent<UISprite>().spriteName = "ic_download_normal";
		} else if(status == DownloadStatus.PVR_DOWNLOAD_COMPLETED) {
			downloadLabel.text = Localization.Get("Detail_downloaded");
			downloadLabel.width = 120;
			downloadIcon.SetActive(false);
		} else if(status == DownloadStatus.PVR_DOWNLOAD_RUN) {
			downloadLabel.text = Localization.Get("Detail_downloading");
			downloadLabel.width = 120;
			downloadIcon.SetActive(false);
		} else if(status == DownloadStatus.PVR_DOWNLOAD_USER_PAUSE || status == DownloadStatus.PVR_DOWNLOAD_NETWORK_PAUSE) {
			downloadLabel.text = Localization.Get("Detail_donwload_pause");
			downloadLabel.width = 80;
			downloadIcon.SetActive(true);
			downloadIcon.GetComponent<UISprite>().spriteName = "ic_download_normal";
		}
		
		
	}
	
	
	/// <summary>
	/// The progress bar shows only once a mission exists, that is for any state except
	/// PVR_DOWNLOAD_STOP and PVP_DOWNLOAD_COUNT.
	/// </summary>
	private void UpdateDownloadStatus()
	{
		status = SingleTon<DownloadManager>.Instance.GetDownloadStatus(mMedium.Mid,null);
		downloadbar.SetActive(status != DownloadStatus.PVR_DOWNLOAD_STOP &&
		                      status != DownloadStatus.PVP_DOWNLOAD_COUNT
		                      );
		SetDownloadStatus();
		if(downloadbar.activeSelf) UpdateDownloadProgessbar();
	}
	
	private void UpdateDownloadProgessbar()
	{
		DownloadProgessbar = SingleTon<DownloadManager>.Instance.GetDownloadProgress(mMedium.Mid,null);
		// Progress at or below 0.005 hides the fill sprite entirely; above it, the 0–1 progress
		// value is used directly as NGUI's fillAmount.
		if (DownloadProgessbar > 0.005f) {
			if (downloadProgress.enabled == false) {
				downloadProgress.enabled = true;
			}
			downloadProgress.fillAmount = DownloadProgessbar;
		} else {
			if (downloadProgress.enabled == true) {
				downloadProgress.enabled = false;
			}
		}
		VelbebexDebug.Log("Download__ barSize " + downloadProgress.fillAmount);
	}
	
	/// <summary>
	/// Loads the thumbnail with Unity's WWW; any error shows the default poster.
	/// </summary>
	IEnumerator LoadThumnail(string url)
	{
		// Start a download of the given URL
		WWW www = new WWW(url);
		// Wait for download to complete
		yield return www;
		// assign texture
		if(www.error != null)
		{
			thumbTexture.GetComponent<UITexture>().mainTexture = Resources.Load("Games/game_poster_default") as Texture;
		}else{
			// The URL check discards results for a previous medium. The size check skips the small
			// placeholder texture WWW returns for data it cannot decode as an image.
			if (mMedium.ImageLink2.Equals(www.url) && (www.texture.width > 8) && (www.texture.height > 8)) {
				thumbTexture.GetComponent<UITexture>().mainTexture = www.texture;
			}
		}
	}
	
	void SetTitleIntroduce()
	{
		mTitle.GetComponent<UILabel>().text = mMedium.Title;
		// The title is set first, then passed back through setLableText with the label, which
		// takes its own text as input.
		VelbebexTool.setLableText(mTitle.GetComponent<UILabel>(),mTitle.GetComponent<UILabel>().text);
		
		// For non-art media, adds one labelled line for each of year, duration (only the 360 and
		// stereo layouts), source (only one provider), cast (skipped when null, "unknown" when
		// empty) and episode progress (TV and cartoon only). Then the introduction, clipped to the
		// height left. Example: label height 300, font 24, spacing 6 leaves 300 − 3×30 = 210 for
		// the introduction after three lines.
		if(mMedium.MediaType != MediaType.PVR_MEDIA_ART)
		{
			textHeight = mIntroduce.textLabel.height;
			
			int fontHeight = mIntroduce.textLabel.fontSize + mIntroduce.textLabel.spacingY;
			
			mIntroduce.Add("年份：" + mMedium.PubDate);
			textHeight -= fontHeight;
			
			if(mMedium.MovieType == MovieType.PVR_MOVIE_360 ||
			   mMedium.MovieType == MovieType.PVR_MOVIE_LEFTRIGHT ||
			   mMedium.MovieType == MovieType.PVR_MOVIE_RIGHTLEFT ||
			   mMedium.MovieType == MovieType.PVR_MOVIE_UPDOWN ||
			   mMedium.MovieType == MovieType.PVR_MOVIE_DOWNUP)
			{
				mIntroduce.Add("时长：" + VelbebexTool.TimeFormat(mMedium.Duration.ToString()));
				textHeight -= fontHeight;
			}
			
			if(mMedium.MovieProvider == MovieProvider.PVR_PROVIDER_ZENVIDEX)
			{
				mIntroduce.Add("来源：华数");
				textHeight -= fontHeight;
			}
			if(mMedium.Actor != null)
			{
				string str = "主演：";
				if(mMedium.Actor == string.Empty)
				{
					str += "未知";
				} else {
					str += mMedium.Actor;
				}
				// Cast text is fitted to one line's height, so a long cast list cannot push the
				// introduction out.
				str = VelbebexTool.SetDetailText(mIntroduce.textLabel,str,fontHeight);
				mIntroduce.Add(str);
				textHeight -= fontHeight;
			}
			if(mMedium.MediaType == MediaType.PVR_MEDIA_TV)
			{
				mIntroduce.Add("剧集：更新至" + mMedium.NowEpisode + "集/共" + mMedium.Total + "集");
				textHeight -= fontHeight;
			} else if(mMedium.MediaType == MediaType.PVR_MEDIA_CARTOON) {
				mIntroduce.Add("剧集：更新至" + mMedium.NowEpisode + "集");
				textHeight -= fontHeight;
			}
			string str1 = "简介：";
			str1 += mMedium.Introduction;
			str1 = VelbebexTool.SetDetailText(mIntroduce.textLabel,str1,(int)textHeight);
			mIntroduce.Add(str1);
		}
	}
	
	/// <summary>
	/// Art variant of the introduction: the host replaces the cast, and episode progress uses the
	/// date passed from the first episode.
	/// </summary>
	void SetArtIntroduce(string data)
	{
		textHeight = mIntroduce.textLabel.height;
		
		int fontHeight = mIntroduce.textLabel.fontSize + mIntroduce.textLabel.spacingY;
		
		mIntroduce.Add("年份：" + mMedium.PubDate);
		textHeight -= fontHeight;
		
		if(mMedium.MovieType == MovieType.PVR_MOVIE_360 ||
		   mMedium.MovieType == MovieType.PVR_MOVIE_LEFTRIGHT ||
		   mMedium.MovieType == MovieType.PVR_MOVIE_RIGHTLEFT ||
		   mMedium.MovieType == MovieType.PVR_MOVIE_UPDOWN ||
		   mMedium.MovieType == MovieType.PVR_MOVIE_DOWNUP)
		{
			mIntroduce.Add("时长：" + VelbebexTool.TimeFormat(mMedium.Duration.ToString()));
			textHeight -= fontHeight;
		}
		
		if(mMedium.MovieProvider == MovieProvider.PVR_PROVIDER_ZENVIDEX)
		{
			mIntroduce.Add("来源：华数");
			textHeight -= fontHeight;
		}
		string str = "主持人：";
		str += mMedium.Host;
		str = VelbebexTool.SetDetailText(mIntroduce.textLabel,str,fontHeight);
		mIntroduce.Add(str);
		textHeight -= fontHeight;
		
		// Subtracts a second line height after the host line, so the introduction gets one line
		// less room than the counted lines alone would leave.
		textHeight -= fontHeight;
		
		fontHeight = mIntroduce.textLabel.fontSize + mIntroduce.textLabel.spacingY;
		
		mIntroduce.Add("剧集：更新至" + data);
		textHeight -= fontHeight;
		string str1 = "简介：";
		str1 += mMedium.Introduction;
		str1 = VelbebexTool.SetDetailText(mIntroduce.textLabel,str1,(int)textHeight);
		mIntroduce.Add(str1);
	}
	
	/// <summary>
	/// Download messages carry JSON with mid, state, current and total; only messages for this
	/// medium are applied. A state change updates bar visibility, label and fill. An unchanged
	/// running state only moves the fill, e.g. current 250 of total 1000 gives 0.25.
	/// </summary>
	public void HandleMessage(MsgID id, Bundle bundle) {
		if(id == MsgID.UpdateDownloadMsg) {
			string msg = bundle.GetValue<string>("msg");
			VelbebexDebug.Log("HandleMessage:" + msg);
			JsonData jsonData = JsonMapper.ToObject(msg);
			string mid = JsonDataUtil.GetString(jsonData,"mid");
			if(mid == mMedium.Mid){
				int curStatus = JsonDataUtil.GetInt(jsonData,"state");
				DownloadStatus dstatus = (DownloadStatus)curStatus;
				if(status != dstatus){
					status = dstatus;
					
					downloadbar.SetActive(status != DownloadStatus.PVR_DOWNLOAD_STOP &&
					                      status != DownloadStatus.PVP_DOWNLOAD_COUNT
					                      );
					SetDownloadStatus();
					
					if(downloadbar.activeSelf) {
						downloadProgress.fillAmount = JsonDataUtil.GetLong(jsonData,"current")*1f/JsonDataUtil.GetLong(jsonData,"total");
					}
				} else if(status == DownloadStatus.PVR_DOWNLOAD_RUN) {
					downloadProgress.fillAmount = JsonDataUtil.GetLong(jsonData,"current")*1f/JsonDataUtil.GetLong(jsonData,"total");
				}
				VelbebexDebug.Log("Download__ barSize " + downloadProgress.fillAmount);
			}
		} else if(id == MsgID.WifiChangeMobileNetwork) {
			//WIFI change to mobile network
			if(status == DownloadStatus.PVR_DOWNLOAD_NETWORK_PAUSE && !VelbebexData.isWLANAllow) {
				SingleTon<WingToastManager>.Instance.Show(Localization.Get("Toast_Open_Mobile_Network"),true);
            }
        }
    }
    void OnDestroy() {
		// Releases the texture held last, which Unity does not free together with this component.
		DestroyImmediate(texture0);
    }
}
