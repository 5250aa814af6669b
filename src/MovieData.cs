/*
 * Holds the shared state of the movie browser. It tracks the selected category and sub-category,
 * the VideoType and SubVideoType strings that pick the active view, a cache of fetched pages, and
 * the media lists on show. Awake subscribes to category-change events and to
 * WingVideoDataManager's static result delegates. Each handler filters a result by the active view
 * or by Cid, stores it, and raises OnGetDataInfo so the screen can redraw. A category or
 * sub-category change clears the page cache, so pages fetched for the old selection are not
 * reused.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class MovieData : SingletonForInstance<MovieData>
{
	public const int defaultPage = 1;

	#region Event
	/// <summary>
	/// Raised after a result handler stores data for the active view. OnBackGetDataInfo is raised
	/// only through CallBackPosterData.
	/// </summary>
	public System.Action OnGetDataInfo;
	public System.Action OnBackGetDataInfo;
	#endregion
	public List<Category> CategoryData;
	/// <summary>
	/// The poster picture and its highlight label that the launcher's movie chooser (Poster) shows.
	/// </summary>
	public Texture posterTexture;
	public Texture highlightTexture;

	private MovieCategory mCategory;
	private string mVideoType;
	private MovieSubCategory mSubCategory;

	List<BaseModel> scrollVideoList = null;
	List<LocalVideoModel> localVideoModels = null;
	List<LocalVideoModel> flyscreenVideoVideoModels = null;

	List<GameObject> mPosterItems;
	int maxPage;
	private int currentIndexCur = 0;//上级目錄中光標的位置
	[HideInInspector]
	public CatorygData _CatorygData = new CatorygData();

	/// <summary>
	/// Fetched pages keyed by page number. A page that arrives again replaces its entry, and both
	/// category-change handlers clear the whole cache.
	/// </summary>
	private Dictionary<int, PageModel> mPageModels = new Dictionary<int, PageModel>();

	//每页数量
	private int mPageCount = 24;
	private int currentPage = defaultPage;
	#region Property
	public JsonData McategoryData {
		get;
		set;
	}

	public int MCurrentPage {
		get { return currentPage; }
		set { currentPage = value; }
	}

	public int MCurrentIndexCur 
	{
		get{ return currentIndexCur; }
		set{ currentIndexCur = value;}
	}

	private bool pageRequest = false;
	public bool MPageRequest 
	{
		get{ return pageRequest; }
		set{ pageRequest = value;}
	}

	public int MPageCount {
		get { return mPageCount; }
		set { mPageCount = value; }
	}

	/// <summary>
	/// Assigning a category also overwrites VideoType with the category's own VideoType, discarding
	/// any value set through the VideoType property.
	/// </summary>
	public MovieCategory Mcategory 
	{
		get { return mCategory; }
		set { mCategory = value;

			mVideoType = value.VideoType;
		}
	}

	public string VideoType {
		get {
			return mVideoType; 
		}

		set {
			mVideoType = value;
		}
	}

	public string SubVideoType {
		get;
		set;
	}

	/// <summary>
	/// The setter caches the sub-category's SubCid and label text before storing it, so
	/// SubCategoryCid and SubCategoryName stay in step with it. Null clears both.
	/// </summary>
	public MovieSubCategory MSubCategory 
	{
		get { return mSubCategory; }
		set { 
			if (value != null) {
				SubCategoryCid = value.SubCid;
				SubCategoryName = value.mName.text;
			} else {
				SubCategoryCid = null;
				SubCategoryName = null;
			}
			mSubCategory = value;
		}
	}

    public bool isReset_local
    { get; set; }

    public List<BaseModel> ScrollVideoList 
	{
		get{ return scrollVideoList;}
		set{ scrollVideoList = value;}
	}
	public List<LocalVideoModel> LocalVideoModels 
	{
		get{ return localVideoModels; }
		set{ localVideoModels = value; }
	}
	public List<LocalVideoModel> FlyscreenVideoModels
	{
		get{ return flyscreenVideoVideoModels; }
		set{ flyscreenVideoVideoModels = value; }
	}
	public List<LocalVideoModel> PlayerLocalVideoModels {
		get;set;
	}

	public List<DownloadModel> MDownloadVideoModels {
		get;
		set;
	}

	public List<GameObject> _MPosterItems 
	{
		get{ return mPosterItems;}
		set{ mPosterItems = value;}
	}

	public List<DownloadPoster> MDownloadPosterItems {
		get;
		set;
	}

	public List<Medium> Mediums {
		get;
		set;
	}

	public List<Theme> Theme {
		get;
		set;
	}

	public HomePage Page {
		get;
		set;
	}

	public Medium _Medium {
		get;
		set;
	}

	public List<Episode> Episodes {
		get;
		set;
	}

	public int MaxPage {
		get { return maxPage; }
		set { maxPage = value; }
	}

	private int _msg;
	public int MSG {
		get { return _msg; }
		set { _msg = value; }
	}

	public Dictionary<int, PageModel> MpageModel {
		get { return mPageModels; }
		set { mPageModels = value; }
	}

	/// <summary>
	/// Set to 0 when the last change came from a category and 1 when it came from a sub-category;
	/// it is read only through MCateChange.
	/// </summary>
	private int categoryChange;
	public int MCateChange {
		get { return categoryChange; }
	}

	public int Item_Count {
		get;
		set;
	}

	/// <summary>
	/// These are static delegates, so OnDestroy removes each subscription again; otherwise they
	/// would keep calling into a destroyed instance.
	/// </summary>
	void Awake()
	{
		MovieCategory.onMovieCategoryChange += onMovieCategoryChange;
		MovieSubCategory.onMovieSubCategoryChange += onMovieSubCategoryChange;

		WingVideoDataManager.OnGetVideos += OnGetVideos;
		WingVideoDataManager.OnGetFavouriteVideos += OnGetFavouriteVideos;
		WingVideoDataManager.OnGetThemeVideos += OnGetThemeVideos;

		WingVideoDataManager.OnGetLocalVideoData += onGetLocalVideoData;
		WingVideoDataManager.onGetFlyscreenVideoData += onGetFlyscreenVideoData;
		WingVideoDataManager.onGetHistoryData += onGetHistoryData;
	}

	void OnDestroy()
	{
		MovieCategory.onMovieCategoryChange -= onMovieCategoryChange;
		MovieSubCategory.onMovieSubCategoryChange -= onMovieSubCategoryChange;

		WingVideoDataManager.OnGetLocalVideoData -= onGetLocalVideoData;
		WingVideoDataManager.onGetFlyscreenVideoData -= onGetFlyscreenVideoData;

		WingVideoDataManager.OnGetVideos -= OnGetVideos;
		WingVideoDataManager.OnGetFavouriteVideos -= OnGetFavouriteVideos;
		WingVideoDataManager.OnGetThemeVideos -= OnGetThemeVideos;

		WingVideoDataManager.onGetHistoryData -= onGetHistoryData;
	}
	/// <summary>
	/// Accepts history results only while the My/History view is active, and takes both the current
	/// page and the page count from the response.
	/// </summary>
	void onGetHistoryData (string key,List<HistoryModel> videolist, int currpage, int totalpage)
	{
		if (VideoType == "My" && SubVideoType == "History") {
			MCurrentPage = currpage;
			MaxPage = totalpage;
			mHistoryModels = videolist;
			if (OnGetDataInfo != null) {
				OnGetDataInfo ();
			}
		}
	}
	/// <summary>
	/// Caches every page it receives and updates Mediums and maxPage even for pages other than
	/// currentPage. It notifies only when the page is the current one and the second
	/// comma-separated part of key equals Cid; for example, key "x,12" with Cid "12" raises
	/// OnGetDataInfo. When a listener is attached, key must contain a comma, or types[1] throws.
	/// </summary>
	void OnGetVideos (string key, List<Medium> mediums, int currPage, int totalPage)
	{
		string[] types = key.Split (',');
		PageModel model = new PageModel ();
		model.Mediums = Mediums = mediums;
		model.PageIndex = currPage;
		// Dictionary.Add throws on an existing key, so an earlier copy of the same page is removed
		// first.
		if (mPageModels.ContainsKey (currPage)) {
			mPageModels.Remove (currPage);
		}
		mPageModels.Add (currPage, model);
		maxPage = totalPage;
		if (currPage != currentPage) {
			return;
		}

		if (OnGetDataInfo != null && types [1] == Cid) {
			OnGetDataInfo ();		
		}
	}

	/// <summary>
	/// Runs only in the My/Favourite view. Mediums and maxPage are replaced before the page check,
	/// so a result for another page still replaces Mediums but raises no notification.
	/// </summary>
	void OnGetFavouriteVideos (string key, List<Medium> mediums, int currPage, int totalPage)
	{
		
		if (VideoType == "My" && SubVideoType == "Favourite") {
			MCurrentPage = currentPage;
			maxPage = totalPage; 
			Mediums = mediums;
			if (currPage != currentPage) {
				return;
			}
			if (OnGetDataInfo != null) {
				OnGetDataInfo ();		
			}
		}
	}

	/// <summary>
	/// Caches pages the same way as OnGetVideos, but it is gated on the Theme view instead of on
	/// Cid, so any theme result is accepted whatever its key.
	/// </summary>
	void OnGetThemeVideos (string key, List<Medium> mediums, int currPage, int totalPage)
	{
		if (VideoType == "Theme") {
			PageModel model = new PageModel ();
			model.Mediums = Mediums = mediums;
			model.PageIndex = currPage;
			if (mPageModels.ContainsKey (currPage)) {
				mPageModels.Remove (currPage);
			}
			mPageModels.Add (currPage, model);
			maxPage = totalPage;
			if (currPage != currentPage) {
				return;
			}
			if (OnGetDataInfo != null) {
				OnGetDataInfo ();
			}
		}
	}

	/// <summary>
	/// Phone and fly results arrive through separate delegates and are kept in separate lists. Each
	/// list is stored only while its own localVideo sub-view is active.
	/// </summary>
	void onGetLocalVideoData(List<LocalVideoModel> videoList)
	{
		if(VideoType=="localVideo" && SubVideoType=="phone")
		{
			LocalVideoModels = videoList;
			if (OnGetDataInfo != null) {
				OnGetDataInfo ();
			}
		}
	}

	void onGetFlyscreenVideoData(List<LocalVideoModel> videoList)
	{
		if(VideoType=="localVideo" && SubVideoType=="fly")
		{
			FlyscreenVideoModels = videoList;
			if (OnGetDataInfo != null) {
				OnGetDataInfo ();
			}
		}
	}

	/// <summary>
	/// Lets other code ask OnBackGetDataInfo listeners to refresh; it does nothing when no listener
	/// is attached.
	/// </summary>
	public void CallBackPosterData()
	{
		if (OnBackGetDataInfo != null) {
			OnBackGetDataInfo ();
		}
	}

	public float ScrollValue {
		get;
		set;
	}

	/// <summary>
	/// Goes through the MSubCategory setter, so SubCategoryCid and SubCategoryName are refreshed
	/// along with the cache reset.
	/// </summary>
	void onMovieSubCategoryChange (MovieSubCategory subcategory)
	{
		categoryChange = 1;
		mPageModels.Clear ();
		MSubCategory = subcategory;
	}

	/// <summary>
	/// Assigns the backing field directly, so unlike the Mcategory setter it leaves VideoType
	/// unchanged.
	/// </summary>
	void onMovieCategoryChange (MovieCategory category)
	{
		categoryChange = 0;
		mPageModels.Clear ();
		mCategory = category;
	}

	public List<HistoryModel> mHistoryModels {
		get;
		set;
	}

	public string Cid {
		get;
		set;
	}

	public string SubCategoryCid {
		get;
		set;
	}

	public string SubCategoryName {
		get;
		set;
	}

	public bool EditStatus {
		get {
			return editStatus;
		}

		// Each assignment looks up EditBtn by a fixed hierarchy path under UI Root, so
		// MovieScreen(Clone) and Home_Poster(Clone)/EditBtns must exist when it is set. True puts
		// the pressed sprite on both the UISprite and the UIButton's normal state; false sets both
		// to the sprite name "null".
		set {
			editStatus = value;
			GameObject ani = GameObject.Find ("UI Root/MovieScreen(Clone)/");
			GameObject editBtns = ani.transform.Find ("Home_Poster(Clone)/EditBtns").gameObject;

			if (editStatus) {
				editBtns.transform.FindChild ("EditBtn").gameObject.GetComponent<UISprite> ().spriteName = "editor_press";
				editBtns.transform.FindChild ("EditBtn").gameObject.GetComponent<UIButton> ().normalSprite = "editor_press";
			} else {
				editBtns.transform.FindChild ("EditBtn").gameObject.GetComponent<UISprite> ().spriteName = "null";
				editBtns.transform.FindChild ("EditBtn").gameObject.GetComponent<UIButton> ().normalSprite = "null";
			}
		}
	}
	#endregion

	#region SelfValue
	private bool editStatus = false;
	/// <summary>
	/// 是否是本地视频
	/// </summary>
	private bool isLocalVideo = false;
	public bool IsLocalVideo
	{
		get
		{
			return isLocalVideo;
		}

		set
		{
			isLocalVideo = value;
		}
	}
	public Dictionary<string,Texture> MediumThumnail;
	public HistoryModel PlayModel { get; set; }
	#endregion

	/// <summary>
	/// Fills the existing _CatorygData instance field by field instead of creating a new one.
	/// _index defaults to 0 when omitted.
	/// </summary>
	public void setCatorygData(string _key, string _content, int _message, int _index = 0)
	{
		_CatorygData.key = _key;
		_CatorygData.content = _content;
		_CatorygData.message = _message;
		_CatorygData.Left_index = _index;
	}
}
