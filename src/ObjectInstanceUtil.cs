/*
 * Acts as a scene-wide registry. Awake finds the list root objects and list controllers by
 * GameObject name, stores them in static fields, creates the VideoDataManager and cache
 * controller, and hides both list arrows. Start allocates 30 textures, hands their native IDs to
 * the Java side, and asks the data manager for the category tree. The reply arrives through the
 * static onGetCatorygID event, is parsed from JSON and is stored in Constant.parentTitleList and
 * Constant.childTitleDic. Because the fields are static, other scripts can use them only after
 * this Awake has run.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using LitJson;


public class ObjectInstanceUtil : MonoBehaviour
{

	private const string TAG = "ObjectInstanceUtil";
	
	public static Texture2D defaultTextureH;
	public static Texture2D defaultTextureV;
	public static bool LastIsVertical = true;
	public static bool CurIsVertical = true;
	
	public static MCacheController mCacheController;
	public static OnlineListShowCtl mOnlineListShowCtl;
	public static HomeListShowCtl mHomeListShowCtl;
	public static LocalListShowCtl mLocalListShowCtl;
	public static FavouriteListShowCtl mFavouriteListShowCtl;
	public static HistoryListShowCtl mHistoryListShowCtl;
	public static DownloadListShowCtl mDownloadListShowCtl;	
	public static OnlineListAdapter mOnlineListAdapter;
	
	public static HRootListManager mHRootListManager;
	public static VRootListManager mVRootListManager;
	
	public static GameObject hRootListObj;
	public static GameObject vRootListObj;
	public static GameObject mListLeftArrow;
	public static GameObject mListRightArrow;
	
	public static string curSelectMenuItemId;
	
	public static VideoDataManager mDataManager;
	
	/// <summary>
	/// Parallel arrays: videoTextureIdArray[i] holds the native texture ID of videoTextureArray[i];
	/// both are filled once in Start.
	/// </summary>
	public static Texture2D[] videoTextureArray;
	public static int[] videoTextureIdArray;
	
	void Awake () {
	
		defaultTextureH = Resources.Load("Common/VideoList/default_poster_H") as Texture2D;
		defaultTextureV = Resources.Load("Common/VideoList/default_poster_V") as Texture2D;

		mDataManager = new VideoDataManager ();
		// GameObject.Find matches active objects by name; the check below covers an object that
		// exists but lacks the component.
		hRootListObj = GameObject.Find("HorizonalList");
		mHRootListManager = hRootListObj.GetComponent<HRootListManager>();
		if(mHRootListManager == null) {
			Debug.LogError("ObjectInstanceUtil-> Find mHRootListManager failed");
		}
		
		vRootListObj = GameObject.Find("VerticalList");
		mVRootListManager = vRootListObj.GetComponent<VRootListManager>();
		if(mVRootListManager == null) {
			Debug.LogError("ObjectInstanceUtil-> Find mVRootListManager failed");
		}
		
		GameObject onlineListShowObj = GameObject.Find("List");
		mOnlineListShowCtl = onlineListShowObj.GetComponent<OnlineListShowCtl>();
		if(mOnlineListShowCtl == null) {
			Debug.LogError("ObjectInstanceUtil-> Find OnlineVideoListShowCtl failed");
		}
		
		GameObject localListShowObj = GameObject.Find("LocalVideo");
		mLocalListShowCtl = localListShowObj.GetComponent<LocalListShowCtl>();
		if(mLocalListShowCtl == null) {
			Debug.LogError("ObjectInstanceUtil-> Find LocalVideoListShowCtl failed");
		}
		
		GameObject favouriteListShowObj = GameObject.Find("Favorite");
		mFavouriteListShowCtl = favouriteListShowObj.GetComponent<FavouriteListShowCtl>();
		if(mFavouriteListShowCtl == null) {
			Debug.LogError("ObjectInstanceUtil-> Find FavouriteListShowCtl failed");
		}
		
		GameObject historyListShowObj = GameObject.Find("History");
		mHistoryListShowCtl = historyListShowObj.GetComponent<HistoryListShowCtl>();
		if(mHistoryListShowCtl == null) {
			Debug.LogError("ObjectInstanceUtil-> Find HistoryListShowCtl failed");
		}
		
		GameObject downloadListShowObj = GameObject.Find("Download");
		mDownloadListShowCtl = downloadListShowObj.GetComponent<DownloadListShowCtl>();
		if(mDownloadListShowCtl == null) {
			Debug.LogError("ObjectInstanceUtil-> Find DownloadListShowCtl failed");
		}
		
		
		// The arrows are found while still active and then hidden; once they are inactive,
		// GameObject.Find no longer returns them, so these stored references are the way to reach
		// them later.
		mListLeftArrow = GameObject.Find("ListLeftArrow");
		mListLeftArrow.SetActive(false);
		mListRightArrow = GameObject.Find("ListRightArrow");
		mListRightArrow.SetActive(false);
		mCacheController = new MCacheController();
		if(mCacheController == null) {
			Debug.LogError("ObjectInstanceUtil-> Find mCacheController failed");
		}
	}
	
	void Start()
	{
		InitTextureAndTextureID ();
		VideoStateModel mStateModel = new VideoStateModel();
		mStateModel.type = "GetCategoryID";
		string param = StringUtil.StateTagModelToString(mStateModel);
		
		// Subscribes before calling GetCategoryID, so a reply raised during that call is still
		// handled.
		VideoDataManager.onGetCatorygID += new VideoDataManager.GetCatorygID(onGetCatorygID);
		mDataManager.GetCategoryID(param);
	}
	
	private void InitTextureAndTextureID()
	{		
		// A fixed pool of 30 blank 64x64 textures; GetNativeTextureID returns each texture's
		// native graphics handle, and those integers are what go to the Java side.
		int maxTextureCount = 30;
		videoTextureArray = new Texture2D[maxTextureCount];
		videoTextureIdArray = new int[maxTextureCount];
		
		for (int index = 0; index < maxTextureCount; index ++) {
			
			videoTextureArray[index] = new Texture2D (64, 64);
			videoTextureIdArray[index] = videoTextureArray[index].GetNativeTextureID ();
			Debug.Log ("Texture Ids generated in Unity is:" + videoTextureArray[index]);
		}
		
		PassVideoTextureIdToJava ();
	}
	private void PassVideoTextureIdToJava()
	{
		Debug.Log ("PassVideoTextureIdToJava");
		// The whole int array goes to getVideoTextureIdFromUnity as one argument.
		PicoUnityActivity.CallObjectMethod ("getVideoTextureIdFromUnity", new object[] { videoTextureIdArray });
	}
	
	public void onGetCatorygID(string key,string result,int msg)
	{
		// Unsubscribes first, so only the first reply is handled, even if it is null or fails to
		// parse; a fresh delegate removes the handler because delegates compare by target and
		// method.
		VideoDataManager.onGetCatorygID -= new VideoDataManager.GetCatorygID(onGetCatorygID);
		if(result == null)
		{
			Debug.LogError("onGetCatorygID-> result is null ,key= " + key );
			return;
		}
		Debug.Log("onGetCatorygID-> result->" + result + " ----key= " + key );
		string language = Constant.getLanguage();
		PauseMovieCatogryID(result,language);
	
	}
	
	private void PauseMovieCatogryID(string jsonStr,string language)
	{
		List<MovieTitleItem> parentList = new List<MovieTitleItem>();
		Dictionary<string,List<MovieTitleItem>> childDic = new Dictionary<string, List<MovieTitleItem>>();
		
		// Expects status plus categories.category, an array of objects with cid, name and
		// sub_list; a status of "error" or a null or non-array category leaves Constant's lists
		// unchanged.
		JsonData json = JsonMapper.ToObject(jsonStr);
		if("error".Equals(json["status"].ToString()))
		{
			Debug.LogError("PauseMovieCatogryID->request video list:json status is error！");
			return ;
		}

		JsonData firstCatJd = json["categories"]["category"];
		if(firstCatJd == null || !firstCatJd.IsArray) {
			Debug.LogError("PauseMovieCatogryID->request video list:json status is error！");
			return ;
		}
		
		for (int i = 0; i < firstCatJd.Count; i++)
		{
			MovieTitleItem parentItem = new MovieTitleItem();						
			string cid1 = firstCatJd[i]["cid"].ToString();
			string cname1 = firstCatJd[i]["name"].ToString();
			parentItem.Cid = cid1;
			parentItem.Name = cname1;
			parentList.Add(parentItem);
			
			JsonData subJd = firstCatJd[i]["sub_list"];
			// Dictionary.Add throws on a repeated cid, which ends parsing before Constant is
			// assigned.
			childDic.Add(cid1, PauseSubCatogryID(cid1, language, subJd));
		}
		
		// Both collections are replaced only after the whole array has parsed, so readers of
		// Constant never see a half-built tree.
		Constant.parentTitleList = parentList;
		Constant.childTitleDic = childDic;
	}
	
	private List<MovieTitleItem> PauseSubCatogryID(string pid, string language, JsonData subJd)
	{		
		List<MovieTitleItem> subLitleList = new List<MovieTitleItem>();
		
		// Every child list starts with an entry that carries the parent's own cid, labelled "All"
		// for "en" and with the other label for any other language. Example: parent cid "5" with
		// two sub-categories gives three entries, and the first has Cid "5".
		MovieTitleItem item = new MovieTitleItem();
		item.Cid = pid;
		if (language.Equals("en"))
		{
			item.Name = "All";
		}
		else
		{
			item.Name = "全部";
		}
		subLitleList.Add(item);
		
		JsonData subCat = subJd;
		// A null or non-array sub_list still returns the list holding only that leading entry.
		if(subCat == null || !subCat.IsArray){
			Debug.LogError("PauseSubCatogryID->request video list:json status is error！");
			return subLitleList;
		}
		
		for (int j = 0; j < subCat.Count; j++)
		{
			MovieTitleItem subitem = new MovieTitleItem();
			string cid2 = subCat[j]["cid"].ToString();
			string cname2 = subCat[j]["name"].ToString();
			subitem.Cid = cid2;
			subitem.Name = cname2;
			subLitleList.Add(subitem);
		}
		return subLitleList;
	}
	
	public static int GetNetStatus()
	{	
		// Stays 0 if the Java call throws a UnityException; other exception types propagate.
		// PosterBtnPlay treats -1 as no network.
		int netStatus = 0;
		try{
 			PicoUnityActivity.CallObjectMethod<int> (ref netStatus, "getNetStatus");
		}catch (UnityException ex) {
			Debug.LogWarning("GetNetStatus--> " + ex);
		}
		Debug.Log ("GetNetStatus: netStatus= " + netStatus);
		return netStatus;
	}
	
	public static int GetDownloadStatus(string mid)
	{
		// Starts at -1 and is returned unchanged unless the Java call writes a value; unlike
		// GetNetStatus, exceptions are not caught here.
		int status = - 1;
		PicoUnityActivity.CallObjectMethod<int> (ref status, "getDownloadStatus",new object[]{mid});
		Debug.Log ("getDownloadStatus: status= " + status + " mid= " + mid);
		return status;
	}
	
	void OnDestory()
	{
		mDataManager.Destroy();
	}	
}
