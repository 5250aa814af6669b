/*
 * Drives the movie browser's poster screen. It listens for category and sub-category changes, asks
 * VideoRequestManager or the device API for the matching video list, and fills one of two
 * ScrollController views from the shared MovieData singleton. Replies arrive through events
 * (OnGetDataInfo, OnGetHomePage, OnMsgError) and MsgManager messages. Each reply is routed by
 * MovieData's VideoType and SubVideoType strings to an onInit method, which copies the models into
 * ScrollVideoList and hands that list to a scroll view. Paging state (MCurrentPage, MaxPage,
 * MPageCount and the MpageModel cache) lives in MovieData and is reset on each category switch
 * before a new request goes out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Registered with MsgManager as an IMsgHandle only while enabled, so HandleMessage receives scan,
/// thumbnail and download messages only between OnEnable and OnDisable.
/// </summary>
public class PosterManager : MonoBehaviour, IMsgHandle {

	/// <summary>
	/// Poster cells of the main scroll; each must carry a PosterItem component, because Awake and
	/// several loops call GetComponent&lt;PosterItem&gt;() on them without a null check.
	/// </summary>
	public List<GameObject> mPosterItems;
	/// <summary>
	/// Download cells; Awake also stores this list in MovieData, where OnButtonClick reads it back
	/// as MDownloadPosterItems.
	/// </summary>
	public List<DownloadPoster> mDownloadPosterItems;
	/// <summary>
	/// Loading indicator; it is also handed to SDKNative in Awake, and its active state serves as a
	/// busy flag that blocks the refresh button.
	/// </summary>
	public GameObject mLoading;
	public UIButton mBackBtn;
	public UIButton mUpBtn;
	public UIButton mDownBtn;
	public UIButton mRefreshBtn;
	public GameObject editButtons;
	public GameObject SelectVideoPlayer;

	public GameObject categoryObj;
	public UILabel categoryName;

	/// <summary>
	/// Paged list for network, favourite, history, phone and fly-screen videos; it is mostly shown
	/// and hidden opposite downLoadScroll.
	/// </summary>
	[SerializeField] private ScrollController mainScroll;
	/// <summary>
	/// List used only for the downloaded-movies sub-category; Awake hides it until
	/// onInitDownloadVideoModels shows it.
	/// </summary>
	[SerializeField] private ScrollController downLoadScroll;

	/// <summary>
	/// Mid of the last favourite or logged-in history item sent for deletion; onInitMediums and
	/// onInitHistoryModels read it when a reply lands on a page that is already filled.
	/// </summary>
	string currDeleteMid = string.Empty;

	/// <summary>
	/// Publishes the poster lists to MovieData and clears its Episodes, wires each cell's delete
	/// callback to this screen, and hooks the scroll's paging callbacks. isReset_local starts true,
	/// so the first local list resets the scroll view.
	/// </summary>
	public void Awake() {
		SingletonForInstance<MovieData>.Instance.isReset_local = true;
		SingletonForInstance<MovieData>.Instance.Episodes = null;
		SingletonForInstance<MovieData>.Instance._MPosterItems = mPosterItems;
		SingletonForInstance<MovieData>.Instance.MDownloadPosterItems = mDownloadPosterItems;

		foreach (GameObject temp in mPosterItems) {
			temp.GetComponent<PosterItem>().OnDeleteMovie = onDeleteMovie;
		}
		foreach (DownloadPoster temp in mDownloadPosterItems) {
			temp.OnDeleteMovie = onDeleteDownloadMovie;
		}
		// The download list stays hidden until the downloaded-movies sub-category fills it.
		downLoadScroll.gameObject.SetActive(false);
		SDKNative.loading = mLoading;
		UIEventListener.Get(mBackBtn.gameObject).onClick = OnButtonClick;
		UIEventListener.Get(mRefreshBtn.gameObject).onClick = OnButtonClick;

		EditModeManager editManager = editButtons.GetComponent<EditModeManager>();
		editManager.ClearCallBack = ClearCallBack;

		// On iPhone the back button is hidden, although OnBack and OnButtonClick still handle the
		// iPhone case.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			mBackBtn.gameObject.SetActive(false);
		}
		// mainScroll calls ReqRemainData when the user pages past the loaded data, and onLoading
		// to toggle the spinner.
		mainScroll.onGetMoreData = new ScrollController.OnGetMoreData(ReqRemainData);
		mainScroll.onLoading = onLoading;
	}

	/// <summary>
	/// Subscribes to every data event and message this screen handles, then calls ShowEvent at once
	/// so the hardware back key works without waiting for a scene ShowEvent.
	/// </summary>
	void OnEnable() {
		WingVideoDataManager.OnMsgError += OnMsgError;
		SingletonForInstance<MovieData>.Instance.OnBackGetDataInfo += BackToLast;
		WingVideoDataManager.OnGetHomePage += OnGetHomePage;
		SingletonForInstance<MovieData>.Instance.OnGetDataInfo += OnGetDataInfo;
		MovieCategory.onMovieCategoryChange += onMovieCategoryChange;
		MovieSubCategory.onMovieSubCategoryChange += onMovieSubCategoryChange;
		SingleTon<MsgManager>.Instance.RegistMsg(MsgID.ThumbNail, this);
		SingleTon<MsgManager>.Instance.RegistMsg(MsgID.LocalScanFinish, this);
		SingleTon<MsgManager>.Instance.RegistMsg(MsgID.ITunesScanFinish, this);
		SingleTon<MsgManager>.Instance.RegistMsg(MsgID.AlbumScanFinish, this);
		SingleTon<MsgManager>.Instance.RegistMsg(MsgID.FlyscreenScanFail, this);
		SingleTon<MsgManager>.Instance.RegistMsg(MsgID.UpdateDownloadMsg, this);
		SingleTon<MsgManager>.Instance.RegistMsg(MsgID.WifiChangeMobileNetwork, this);
		SceneManager.ShowEvent += ShowEvent;
		SceneManager.HideEvent += HideEvent;
		MenuColliderCheckView.onMenuShowOrClose += onMenuShowOrClose;
		ShowEvent();
	}
	/// <summary>
	/// Undoes each subscription from OnEnable. The MovieData check matters because the back button
	/// can destroy MovieData's GameObject before this component is disabled.
	/// </summary>
	void OnDisable() {
		WingVideoDataManager.OnMsgError -= OnMsgError;
		WingVideoDataManager.OnGetHomePage -= OnGetHomePage;
		MovieCategory.onMovieCategoryChange -= onMovieCategoryChange;
		MovieSubCategory.onMovieSubCategoryChange -= onMovieSubCategoryChange;
		MenuColliderCheckView.onMenuShowOrClose -= onMenuShowOrClose;
		if (SingletonForInstance<MovieData>.Instance != null) {
			SingletonForInstance<MovieData>.Instance.OnGetDataInfo -= OnGetDataInfo;
			SingletonForInstance<MovieData>.Instance.OnBackGetDataInfo -= BackToLast;
		}
		SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.ThumbNail, this);
		SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.LocalScanFinish, this);
		SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.ITunesScanFinish, this);
		SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.AlbumScanFinish, this);
		SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.FlyscreenScanFail, this);
		SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.UpdateDownloadMsg, this);
		SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.WifiChangeMobileNetwork, this);

		SceneManager.ShowEvent -= ShowEvent;
		SceneManager.HideEvent -= HideEvent;
		// Removes the OnBack handler added by ShowEvent. Each ShowEvent adds one more
		// subscription, so ShowEvent and HideEvent calls must stay paired.
		HideEvent();
	}

	/// <summary>
	/// Releases any held input buttons before taking the back key, so a press carried over from the
	/// previous scene is cleared first.
	/// </summary>
	public void ShowEvent() {
		InputManager.instance.ReleaseBtns();
		InputManager.OnBack += OnBack;
	}
	public void HideEvent() {
		InputManager.OnBack -= OnBack;
	}
	/// <summary>
	/// The back key first closes a child object named SelectVideoPlayer if one exists. Only when
	/// there is none does it act as a press of the back button, and only while that button is
	/// enabled.
	/// </summary>
	public void OnBack() {
		var selectVideo = transform.Find("SelectVideoPlayer");
		if (selectVideo != null) {
			Destroy(selectVideo.gameObject);
		}
		else {
			if (mBackBtn.isEnabled) {
				OnButtonClick(mBackBtn.gameObject);
			}
		}
	}

	/// <summary>
	/// Handles MovieData's data-ready event by choosing the onInit method for the current view.
	/// Under localVideo only phone and fly are handled here, and under My only Favourite and
	/// History; every other VideoType is treated as a list of Mediums.
	/// </summary>
	void OnGetDataInfo() {
		if (SingletonForInstance<MovieData>.Instance.VideoType == "localVideo") {
			if (SingletonForInstance<MovieData>.Instance.SubVideoType == "phone") {
				onInitLocalVideoModels();
			} else if (SingletonForInstance<MovieData>.Instance.SubVideoType == "fly") {
				onInitFlyScreenVideoModels();
			}
		}
		else if (SingletonForInstance<MovieData>.Instance.VideoType == "My") {
			if (SingletonForInstance<MovieData>.Instance.SubVideoType == "Favourite") {
				// An empty favourites reply shows the empty toast, hides the list and leaves edit
				// mode rather than building an empty scroll.
				if (SingletonForInstance<MovieData>.Instance.Mediums == null || SingletonForInstance<MovieData>.Instance.Mediums.Count == 0) {
					ResetPosterItems();
					mainScroll.gameObject.SetActive(false);
					SingleTon<WingToastManager>.Instance.Show("Movie_Toast_No_CollectVideo");
					if (SingletonForInstance<MovieData>.Instance.EditStatus) {
						SingletonForInstance<MovieData>.Instance.EditStatus = false;
					}
					HiddenLoading();
				}
				else {
					onInitMediums();
				}
			}
			else if (SingletonForInstance<MovieData>.Instance.SubVideoType == "History") {
				onInitHistoryModels();
			}
		}
		else {
			onInitMediums();
		}
	}

	/// <summary>
	/// Switching sub-category restarts paging at page 1 and empties the scroll list before any new
	/// request, so a late reply for the old view starts from a cleared list.
	/// </summary>
	void onMovieSubCategoryChange(MovieSubCategory subcategory) {
		mRefreshBtn.gameObject.SetActive(false);
		SingletonForInstance<MovieData>.Instance.MCurrentPage = 1;
		ResetPosterItems();
		if (SingletonForInstance<MovieData>.Instance.ScrollVideoList != null) {
			SingletonForInstance<MovieData>.Instance.ScrollVideoList.Clear();
		}
		// My and localVideo views hide both lists here; their onInit methods show the right one
		// again once data exists.
		if (SingletonForInstance<MovieData>.Instance.Mcategory.VideoType == "My" || SingletonForInstance<MovieData>.Instance.Mcategory.VideoType == "localVideo") {
			downLoadScroll.gameObject.SetActive(false);
			mainScroll.gameObject.SetActive(false);
		}
		if (SingletonForInstance<MovieData>.Instance.Mcategory.VideoType == "My") {
			onMineCategoryChange(subcategory.Index);
		}
		else if (SingletonForInstance<MovieData>.Instance.Mcategory.VideoType == "localVideo") {
			onLocalCategoryChange(subcategory.Index);
		}
		else {
			//更换网络子分类的时候进行的动作处理
			// 影院在线没有二级分类，相当于省略了，传过来 SubCid 为 - 1。
			if (subcategory.SubCid == "-1") {
				// When InternetReachability returns false, nothing is requested and the loading
				// indicator is not shown.
				if (VelbebexTool.InternetReachability(true)) {
					ShowLoading();
					// MPageRequest is set to true before each paged network request; MovieData
					// reads this flag.
					SingletonForInstance<MovieData>.Instance.MPageRequest = true;
					SingletonForInstance<MovieData>.Instance.Cid = subcategory.Cid;
					SingleTon<VideoRequestManager>.Instance.GetNetVideoList(subcategory.Cid, SingletonForInstance<MovieData>.Instance.MCurrentPage, SingletonForInstance<MovieData>.Instance.MPageCount);
				}
			}
			else {
				if (VelbebexTool.InternetReachability(true)) {
					ShowLoading();
					// Theme lists are fetched by SubCid and do not overwrite Cid, while other
					// network lists store SubCid as the current Cid that later paging requests
					// use.
					if (SingletonForInstance<MovieData>.Instance.VideoType == "Theme") {
						SingletonForInstance<MovieData>.Instance.MPageRequest = true;
						SingleTon<VideoRequestManager>.Instance.GetThemeVideoList(subcategory.SubCid, SingletonForInstance<MovieData>.Instance.MCurrentPage, SingletonForInstance<MovieData>.Instance.MPageCount);
					}
					else {
						SingletonForInstance<MovieData>.Instance.Cid = subcategory.SubCid;
						SingletonForInstance<MovieData>.Instance.MPageRequest = true;
						SingleTon<VideoRequestManager>.Instance.GetNetVideoList(subcategory.SubCid, SingletonForInstance<MovieData>.Instance.MCurrentPage, SingletonForInstance<MovieData>.Instance.MPageCount);
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs when a poster's delete control is pressed. Local phone videos are deleted on the device
	/// at once, while favourites and logged-in history are deleted by a server request whose reply
	/// reaches onInitMediums or onInitHistoryModels. Sub-categories not named here, such as fly,
	/// ignore the request.
	/// </summary>
	void onDeleteMovie(PosterItem item) {
		switch (SingletonForInstance<MovieData>.Instance.VideoType) {
		case "localVideo":
			if (SingletonForInstance<MovieData>.Instance.SubVideoType == "phone") {
				SDKNative.DeviceAPI.DeleteLocalVideo(item.LocalVideoModel.PlayURL);
				SDKNative.DeviceAPI.UpdateLocalVideoList();
				// Models are matched by title, and only the first match is removed; the break
				// right after Remove stops the loop before its enumerator is used again on the
				// changed list.
				foreach (var model in SingletonForInstance<MovieData>.Instance.LocalVideoModels) {
					if (model.VideoModelTitle == item.LocalVideoModel.VideoModelTitle) {
						SingletonForInstance<MovieData>.Instance.LocalVideoModels.Remove(model);
						break;
					}
				}
				// foreach casts each entry to LocalVideoModel, so in the phone view
				// ScrollVideoList must hold only LocalVideoModel items.
				foreach (LocalVideoModel temp in SingletonForInstance<MovieData>.Instance.ScrollVideoList) {
					if (temp.VideoModelTitle == item.LocalVideoModel.VideoModelTitle) {
						SingletonForInstance<MovieData>.Instance.ScrollVideoList.Remove(temp);
						break;
					}
				}
				// Deleting the last local video drops to the empty state with page 1 of 1 and both
				// paging buttons off, instead of refreshing an empty scroll.
				if (SingletonForInstance<MovieData>.Instance.LocalVideoModels == null ||
					SingletonForInstance<MovieData>.Instance.LocalVideoModels.Count == 0) {
					ResetPosterItems();
					mainScroll.gameObject.SetActive(false);
					SingletonForInstance<MovieData>.Instance.MaxPage = SingletonForInstance<MovieData>.Instance.MCurrentPage = 1;
					mUpBtn.isEnabled = mDownBtn.isEnabled = false;
					SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_LocalVideo"));
					if (SingletonForInstance<MovieData>.Instance.EditStatus) {
						SingletonForInstance<MovieData>.Instance.EditStatus = false;
					}
				} else {
					ShowLoading();
					mainScroll.RefreshScrollView();
				}
			}
			break;

		case "My":
			if (SingletonForInstance<MovieData>.Instance.SubVideoType == "Favourite") {
				ShowLoading();
				SingleTon<VideoRequestManager>.Instance.DelFavoriteVideo(item._Medium.Mid);
				SDKNative.DeviceAPI.UpdateFavouriteList();
				// Kept so that, when the server reply comes back for a page already in the list,
				// the matching entry can be removed from ScrollVideoList.
				currDeleteMid = item._Medium.Mid;
			}
			else if (SingletonForInstance<MovieData>.Instance.SubVideoType == "History") {
				ShowLoading();
				if (UserData.IsUserLogin) {
					SingleTon<VideoRequestManager>.Instance.DelHistoryVideo(item.HistoryModel.Mid);
					SDKNative.DeviceAPI.UpdateHistoryList();
					currDeleteMid = item.HistoryModel.Mid;
				}
				else {
					// Without a login, history is kept on the device, so it is removed locally
					// right away.
					StartCoroutine(DeleteLocalHistoryVideo(item.HistoryModel.Mid));
					SDKNative.DeviceAPI.UpdateHistoryList();
				}
			}
			break;
		}
	}
	/// <summary>
	/// Removes the first HistoryModel with this mid from the scroll list and refreshes the scroll.
	/// The body has no yield before it finishes, so it all runs inside StartCoroutine. The device
	/// copy is deleted only when isLogin is false; onInitHistoryModels passes true.
	/// </summary>
	IEnumerator DeleteLocalHistoryVideo(string mid, bool isLogin = false) {
		foreach (HistoryModel temp in SingletonForInstance<MovieData>.Instance.ScrollVideoList) {
			if (temp.Mid == mid) {
				SingletonForInstance<MovieData>.Instance.ScrollVideoList.Remove(temp);
				break;
			}
		}
		if (!isLogin) {
			SDKNative.DeviceAPI.DeleteHistory(mid);
		}
		mainScroll.RefreshScrollView();
		yield break;
	}
	/// <summary>
	/// Removes the first Medium with this mid from the scroll list and refreshes the view. Like the
	/// history version, it completes within the StartCoroutine call.
	/// </summary>
	IEnumerator DeleteFavoriteVideo(string mid) {
		foreach (Medium temp in SingletonForInstance<MovieData>.Instance.ScrollVideoList) {
			if (temp.Mid == mid) {
				SingletonForInstance<MovieData>.Instance.ScrollVideoList.Remove(temp);
				break;
			}
		}
		mainScroll.RefreshScrollView();
		yield break;

	}

	/// <summary>
	/// Deletes a download on the device by its Mid and Itemid pair, then removes that model from
	/// both the download list and the scroll list.
	/// </summary>
	void onDeleteDownloadMovie(DownloadPoster item) {
		SDKNative.DeviceAPI.DeleteDownload(item.VideoModel.Mid, item.VideoModel.Itemid);
		SingletonForInstance<MovieData>.Instance.MDownloadVideoModels.Remove(item.VideoModel);
		SingletonForInstance<MovieData>.Instance.ScrollVideoList.Remove(item.VideoModel);
		// When the last download goes, both lists are hidden, paging resets to 1 of 1 and edit
		// mode ends; otherwise only the download scroll is redrawn.
		if (SingletonForInstance<MovieData>.Instance.MDownloadVideoModels == null || SingletonForInstance<MovieData>.Instance.MDownloadVideoModels.Count == 0) {
			downLoadScroll.gameObject.SetActive(false);
			mainScroll.gameObject.SetActive(false);
			mUpBtn.isEnabled = mDownBtn.isEnabled = false;
			SingletonForInstance<MovieData>.Instance.MCurrentPage = SingletonForInstance<MovieData>.Instance.MaxPage = 1;
			SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_CacheVideo"));
			if (SingletonForInstance<MovieData>.Instance.EditStatus) {
				SingletonForInstance<MovieData>.Instance.EditStatus = false;
			}
		}
		else {
			downLoadScroll.RefreshScrollView();
		}
	}

	/// <summary>
	/// Runs the switch as a coroutine so it can wait 0.6 seconds first. StopAllCoroutines in
	/// onMineCategoryChange and onLocalCategoryChange also cancels a switch that is still waiting.
	/// </summary>
	void onMovieCategoryChange(MovieCategory category) {
		StartCoroutine(MovieCategoryChange(category));
	}

	/// <summary>
	/// Resets every piece of per-view state (page counters, cached Mediums and history, sub-type,
	/// edit mode, refresh button, download list) and then starts loading for the new category.
	/// </summary>
	IEnumerator MovieCategoryChange(MovieCategory category) {
		yield return new WaitForSeconds(0.6f);
		HiddenLoading();
		SingletonForInstance<MovieData>.Instance.MCurrentPage = 1;
		SingletonForInstance<MovieData>.Instance.MaxPage = 1;
		SingletonForInstance<MovieData>.Instance.Mediums = null;
		SingletonForInstance<MovieData>.Instance.mHistoryModels = null;
		SingletonForInstance<MovieData>.Instance.Mcategory = category;
		SingletonForInstance<MovieData>.Instance.SubVideoType = string.Empty;
		onMenuShowOrClose(false);
		ResetPosterItems();
		SingletonForInstance<MovieData>.Instance.EditStatus = false;
		editButtons.SetActive(false);
		mRefreshBtn.gameObject.SetActive(false);
		downLoadScroll.gameObject.SetActive(false);
		// mainScroll is shown and animated at once for Recommand, Theme and network categories
		// whose sub-category has SubCid -1. My and localVideo keep it hidden until their data
		// arrives; other cases keep its current state.
		if ((SingletonForInstance<MovieData>.Instance.VideoType == "Recommand") || (SingletonForInstance<MovieData>.Instance.VideoType == "Theme") ||
			((SingletonForInstance<MovieData>.Instance.Mcategory.VideoType != "My") && (SingletonForInstance<MovieData>.Instance.Mcategory.VideoType != "localVideo") && (SingletonForInstance<MovieData>.Instance.MSubCategory != null) && (SingletonForInstance<MovieData>.Instance.MSubCategory.SubCid == "-1"))) {
			mainScroll.gameObject.SetActive(true);
			mainScroll.PlayAnimat();
		}
		else if (SingletonForInstance<MovieData>.Instance.Mcategory.VideoType == "My" || SingletonForInstance<MovieData>.Instance.Mcategory.VideoType == "localVideo") {
			mainScroll.gameObject.SetActive(false);
		}
		if (SingletonForInstance<MovieData>.Instance.ScrollVideoList != null) {
			SingletonForInstance<MovieData>.Instance.ScrollVideoList.Clear();
		}
		switch (category.VideoType) {
		case "Recommand":
			if (VelbebexTool.InternetReachability(true)) {
				ShowLoading();
				SingletonForInstance<MovieData>.Instance.MPageRequest = false;
				// Recommand reuses the media list already held in the cached home page instead of
				// sending a request, so MPageRequest is false.
				SingletonForInstance<MovieData>.Instance.Mediums = SingletonForInstance<MovieData>.Instance.Page._Category.MediaList;
				onInitMediums();
			}
			break;
		case "Theme":
			// Theme without a cached home page first asks for the home page. OnGetHomePage fills
			// Mediums only for Recommand, so in this case the theme list is not built here.
			if (SingletonForInstance<MovieData>.Instance.Page == null) {
				if (VelbebexTool.InternetReachability(true)) {
					ShowLoading();
					SingleTon<VideoRequestManager>.Instance.GetHomePageData();
				}
			}
			else {
				if (SingletonForInstance<MovieData>.Instance.MSubCategory != null) {
					if (VelbebexTool.InternetReachability(true)) {
						ShowLoading();
						SingletonForInstance<MovieData>.Instance.MPageRequest = true;
						SingleTon<VideoRequestManager>.Instance.GetThemeVideoList(SingletonForInstance<MovieData>.Instance.MSubCategory.SubCid, SingletonForInstance<MovieData>.Instance.MCurrentPage, SingletonForInstance<MovieData>.Instance.MPageCount);
					}
				}
			}
			break;
		case "netCategories":
			if (VelbebexTool.InternetReachability(true)) {
				ShowLoading();
				SingletonForInstance<MovieData>.Instance.MPageRequest = true;
				SingletonForInstance<MovieData>.Instance.Cid = category.Cid;
				SingleTon<VideoRequestManager>.Instance.GetNetVideoList(category.Cid, SingletonForInstance<MovieData>.Instance.MCurrentPage, SingletonForInstance<MovieData>.Instance.MPageCount);
			}
			break;
		case "localVideo":
			// localVideo and My open the sub-category index stored in _CatorygData.Sub_index.
			onLocalCategoryChange(SingletonForInstance<MovieData>.Instance._CatorygData.Sub_index);
			break;
		case "My":
			onMineCategoryChange(SingletonForInstance<MovieData>.Instance._CatorygData.Sub_index);
			break;
		}

		// FlyScreenMark is cleared whenever the new view is not the fly-screen list and the mark
		// is not already 0.
		if (SingletonForInstance<MovieData>.Instance.VideoType != "localVideo" && SingletonForInstance<MovieData>.Instance.SubVideoType != "fly" && IOSAPI.FlyScreenMark != 0) {
			IOSAPI.FlyScreenMark = 0;
		}
		// Every poster's delete control is hidden, since edit mode was switched off above.
		foreach (GameObject temp in mPosterItems) {
			PosterItem posterItem = temp.GetComponent<PosterItem>();
			posterItem.SetDeleteActive(false);
		}
	}
	/// <summary>
	/// Opens a My sub-category: index 0 is favourites, index 1 is history, and any other index only
	/// clears state. It also stops every running coroutine on this component, including pending
	/// thumbnail loads.
	/// </summary>
	void onMineCategoryChange(int index) {
		HiddenLoading();
		SingletonForInstance<MovieData>.Instance.MCurrentPage = 1;
		SingletonForInstance<MovieData>.Instance.Mediums = null;
		SingletonForInstance<MovieData>.Instance.mHistoryModels = null;
		ResetPosterItems();
		SingletonForInstance<MovieData>.Instance.EditStatus = false;
		SingletonForInstance<MovieData>.Instance.MpageModel.Clear();
		StopAllCoroutines();
		switch (index) {
		case 0:
			SingletonForInstance<MovieData>.Instance.SubVideoType = "Favourite";
			editButtons.SetActive(true);
			// Favourites need a login; without one only a toast appears and the list stays empty.
			if (UserData.IsUserLogin) {
				if (VelbebexTool.InternetReachability(true)) {
					ShowLoading();
					SingletonForInstance<MovieData>.Instance.MPageRequest = true;
					SingleTon<VideoRequestManager>.Instance.GetFavouriteVideoList(SingletonForInstance<MovieData>.Instance.MCurrentPage, SingletonForInstance<MovieData>.Instance.MPageCount);
				}
			}
			else {
				SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_Login"));
			}
			break;
		case 1:
			SingletonForInstance<MovieData>.Instance.SubVideoType = "History";
			editButtons.SetActive(true);
			if (UserData.IsUserLogin) {
				// History uses the Vector3 overload of InternetReachability with a fixed position.
				if (VelbebexTool.InternetReachability(new Vector3(0, 0, 900), true)) {
					ShowLoading();
					SingletonForInstance<MovieData>.Instance.MPageRequest = true;
					SingleTon<VideoRequestManager>.Instance.GetHistoryVideoList(SingletonForInstance<MovieData>.Instance.MCurrentPage, SingletonForInstance<MovieData>.Instance.MPageCount);
				}
			}
			else {
				// Without a login, history comes from the device store in one go, so MPageRequest
				// is false.
				ShowLoading();
				SingletonForInstance<MovieData>.Instance.MPageRequest = false;
				SingleTon<VideoRequestManager>.Instance.GetLocalHistoryList();
			}
			break;
		}
	}

	/// <summary>
	/// Opens a local sub-category: 0 lists phone videos, 1 lists downloads, 2 lists fly-screen
	/// videos. Indexes 0 and 2 set isReset_local so the next local list resets the scroll view.
	/// </summary>
	void onLocalCategoryChange(int index) {
		HiddenLoading();
		SingletonForInstance<MovieData>.Instance.MCurrentPage = 1;
		if (SingletonForInstance<MovieData>.Instance.LocalVideoModels != null) {
			SingletonForInstance<MovieData>.Instance.LocalVideoModels.Clear();
		}
		ResetPosterItems();
		SingletonForInstance<MovieData>.Instance.EditStatus = false;
		SingletonForInstance<MovieData>.Instance.MpageModel.Clear();
		StopAllCoroutines();
		switch (index) {
		case 0:
			SingletonForInstance<MovieData>.Instance.SubVideoType = "phone";
			editButtons.SetActive(false);
			SingletonForInstance<MovieData>.Instance.MPageRequest = false;
			mRefreshBtn.isEnabled = true;
			ShowLoading();
			SingletonForInstance<MovieData>.Instance.isReset_local = true;
			SingleTon<VideoRequestManager>.Instance.GetLocalVideoList();
			break;
		case 1:
			SingletonForInstance<MovieData>.Instance.SubVideoType = "downloadedMovies";
			SingletonForInstance<MovieData>.Instance.MPageRequest = false;
			editButtons.SetActive(true);
			// Downloads are read from the device at once and parsed from the returned JSON, so
			// this sub-category shows its list without waiting for an event.
			string rep = SDKNative.DeviceAPI.QueryAllDownload();
			SingletonForInstance<MovieData>.Instance.MDownloadVideoModels = JsonDataUtil.ParseDownloadModels(rep);
			onInitDownloadVideoModels();
			break;
		case 2:
			SingletonForInstance<MovieData>.Instance.SubVideoType = "fly";
			SingletonForInstance<MovieData>.Instance.MPageRequest = false;
			editButtons.SetActive(false);
			mRefreshBtn.isEnabled = true;
			SingletonForInstance<MovieData>.Instance.isReset_local = true;
			// The fly-screen scan starts without ShowLoading, so no loading indicator appears for
			// it.
			SingleTon<VideoRequestManager>.Instance.GetLocalVideoList();
			break;
		}
		// The refresh button is shown only where a rescan makes sense: phone and fly-screen
		// videos.
		mRefreshBtn.gameObject.SetActive(SingletonForInstance<MovieData>.Instance.SubVideoType == "phone" || SingletonForInstance<MovieData>.Instance.SubVideoType == "fly");
	}

	/// <summary>
	/// The category title is hidden while the menu is open and rebuilt when it closes. For example,
	/// category "Movies" with sub-category "Action" gives "Movies/Action"; a null sub-category or
	/// one with SubCid -1 gives just "Movies".
	/// </summary>
	void onMenuShowOrClose(bool isShow) {
		categoryObj.SetActive(!isShow);
		if (categoryObj.activeSelf && SingletonForInstance<MovieData>.Instance.Mcategory != null) {
			string temp = string.Empty;
			if (SingletonForInstance<MovieData>.Instance.MSubCategory != null && SingletonForInstance<MovieData>.Instance.MSubCategory.SubCid != "-1") {
				temp = "/" + SingletonForInstance<MovieData>.Instance.MSubCategory.mName.text;
			}
			categoryName.text = SingletonForInstance<MovieData>.Instance.Mcategory.mName.text + temp;
		}
	}

	void ShowLoading() {
		mLoading.SetActive(true);
	}

	void HiddenLoading() {
		mLoading.SetActive(false);
	}

	/// <summary>
	/// Rebuilds the screen on returning from another scene, using the state still held in
	/// MovieData. Paging and edit buttons are restored first, then each view is redrawn from its
	/// kept list or refetched.
	/// </summary>
	public void BackToLast() {
		mUpBtn.isEnabled = SingletonForInstance<MovieData>.Instance.MCurrentPage > 1;
		mDownBtn.isEnabled = SingletonForInstance<MovieData>.Instance.MCurrentPage < SingletonForInstance<MovieData>.Instance.MaxPage;
		editButtons.SetActive(
			(SingletonForInstance<MovieData>.Instance.VideoType == "localVideo" &&
				(SingletonForInstance<MovieData>.Instance.SubVideoType == "phone" || SingletonForInstance<MovieData>.Instance.SubVideoType == "downloadedMovies"))
			||
			(SingletonForInstance<MovieData>.Instance.VideoType == "My" &&
				(SingletonForInstance<MovieData>.Instance.SubVideoType == "Favourite" || SingletonForInstance<MovieData>.Instance.SubVideoType == "History")));
		mRefreshBtn.gameObject.SetActive(SingletonForInstance<MovieData>.Instance.VideoType == "localVideo" &&
			(SingletonForInstance<MovieData>.Instance.SubVideoType == "phone" || SingletonForInstance<MovieData>.Instance.SubVideoType == "fly"));
		if (SingletonForInstance<MovieData>.Instance.VideoType == "localVideo") {
			if (SingletonForInstance<MovieData>.Instance.SubVideoType == "phone") {
				// Phone and download views are redrawn from the kept ScrollVideoList with isBack
				// set, so no rescan takes place.
				onInitLocalVideoModels(true);
			} else if (SingletonForInstance<MovieData>.Instance.SubVideoType == "downloadedMovies") {
				onInitDownloadVideoModels(true);
			} else if (SingletonForInstance<MovieData>.Instance.SubVideoType == "fly") {
				// The fly-screen list is rescanned, with isReset_local false, so the rebuilt list
				// is passed to InitDataList with false.
				SingletonForInstance<MovieData>.Instance.isReset_local = false;
				SingleTon<VideoRequestManager>.Instance.GetLocalVideoList();
			}
		} else if (SingletonForInstance<MovieData>.Instance.VideoType == "My" && SingletonForInstance<MovieData>.Instance.SubVideoType == "History") {
			if (UserData.IsUserLogin) {
				if (VelbebexTool.InternetReachability(true)) {
					ShowLoading();
					ResetPosterItems();
					SingletonForInstance<MovieData>.Instance.MPageRequest = true;
					// Page 0 combined with a page size of 1000 fetches the whole history at once.
					// The onInit page-0 branch then derives MaxPage and sets MCurrentPage to the
					// last page.
					SingletonForInstance<MovieData>.Instance.MCurrentPage = 0;
					SingleTon<VideoRequestManager>.Instance.GetHistoryVideoList(0, 1000);
				}
			} else {
				ShowLoading();
				ResetPosterItems();
				SingletonForInstance<MovieData>.Instance.MPageRequest = false;
				SingletonForInstance<MovieData>.Instance.MCurrentPage = 0;
				SingleTon<VideoRequestManager>.Instance.GetLocalHistoryList();
			}
		}
		else if (SingletonForInstance<MovieData>.Instance.VideoType == "Recommand" || SingletonForInstance<MovieData>.Instance.VideoType == "Theme") {
			onInitMediums(true);
		} else if (SingletonForInstance<MovieData>.Instance.VideoType == "My" && SingletonForInstance<MovieData>.Instance.SubVideoType == "Favourite") {
			if (UserData.IsUserLogin) {
				if (VelbebexTool.InternetReachability(true)) {
					ShowLoading();
					SingletonForInstance<MovieData>.Instance.MPageRequest = true;
					SingletonForInstance<MovieData>.Instance.MCurrentPage = 0;
					SingleTon<VideoRequestManager>.Instance.GetFavouriteVideoList(0, 1000);
				}
			} else {
				SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_Login"));
			}
		} else if (SingletonForInstance<MovieData>.Instance.MpageModel.ContainsKey(SingletonForInstance<MovieData>.Instance.MCurrentPage)) {
			var model = SingletonForInstance<MovieData>.Instance.MpageModel[SingletonForInstance<MovieData>.Instance.MCurrentPage];
			SingletonForInstance<MovieData>.Instance.Mediums = model.Mediums;
			onInitMediums(true);
		}
		onMenuShowOrClose(false);
	}

	/// <summary>
	/// Handles the back and refresh buttons. While edit mode is on, the first back press only
	/// leaves edit mode and hides the delete controls; a later press leaves the screen.
	/// </summary>
	void OnButtonClick(GameObject go) {
		if (go == mBackBtn.gameObject) {
			if (SingletonForInstance<MovieData>.Instance.EditStatus) {
				SingletonForInstance<MovieData>.Instance.EditStatus = false;
				if (SingletonForInstance<MovieData>.Instance.VideoType == "localVideo" && SingletonForInstance<MovieData>.Instance.SubVideoType == "downloadedMovies") {
					// Download cells also redraw their download status when their delete control
					// is hidden.
					foreach (DownloadPoster temp in SingletonForInstance<MovieData>.Instance.MDownloadPosterItems) {
						temp.SetDeleteActive(false);
						temp.UpdateDownloadStatus();
					}
				}
				else {
					foreach (GameObject temp in mPosterItems) {
						PosterItem posterItem = temp.GetComponent<PosterItem>();
						posterItem.SetDeleteActive(false);
					}
				}
			}
			else {
				// On iPhone, leaving happens only when the HMD type is unknown: the device API is
				// released, scene 0 is loaded, user info is cleared, and MovieData is destroyed at
				// once.
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
					if (VelbebexData.HMD == BaseAPI.hmdType.unknown) {
						SDKNative.DeviceAPI.Release();
						Application.LoadLevel(0);
						UserData.clearUserInfo();
						DestroyImmediate(SingletonForInstance<MovieData>.Instance.gameObject);
						Resources.UnloadUnusedAssets();
					}
				}
				else {
					// Elsewhere the HMD type is read again first. Only when it is unknown does the
					// exit toast appear; its callback destroys MovieData and goes back from the
					// movie scene. For any other HMD type the press does nothing.
					VelbebexData.HMD = SDKNative.DeviceAPI.GethmdType();
					VelbebexDebug.Log("BLE GetBLESwitchWhetherOn     " + VelbebexData.HMD);
					if (VelbebexData.HMD == BaseAPI.hmdType.unknown) {
						SingleTon<WingToastManager>.Instance.Show("Launcher_Exit_message", new Vector3(1, 0, 0), 1, () => {
							Destroy(SingletonForInstance<MovieData>.Instance.gameObject);
							Resources.UnloadUnusedAssets();
							SceneManager.instance.BackToLast(SceneManager.SceneTypePrefabs.movie);
						});
					}
				}
			}
		} else if (go == mRefreshBtn.gameObject) {
			// A refresh is ignored while the loading indicator is showing, so a rescan cannot
			// start while another request is pending.
			if (!mLoading.activeSelf) {
				ResetPosterItems();
				SingletonForInstance<MovieData>.Instance.MCurrentPage = 1;
				IOSAPI.FlyScreenMark = 0;
				ShowLoading();
				SingletonForInstance<MovieData>.Instance.isReset_local = true;
				SingleTon<VideoRequestManager>.Instance.GetLocalVideoList();
				if (SingletonForInstance<MovieData>.Instance.VideoType == "localVideo" && SingletonForInstance<MovieData>.Instance.SubVideoType == "phone") {
					// Edit buttons are hidden during a phone rescan; onInitLocalVideoModels shows
					// them again when the list arrives.
					editButtons.SetActive(false);
				}
			}
		}
	}

	void onLoading(bool isShow) {
		mLoading.SetActive(isShow);
	}
	/// <summary>
	/// Called by mainScroll for the next page; it returns true when no request was sent. It first
	/// advances MCurrentPage and clamps it: with MaxPage 3 and MCurrentPage 3, the page becomes 4,
	/// which exceeds 3, so it is set back to 3 and true is returned.
	/// </summary>
	bool ReqRemainData() {
		bool ret = false;
		SingletonForInstance<MovieData>.Instance.MCurrentPage++;
		if (SingletonForInstance<MovieData>.Instance.MCurrentPage > SingletonForInstance<MovieData>.Instance.MaxPage) {
			SingletonForInstance<MovieData>.Instance.MCurrentPage = SingletonForInstance<MovieData>.Instance.MaxPage;
			ret = true;
			return ret;
		}
		ResetPosterItems();
		// A page already in MpageModel is shown from the cache at once; the switch below still
		// sends the request for that page.
		if (SingletonForInstance<MovieData>.Instance.MpageModel.ContainsKey(SingletonForInstance<MovieData>.Instance.MCurrentPage)) {
			var model = SingletonForInstance<MovieData>.Instance.MpageModel[SingletonForInstance<MovieData>.Instance.MCurrentPage];
			SingletonForInstance<MovieData>.Instance.Mediums = model.Mediums;
			onInitMediums();
		}
		switch (SingletonForInstance<MovieData>.Instance.VideoType) {
		case "My":
			if (SingletonForInstance<MovieData>.Instance.SubVideoType == "Favourite") {
				if (VelbebexTool.InternetReachability(true)) {
					ShowLoading();
					// The favourites branch does not set MPageRequest.
					SingleTon<VideoRequestManager>.Instance.GetFavouriteVideoList(SingletonForInstance<MovieData>.Instance.MCurrentPage, SingletonForInstance<MovieData>.Instance.MPageCount);
				}
			} else if (SingletonForInstance<MovieData>.Instance.SubVideoType == "History") {
				if (UserData.IsUserLogin) {
					if (VelbebexTool.InternetReachability(true)) {
						ShowLoading();
						SingletonForInstance<MovieData>.Instance.MPageRequest = true;
						SingleTon<VideoRequestManager>.Instance.GetHistoryVideoList(SingletonForInstance<MovieData>.Instance.MCurrentPage, SingletonForInstance<MovieData>.Instance.MPageCount);
					}
				} else {
					ret = true;
				}
			}
			break;
		// Local views already hold the whole list, so there is nothing more to request.
		case "localVideo":
			ret = true;
			break;
		default:
			// Network and theme paging need a sub-category. SubCid -1 means the category has no
			// sub-level, so the parent category's Cid is used.
			if (VelbebexTool.InternetReachability(true) && SingletonForInstance<MovieData>.Instance.MSubCategory != null) {
				if (SingletonForInstance<MovieData>.Instance.MSubCategory.SubCid == "-1") {
					ShowLoading();
					SingletonForInstance<MovieData>.Instance.Cid = SingletonForInstance<MovieData>.Instance.Mcategory.Cid;
					SingleTon<VideoRequestManager>.Instance.GetNetVideoList(SingletonForInstance<MovieData>.Instance.Mcategory.Cid, SingletonForInstance<MovieData>.Instance.MCurrentPage, SingletonForInstance<MovieData>.Instance.MPageCount);
				} else {
					ShowLoading();
					if (SingletonForInstance<MovieData>.Instance.VideoType == "Theme") {
						SingleTon<VideoRequestManager>.Instance.GetThemeVideoList(SingletonForInstance<MovieData>.Instance.MSubCategory.SubCid, SingletonForInstance<MovieData>.Instance.MCurrentPage, SingletonForInstance<MovieData>.Instance.MPageCount);
					} else {
						SingletonForInstance<MovieData>.Instance.Cid = SingletonForInstance<MovieData>.Instance.MSubCategory.SubCid;
						SingleTon<VideoRequestManager>.Instance.GetNetVideoList(SingletonForInstance<MovieData>.Instance.MSubCategory.SubCid, SingletonForInstance<MovieData>.Instance.MCurrentPage, SingletonForInstance<MovieData>.Instance.MPageCount);
					}
				}
			}
			break;
		}
		return ret;
	}

	/// <summary>
	/// Error handler for requests. Errors from the home-page request also turn off both paging
	/// buttons. Code -102 shows its own toast and hides loading, codes -118 and -119 go through
	/// LoadingTimeOut, and any other code shows the toast key "ErrorCode" plus the number; for
	/// example, -5 gives "ErrorCode-5".
	/// </summary>
	void OnMsgError(string key, int msg) {
		if (key == "GetHomePage") {
			if (msg == -102) {
				SingleTon<WingToastManager>.Instance.Show(-102);
				HiddenLoading();
				mUpBtn.isEnabled = mDownBtn.isEnabled = false;
			} else if (msg == -118 || msg == -119) {
				LoadingTimeOut();
				mUpBtn.isEnabled = mDownBtn.isEnabled = false;
			} else {
				SingleTon<WingToastManager>.Instance.Show("ErrorCode" + msg);
			}
		} else if (msg == -102) {
			SingleTon<WingToastManager>.Instance.Show(-102);
			HiddenLoading();
		} else if (msg == -118 || msg == -119) {
			LoadingTimeOut();
		} else {
			SingleTon<WingToastManager>.Instance.Show("ErrorCode" + msg);
		}
	}
	/// <summary>
	/// Caches the home page, its theme list and its category data in MovieData; a null page is
	/// ignored.
	/// </summary>
	void OnGetHomePage(string key, HomePage page) {
		if (page != null) {
			SingletonForInstance<MovieData>.Instance.Page = page;
			SingletonForInstance<MovieData>.Instance.Theme = page.ThemeList;
			if (SingletonForInstance<MovieData>.Instance.VideoType == "Recommand") {
				SingletonForInstance<MovieData>.Instance.Mediums = page._Category.MediaList;
				// For Recommand the whole list comes with the home page, so MaxPage is derived
				// from its size. For example, 30 items at MPageCount 12 gives CeilToInt(2.5) = 3.
				SingletonForInstance<MovieData>.Instance.MaxPage = Mathf.CeilToInt(SingletonForInstance<MovieData>.Instance.Mediums.Count * 1.0f / SingletonForInstance<MovieData>.Instance.MPageCount);
				onInitMediums();
				onMenuShowOrClose(false);
			}
			SingletonForInstance<MovieData>.Instance.CategoryData = page.Categories;
		}
	}
	/// <summary>
	/// The network toast appears only if loading was still showing, so a timeout that comes after
	/// loading has ended stays silent; the indicator is hidden in both cases.
	/// </summary>
	void LoadingTimeOut() {
		if (mLoading.activeSelf) {
			SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_NetDialog_Text"));
		}
		mLoading.SetActive(false);
	}

	/// <summary>
	/// Puts MovieData.Mediums into the main scroll. isBack reuses the kept ScrollVideoList as it
	/// is. Pages 0 and 1 rebuild the list from scratch, and later pages append to it. The paging
	/// buttons are set from MCurrentPage and MaxPage before the list is built.
	/// </summary>
	void onInitMediums(bool isBack = false) {
		mUpBtn.isEnabled = SingletonForInstance<MovieData>.Instance.MCurrentPage == 1 ? false : true;
		mDownBtn.isEnabled = SingletonForInstance<MovieData>.Instance.MCurrentPage < SingletonForInstance<MovieData>.Instance.MaxPage ? true : false;
		// When Mediums is null the list is left alone, but loading is still hidden and unused
		// assets are still unloaded below.
		if (SingletonForInstance<MovieData>.Instance.Mediums != null) {
			if (isBack) {
				mainScroll.gameObject.SetActive(true);
				downLoadScroll.gameObject.SetActive(false);
				mainScroll.InitDataList(SingletonForInstance<MovieData>.Instance.ScrollVideoList, false);
			} else {
				if (SingletonForInstance<MovieData>.Instance.ScrollVideoList == null) {
					SingletonForInstance<MovieData>.Instance.ScrollVideoList = new List<BaseModel>();
				}
				mainScroll.gameObject.SetActive(true);
				if (SingletonForInstance<MovieData>.Instance.MCurrentPage <= 1) {

					SingletonForInstance<MovieData>.Instance.ScrollVideoList.Clear();
					for (int i = 0; i < SingletonForInstance<MovieData>.Instance.Mediums.Count; i++) {
						SingletonForInstance<MovieData>.Instance.ScrollVideoList.Add(SingletonForInstance<MovieData>.Instance.Mediums[i]);
					}
					// Page 1 is a normal first page, while page 0 (set by BackToLast) means the
					// whole list arrived at once.
					if (SingletonForInstance<MovieData>.Instance.MCurrentPage == 1) {
						mainScroll.InitDataList(SingletonForInstance<MovieData>.Instance.ScrollVideoList);
					} else if (SingletonForInstance<MovieData>.Instance.MCurrentPage == 0) {
						// MaxPage is derived from the size of the full list. For example, 25 items
						// at MPageCount 10 gives CeilToInt(2.5) = 3, so MCurrentPage jumps to 3.
						// An empty list would give 0, so MaxPage is kept at least 1.
						SingletonForInstance<MovieData>.Instance.MaxPage = Mathf.CeilToInt(SingletonForInstance<MovieData>.Instance.Mediums.Count * 1.0f / SingletonForInstance<MovieData>.Instance.MPageCount);
						if (SingletonForInstance<MovieData>.Instance.MaxPage == 0) {
							SingletonForInstance<MovieData>.Instance.MaxPage = 1;
						}
						SingletonForInstance<MovieData>.Instance.MCurrentPage = SingletonForInstance<MovieData>.Instance.MaxPage;
						mainScroll.InitDataList(SingletonForInstance<MovieData>.Instance.ScrollVideoList, false);
					}
				} else {
					// The reply is appended only when the list holds no more than the earlier
					// pages. For example, with MPageCount 10 on page 3 the limit is 20: a list of
					// 20 gets the reply appended, while a list of 25 instead loses the entry whose
					// Mid is currDeleteMid.
					if (SingletonForInstance<MovieData>.Instance.ScrollVideoList.Count > (SingletonForInstance<MovieData>.Instance.MCurrentPage - 1) * SingletonForInstance<MovieData>.Instance.MPageCount) {
						StartCoroutine(DeleteFavoriteVideo(currDeleteMid));
					} else {
						for (int i = 0; i < SingletonForInstance<MovieData>.Instance.Mediums.Count; i++) {
							SingletonForInstance<MovieData>.Instance.ScrollVideoList.Add(SingletonForInstance<MovieData>.Instance.Mediums[i]);
						}
						// The scroll is told that the requested page arrived, so it can extend its
						// content.
						mainScroll.SCOnGetMoreDatasSuccess();
					}
				}
			}
		}
		Resources.UnloadUnusedAssets();
		HiddenLoading();
	}

	/// <summary>
	/// Same page-0, page-1 and append rules as onInitMediums, applied to mHistoryModels. An empty
	/// or null history shows the empty toast and resets paging to 1 of 1.
	/// </summary>
	void onInitHistoryModels() {
		if (SingletonForInstance<MovieData>.Instance.mHistoryModels == null || SingletonForInstance<MovieData>.Instance.mHistoryModels.Count == 0) {
			ResetPosterItems();
			mainScroll.gameObject.SetActive(false);
			SingletonForInstance<MovieData>.Instance.MCurrentPage = SingletonForInstance<MovieData>.Instance.MaxPage = 1;
			SingleTon<WingToastManager>.Instance.Show("Movie_Toast_No_HistoryVideo");
			if (SingletonForInstance<MovieData>.Instance.EditStatus) {
				SingletonForInstance<MovieData>.Instance.EditStatus = false;
			}
		}
		else {
			if (SingletonForInstance<MovieData>.Instance.ScrollVideoList == null) {
				SingletonForInstance<MovieData>.Instance.ScrollVideoList = new List<BaseModel>();
			}
			mainScroll.gameObject.SetActive(true);
			if (SingletonForInstance<MovieData>.Instance.MCurrentPage <= 1) {
				SingletonForInstance<MovieData>.Instance.ScrollVideoList.Clear();
				for (int i = 0; i < SingletonForInstance<MovieData>.Instance.mHistoryModels.Count; i++) {
					SingletonForInstance<MovieData>.Instance.ScrollVideoList.Add(SingletonForInstance<MovieData>.Instance.mHistoryModels[i]);
				}
				if (SingletonForInstance<MovieData>.Instance.MCurrentPage == 1) {
					mainScroll.InitDataList(SingletonForInstance<MovieData>.Instance.ScrollVideoList);
				} else if (SingletonForInstance<MovieData>.Instance.MCurrentPage == 0) {
					SingletonForInstance<MovieData>.Instance.MaxPage = Mathf.CeilToInt(SingletonForInstance<MovieData>.Instance.mHistoryModels.Count * 1.0f / SingletonForInstance<MovieData>.Instance.MPageCount);
					if (SingletonForInstance<MovieData>.Instance.MaxPage == 0) {
						SingletonForInstance<MovieData>.Instance.MaxPage = 1;
					}
					SingletonForInstance<MovieData>.Instance.MCurrentPage = SingletonForInstance<MovieData>.Instance.MaxPage;
					mainScroll.InitDataList(SingletonForInstance<MovieData>.Instance.ScrollVideoList, false);
				}
			}
			else {
				if (SingletonForInstance<MovieData>.Instance.ScrollVideoList.Count > (SingletonForInstance<MovieData>.Instance.MCurrentPage - 1) * SingletonForInstance<MovieData>.Instance.MPageCount) {
					// Passes true so that only the scroll entry is removed; the device's local
					// history is not touched here.
					StartCoroutine(DeleteLocalHistoryVideo(currDeleteMid, true));
				} else {
					for (int i = 0; i < SingletonForInstance<MovieData>.Instance.mHistoryModels.Count; i++) {
						SingletonForInstance<MovieData>.Instance.ScrollVideoList.Add(SingletonForInstance<MovieData>.Instance.mHistoryModels[i]);
					}
					mainScroll.SCOnGetMoreDatasSuccess();
				}
			}
		}
		Resources.UnloadUnusedAssets();
		HiddenLoading();
	}
	/// <summary>
	/// Puts every scanned phone video into the main scroll at once. isReset_local is handed to
	/// InitDataList and then set to false, so only the first list after a reset or rescan passes
	/// true. Edit buttons are switched on even when the list is empty.
	/// </summary>
	void onInitLocalVideoModels(bool isBack = false) {
		if (SingletonForInstance<MovieData>.Instance.LocalVideoModels == null || SingletonForInstance<MovieData>.Instance.LocalVideoModels.Count == 0) {
			ResetPosterItems();
			downLoadScroll.gameObject.SetActive(false);
			mainScroll.gameObject.SetActive(false);
			SingletonForInstance<MovieData>.Instance.MaxPage = SingletonForInstance<MovieData>.Instance.MCurrentPage = 1;
			mUpBtn.isEnabled = mDownBtn.isEnabled = false;
			SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_LocalVideo"));
			if (SingletonForInstance<MovieData>.Instance.EditStatus) {
				SingletonForInstance<MovieData>.Instance.EditStatus = false;
			}
		} else {
			if (isBack) {
				mainScroll.gameObject.SetActive(true);
				downLoadScroll.gameObject.SetActive(false);
				mainScroll.InitDataList(SingletonForInstance<MovieData>.Instance.ScrollVideoList, false);
			} else {
				if (SingletonForInstance<MovieData>.Instance.ScrollVideoList == null) {
					SingletonForInstance<MovieData>.Instance.ScrollVideoList = new List<BaseModel>();
				}
				SingletonForInstance<MovieData>.Instance.ScrollVideoList.Clear();
				for (int i = 0; i < SingletonForInstance<MovieData>.Instance.LocalVideoModels.Count; i++) {
					SingletonForInstance<MovieData>.Instance.ScrollVideoList.Add(SingletonForInstance<MovieData>.Instance.LocalVideoModels[i]);
				}
				mainScroll.gameObject.SetActive(true);
				mainScroll.InitDataList(SingletonForInstance<MovieData>.Instance.ScrollVideoList, SingletonForInstance<MovieData>.Instance.isReset_local);
			}
			SingletonForInstance<MovieData>.Instance.isReset_local = false;
		}
		editButtons.SetActive(true);
		Resources.UnloadUnusedAssets();
		HiddenLoading();
	}

	/// <summary>
	/// Fly-screen counterpart of onInitLocalVideoModels. It has no back-navigation path and leaves
	/// the edit buttons as they are.
	/// </summary>
	void onInitFlyScreenVideoModels() {
		if (SingletonForInstance<MovieData>.Instance.FlyscreenVideoModels == null || SingletonForInstance<MovieData>.Instance.FlyscreenVideoModels.Count == 0) {
			ResetPosterItems();
			downLoadScroll.gameObject.SetActive(false);
			mainScroll.gameObject.SetActive(false);
			SingletonForInstance<MovieData>.Instance.MaxPage = SingletonForInstance<MovieData>.Instance.MCurrentPage = 1;
			mUpBtn.isEnabled = mDownBtn.isEnabled = false;
			SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_FlyscreenVideo"));
			if (SingletonForInstance<MovieData>.Instance.EditStatus) {
				SingletonForInstance<MovieData>.Instance.EditStatus = false;
			}
		} else {
			if (SingletonForInstance<MovieData>.Instance.ScrollVideoList == null) {
				SingletonForInstance<MovieData>.Instance.ScrollVideoList = new List<BaseModel>();
			}
			SingletonForInstance<MovieData>.Instance.ScrollVideoList.Clear();
			for (int i = 0; i < SingletonForInstance<MovieData>.Instance.FlyscreenVideoModels.Count; i++) {
				SingletonForInstance<MovieData>.Instance.ScrollVideoList.Add(SingletonForInstance<MovieData>.Instance.FlyscreenVideoModels[i]);
			}
			mainScroll.gameObject.SetActive(true);
			mainScroll.InitDataList(SingletonForInstance<MovieData>.Instance.ScrollVideoList, SingletonForInstance<MovieData>.Instance.isReset_local);
			SingletonForInstance<MovieData>.Instance.isReset_local = false;
		}
		Resources.UnloadUnusedAssets();
		HiddenLoading();
	}

	/// <summary>
	/// Shows downloads in downLoadScroll and hides mainScroll. A fresh build always passes true to
	/// InitDataList, while a back navigation reuses the kept list with false.
	/// </summary>
	void onInitDownloadVideoModels(bool isBack = false) {
		if (SingletonForInstance<MovieData>.Instance.MDownloadVideoModels == null || SingletonForInstance<MovieData>.Instance.MDownloadVideoModels.Count == 0) {
			downLoadScroll.gameObject.SetActive(false);
			mainScroll.gameObject.SetActive(false);
			mUpBtn.isEnabled = mDownBtn.isEnabled = false;
			SingletonForInstance<MovieData>.Instance.MCurrentPage = SingletonForInstance<MovieData>.Instance.MaxPage = 1;
			SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_CacheVideo"));
			if (SingletonForInstance<MovieData>.Instance.EditStatus) {
				SingletonForInstance<MovieData>.Instance.EditStatus = false;
			}
		} else {
			if (isBack) {
				mainScroll.gameObject.SetActive(false);
				downLoadScroll.gameObject.SetActive(true);
				downLoadScroll.InitDataList(SingletonForInstance<MovieData>.Instance.ScrollVideoList, false);
			} else {
				if (SingletonForInstance<MovieData>.Instance.ScrollVideoList == null) {
					SingletonForInstance<MovieData>.Instance.ScrollVideoList = new List<BaseModel>();
				}
				SingletonForInstance<MovieData>.Instance.ScrollVideoList.Clear();
				for (int i = 0; i < SingletonForInstance<MovieData>.Instance.MDownloadVideoModels.Count; i++) {
					SingletonForInstance<MovieData>.Instance.ScrollVideoList.Add(SingletonForInstance<MovieData>.Instance.MDownloadVideoModels[i]);
				}
				mainScroll.gameObject.SetActive(false);
				downLoadScroll.gameObject.SetActive(true);
				downLoadScroll.InitDataList(SingletonForInstance<MovieData>.Instance.ScrollVideoList, true);
			}
		}
		Resources.UnloadUnusedAssets();
		HiddenLoading();
	}

	/// <summary>
	/// Runs after the edit buttons clear a whole list. It empties the model list and scroll list of
	/// the current view, resets paging to 1 of 1, shows the empty toast, and always ends edit mode.
	/// </summary>
	void ClearCallBack() {
		if (SingletonForInstance<MovieData>.Instance.VideoType == "localVideo") {
			if (SingletonForInstance<MovieData>.Instance.SubVideoType == "phone") {
				ResetPosterItems();
				mainScroll.gameObject.SetActive(false);
				if (SingletonForInstance<MovieData>.Instance.LocalVideoModels != null) {
					SingletonForInstance<MovieData>.Instance.LocalVideoModels.Clear();
				}
				if (SingletonForInstance<MovieData>.Instance.ScrollVideoList != null) {
					SingletonForInstance<MovieData>.Instance.ScrollVideoList.Clear();
				}
				SingletonForInstance<MovieData>.Instance.MCurrentPage = SingletonForInstance<MovieData>.Instance.MaxPage = 1;
				SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_LocalVideo"));
				HiddenLoading();
			}
			else if (SingletonForInstance<MovieData>.Instance.SubVideoType == "downloadedMovies") {
				downLoadScroll.gameObject.SetActive(false);
				if (SingletonForInstance<MovieData>.Instance.MDownloadVideoModels != null) {
					SingletonForInstance<MovieData>.Instance.MDownloadVideoModels.Clear();
				}
				if (SingletonForInstance<MovieData>.Instance.ScrollVideoList != null) {
					SingletonForInstance<MovieData>.Instance.ScrollVideoList.Clear();
				}
				SingletonForInstance<MovieData>.Instance.MCurrentPage = SingletonForInstance<MovieData>.Instance.MaxPage = 1;
				mUpBtn.isEnabled = mDownBtn.isEnabled = false;
				SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_CacheVideo"));
				HiddenLoading();
			}
		}
		else if (SingletonForInstance<MovieData>.Instance.VideoType == "My") {
			if (SingletonForInstance<MovieData>.Instance.SubVideoType == "History") {
				ResetPosterItems();
				mainScroll.gameObject.SetActive(false);
				// mHistoryModels is cleared without a null check, so it must be set whenever the
				// History view can be cleared; the favourites branch below likewise needs Mediums
				// set.
				SingletonForInstance<MovieData>.Instance.mHistoryModels.Clear();
				SingletonForInstance<MovieData>.Instance.MCurrentPage = SingletonForInstance<MovieData>.Instance.MaxPage = 1;
				SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_HistoryVideo"));
				HiddenLoading();
			}
			else if (SingletonForInstance<MovieData>.Instance.SubVideoType == "Favourite") {
				ResetPosterItems();
				mainScroll.gameObject.SetActive(false);
				SingletonForInstance<MovieData>.Instance.Mediums.Clear();
				SingletonForInstance<MovieData>.Instance.MCurrentPage = SingletonForInstance<MovieData>.Instance.MaxPage = 1;
				SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_CollectVideo"));
				HiddenLoading();
			}
		}
		SingletonForInstance<MovieData>.Instance.EditStatus = false;
	}
	/// <summary>
	/// Turns off both paging buttons and empties MovieData's MediumThumnail cache. The scroll list
	/// and the model lists are not changed here.
	/// </summary>
	public void ResetPosterItems() {
		mUpBtn.isEnabled = mDownBtn.isEnabled = false;
		if (SingletonForInstance<MovieData>.Instance.MediumThumnail != null) {
			SingletonForInstance<MovieData>.Instance.MediumThumnail.Clear();
		}
	}

	/// <summary>
	/// Handles device and download messages. Each scan result is applied only when the current view
	/// still matches it, so a scan that finishes after the user has moved on changes nothing.
	/// </summary>
	public void HandleMessage(MsgID id, Bundle bundle) {
		switch (id) {
		case MsgID.ThumbNail:
			if (SingletonForInstance<MovieData>.Instance.VideoType == "localVideo") {
				string s = bundle.GetValue<string>("json");
				// The parsed pair holds the video's PlayURL at index 0 and its thumbnail path at
				// index 1. Only the first poster among the visible range whose URL matches gets
				// the new thumbnail.
				string[] sa = JsonDataUtil.parseThumbNail(s);
				VelbebexDebug.Log("[thumbnail]" + sa[0] + "||||" + sa[1]);
				// The loop is bounded by both the model count and the poster count, so it never
				// reads past either list.
				for (int i = 0; i < SingletonForInstance<MovieData>.Instance.LocalVideoModels.Count && i < mPosterItems.Count; i++) {
					PosterItem item = mPosterItems[i].GetComponent<PosterItem>();
					if (item.LocalVideoModel.PlayURL == sa[0]) {
						item.LocalVideoModel.ThumbNail = sa[1];
						StartCoroutine(LoadLocalThumbNail(item));
						break;
					}
				}
			}
			break;
		case MsgID.LocalScanFinish:
			// Phone and iTunes scans both feed the same local-video handler. A scan for another
			// sub-type is only logged.
			if (SingletonForInstance<MovieData>.Instance.VideoType == "localVideo" && SingletonForInstance<MovieData>.Instance.SubVideoType == "phone") {
				string s = bundle.GetValue<string>("json");
				List<LocalVideoModel> models = JsonDataUtil.ParseLocalVideoData(s);
				WingVideoDataManager.OnGetLocalVideoData(models);
				VelbebexDebug.Log("LocalScanFinish~~~~~~~~~~" );
			} else {
                VelbebexDebug.Log("LocalScanFinish~~~~~~~~~~" + SingletonForInstance<MovieData>.Instance.SubVideoType);
            }
			break;
		case MsgID.AlbumScanFinish:
			// Album results are used only while SubVideoType is "album".
			if (SingletonForInstance<MovieData>.Instance.VideoType == "localVideo" && SingletonForInstance<MovieData>.Instance.SubVideoType == "album") {
				string s = bundle.GetValue<string>("json");
				List<LocalVideoModel> models = JsonDataUtil.ParseLocalVideoData(s);
				WingVideoDataManager.OnGetLocalVideoData(models);
				VelbebexDebug.Log("AlbumScanFinish~~~~~~~~~~" );
			}
			break;
		case MsgID.ITunesScanFinish:
			if (SingletonForInstance<MovieData>.Instance.VideoType == "localVideo" && SingletonForInstance<MovieData>.Instance.SubVideoType == "phone") {
				string s = bundle.GetValue<string>("json");
				List<LocalVideoModel> models = JsonDataUtil.ParseLocalVideoData(s);
				WingVideoDataManager.OnGetLocalVideoData(models);
				VelbebexDebug.Log("ITunesScanFinish~~~~~~~~~~" );
			}
			break;
		case MsgID.FlyscreenScanFail:
			// A failed fly-screen scan empties that view and sets isReset_local again, so the next
			// successful scan resets the scroll.
			if (SingletonForInstance<MovieData>.Instance.VideoType == "localVideo" && SingletonForInstance<MovieData>.Instance.SubVideoType == "fly") {
				ResetPosterItems();
				mainScroll.gameObject.SetActive(false);
				if (SingletonForInstance<MovieData>.Instance.FlyscreenVideoModels != null) {
					SingletonForInstance<MovieData>.Instance.FlyscreenVideoModels.Clear();
				}

				SingletonForInstance<MovieData>.Instance.MaxPage = SingletonForInstance<MovieData>.Instance.MCurrentPage = 1;
				IOSAPI.FlyScreenMark = 0;
				HiddenLoading();
				SingletonForInstance<MovieData>.Instance.isReset_local = true;
				VelbebexDebug.Log("FlyscreenScanFail~~~~~~~~~~");
			}
			break;
		case MsgID.UpdateDownloadMsg:
			
			// Progress messages carry JSON with mid, itemId, state, current, total and speed. The
			// model is found by both mid and itemId together.
			string info = bundle.GetValue<string>("msg");
			LitJson.JsonData data = LitJson.JsonMapper.ToObject(info);
			string mid = JsonDataUtil.GetString(data,"mid");
			string itemId = JsonDataUtil.GetString (data,"itemId");

			DownloadModel model = null;
			foreach (DownloadModel temp in SingletonForInstance<MovieData>.Instance.MDownloadVideoModels) {
				if (temp.Mid == mid && temp.Itemid == itemId) {
					model = temp;
					temp.State = (DownloadStatus)JsonDataUtil.GetInt(data, "state");
					temp.CurrentSize = JsonDataUtil.GetLong(data, "current");
					temp.TotalSize = JsonDataUtil.GetLong(data, "total");
					temp.Speed = JsonDataUtil.GetLong(data, "speed");
					break;
				}
			}
			// Posters are matched to the updated model by reference, and only active ones are
			// redrawn, so hidden cells keep their old state until they are shown again.
			for (int i = 0; i < mDownloadPosterItems.Count; i++) {
				DownloadPoster downloadPoster = mDownloadPosterItems [i];
				if (downloadPoster.gameObject.activeSelf && downloadPoster.VideoModel == model) {
					downloadPoster.SetDownloadStatus ();
					break;
				}
			}

			break;
		case MsgID.WifiChangeMobileNetwork:
			// At most one toast is shown: the loop stops at the first poster paused for network
			// reasons, whether or not a toast was shown.
			for (int i = 0; i < mDownloadPosterItems.Count; i++) {
				DownloadPoster downloadPoster = mDownloadPosterItems [i];
				if (downloadPoster.status == DownloadStatus.PVR_DOWNLOAD_NETWORK_PAUSE) {
					if(!VelbebexData.isWLANAllow){
						SingleTon<WingToastManager>.Instance.Show(Localization.Get("Toast_Open_Mobile_Network"));
					}
					break;
				}
			}
			break;
		}
	}

	IEnumerator LoadLocalThumbNail(PosterItem item) {
		LocalVideoModel model = item.LocalVideoModel;
		string url = model.ThumbNail;
		string path = string.Empty;
		if (model.flyScreenFlag) {
			path = url;
		} else {
			path = "file://" + url;
		}
		WWW www = new WWW(path);
		yield return www;
		if (www.error == null) {
			// LoadImage replaces the size given here with the image's own size; the texture is
			// then set to clamp, bilinear filtering and anisotropic level 9, and compressed before
			// it is shown.
			Texture2D texture0 = new Texture2D(512, 256, TextureFormat.ETC_RGB4, true);
			texture0.LoadImage(www.bytes);
			texture0.wrapMode = TextureWrapMode.Clamp;
			texture0.filterMode = FilterMode.Bilinear;
			texture0.anisoLevel = 9;
			texture0.Compress(true);
			item.mIconFrame.mainTexture = texture0;
		}
	}
}
