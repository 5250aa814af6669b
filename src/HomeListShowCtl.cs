/*
 * Lays out the home screen's poster rows and loads their thumbnails. Start creates a
 * HomeListAdapter, takes its image loader, resets the shared state model and subscribes
 * onGetHomeData to VideoDataManager.onGetHomeData; OnDestroy removes that handler. Update works
 * through MVideoImageLoader's static queue one entry at a time while the video home screen is
 * shown. onGetHomeData parses the key, shows a toast for a null list and otherwise hands the rows
 * to the HomeManager on the same GameObject. This class's own ShowVideoList builds four rows and
 * passes every poster to GetAllTexture, whose BestHTTP callback sets each poster's texture.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using BestHTTP;

/// <summary>
/// 首页数据处理
/// </summary>
public class HomeListShowCtl : MonoBehaviour
{
		private const string TAG = "HomeListAdapter";

		/// <summary>
		/// Holds the paged list that ShowNewVideoList replaces and ShowMoreVideoList appends to;
		/// the adapter is given this same list object.
		/// </summary>
		private List<MVideoModel> curVideoModelList;
		private List<MVideoModel> videoModelListRecommand;
		private List<MVideoModel> videoModelList360;
		private List<MVideoModel> videoModelList2D;
		private List<MVideoModel> videoModelLis3D;
		public HomeListAdapter mVideoAdapter;
		private bool hasMoreVideoData = true; //is more data

		private const int REQUEST_DEFAULT_PAGE = 1;
		private MVideoImageLoader videoImageLoader;
		/// <summary>
		/// Static, so every instance shares it; Start replaces it, and ShowNewVideoList and
		/// ShowMoreVideoList overwrite it with the model of the last accepted response.
		/// </summary>
		private static VideoStateModel curStateModel;

		public bool isVerticalList;

		/// <summary>
		/// Page counters are 1-based: both start at REQUEST_DEFAULT_PAGE, ShowMoreVideoList raises
		/// curRequestPage after each appended page, and lastRequestFailedPage records the page that
		/// gave no data, with requestFaildFlag set alongside it.
		/// </summary>
		private int curRequestPage;
		private int lastRequestFailedPage;
		private bool requestFaildFlag = false;

		public GameObject posterPrefabH1;
		public GameObject posterPrefabH;
		public GameObject posterPrefabV;

		public BaseHomeItem Item3D;
		public BaseHomeItem ItemRecommand;
		public BaseHomeItem Item2D;
		public BaseHomeItem Item360;

		/// <summary>
		/// Horizontal distance between pages inside a row's scroll view; HomeRecommandItem also
		/// shifts its scroll view by 300 per page, so the two values must stay equal.
		/// </summary>
		float offset = 300f;
		/// <summary>
		/// Parallel lists: entry i of allPosterObj shows entry i of allPosterModel, and
		/// GetAllTextureByBestHttp pairs them by index.
		/// </summary>
		private List<GameObject> allPosterObj;
		private List<MVideoModel> allPosterModel;

		void Start ()
		{
				//one page 
				curRequestPage = REQUEST_DEFAULT_PAGE;
				lastRequestFailedPage = REQUEST_DEFAULT_PAGE;

				// The adapter receives this controller, and its image loader is reused so that
				// Update drives the same loader the adapter uses.
				mVideoAdapter = new HomeListAdapter (this);

				videoImageLoader = mVideoAdapter.mImageLoader;

				curStateModel = new VideoStateModel ();

				// The event is static, so this handler would keep the component referenced after
				// destruction unless OnDestroy removes it.
				VideoDataManager.onGetHomeData += onGetHomeData;
		}

	void Update(){
				// Starts at most one queued image load at a time: only when no load is flagged,
				// the queue is non-empty and the video home screen is current, and it takes the
				// head entry.
				if (ScreenManager.Instance.CurrentScreenID == ScreenType.VideoHomeScreen && !MVideoImageLoader.isImageLoading
						&& MVideoImageLoader.imageLoadingList != null && MVideoImageLoader.imageLoadingList.Count > 0) {
					
						ImageLoaderObj loadingObj = MVideoImageLoader.imageLoadingList [0];
						
						Debug.Log ("home load loadingObj.UrlIsNet " + loadingObj.UrlIsNet + "loadingObj.Url " + loadingObj.Url);
						
						// The flag is set before the load begins so later frames start no other
						// load while it stays set; Update itself does not remove the entry from
						// the queue.
						MVideoImageLoader.isImageLoading = true;
						
						// UrlIsNet chooses network or local loading; both receive the entry's
						// Style and Url.
						if (loadingObj.UrlIsNet)
								videoImageLoader.LoadNetImage (loadingObj.Style, loadingObj.Url);					
						else
								videoImageLoader.LoadLocalImage (loadingObj.Style, loadingObj.Url);
				}
		}

		//post request call back logic
		public void onGetHomeData (string key, List<HomeItemModel> list, int msg)
		{
				// Receives the serialized state key, the home rows and a message code. A key that
				// does not parse to a state model logs an error and nothing is shown.
				Debug.Log ("onGetHomeData-> hasMoreVideoData " + hasMoreVideoData);
				VideoStateModel stateModel = StringUtil.StringToStateTagModel (key);

				if (stateModel == null) {
						Debug.LogError ("onGetHomeData-> stateTagModel is null ");
						return;
				}

				// This loop only logs each row's category id, name and order.
				if (list != null) {
						Debug.Log ("onGetHomeData-> list.count= " + list.Count);
						foreach (HomeItemModel item in list) {
								Debug.Log ("onGetHomeData-> cid=" + item.CategoryID + "name= " + item.TileName + " order= " + item.Order);
						}
				} else {
						// A null list means the request gave no rows: the message code is shown as
						// a toast and nothing is laid out. An empty but non-null list still goes
						// on to HomeManager.
						ToastManager.Instance.Show (msg);
						return;
				}
				// The rows are laid out by the HomeManager component on this GameObject, not by
				// this class's ShowVideoList.
				gameObject.GetComponent<HomeManager> ().ShowVideoList (stateModel, list, msg);
		}

	void ShowVideoList (VideoStateModel stateModel, List<HomeItemModel> list, int msg)
	{
		// Fresh lists on each call, so the texture requests that follow cover only the posters
		// created in this call.
		allPosterObj = new List<GameObject>();
		allPosterModel = new List<MVideoModel>();

		// Rows are taken by fixed index: 0 is the 3D row, 1 recommended, 2 the 360 row and 3 the
		// 2D row, so the list needs at least four entries or the indexer throws
		// ArgumentOutOfRangeException. This call order also fixes the order of posters in the flat
		// lists.
		ShowVideoRecommend (list [1], ItemRecommand);
		ShowVideo360 (list [2], Item360);
		ShowVideo3D (list [0], Item3D);
		ShowVideo2D (list [3], Item2D);

		GetAllTexture (allPosterObj,allPosterModel);
	}

	/// <summary>
	/// Recommended row: posters are grouped into pages of five width units, where a 360 poster
	/// counts two, and each page is laid out left to right once it closes.
	/// </summary>
	void ShowVideoRecommend(HomeItemModel model, BaseHomeItem homeItem){
		homeItem.ID = model.CategoryID;
		homeItem.OrderType = model.Order;
		homeItem.Name = model.TileName;
		GameObject item = homeItem.gameObject;
		List<MVideoModel> posterList = model.PosterList;
		List<GameObject> posterGameObject = new List<GameObject>();
		List<MVideoModel> posterModel = new List<MVideoModel>();

		int pageSize = 5;

		float multuple = 5f;

		int i = 0;
		int count = 0;
		foreach(MVideoModel poster in posterList){
			count += poster.Is360Video ? 2 : 1;
			posterModel.Add(poster);
			// A page closes when the width units reach a multiple of 5, or at the last poster so a
			// short final page is still laid out. A 360 poster counts as two units, so a page also
			// closes before a poster that would carry the total past its next multiple of 5.
			if(count % pageSize == 0 || (count % pageSize != 0 && i == posterList.Count - 1) ||
				(i < posterList.Count - 1 && (count + (posterList[i + 1].Is360Video ? 2 : 1) - 1) / pageSize > count / pageSize)){
				// Example with posters V,V,360,V,V,V (V meaning non-360): running totals
				// 1,2,4,5,6,7. The page closes at 5 holding V,V,360,V, and the last two close at
				// the end with total 7. Before a 360 at total 4, (4+2-1)/5 = 1 > 0 closes the page
				// at four units, so the 360 starts the next page.
				float posX = 0f;
				MVideoModel cModel = null;
				foreach(MVideoModel m in posterModel){
					GameObject o = Instantiate(m.Is360Video ? posterPrefabH1 : posterPrefabV, new Vector3(0,0,0), homeItem.scrollView.transform.localRotation) as GameObject;
					o.name = Guid.NewGuid().ToString();
					o.transform.parent = homeItem.scrollView.transform;
					o.layer = 15;
					o.transform.FindChild("SideBar").gameObject.layer = 15;
					float cWidth = m.Is360Video ? 107f : 51f;
					if(cModel == null){
						// For a page's first poster the page index is the closing total divided by
						// 5, minus one when the total is an exact multiple: totals 5 and 7 give 0
						// and 1, so posX is 0 and 300.
						posX = (((count % pageSize == 0) ? (count / pageSize - 1) : (count / pageSize)) * offset);
					}else{
						// Each later poster steps right by the previous poster's width (107 for a
						// 360 poster, 51 otherwise) plus the gap of 5.
						float lastWidth = (cModel.Is360Video ? 107f : 51f) + multuple;
						posX += lastWidth;
					}
				
					// The poster is shifted left by 137.5 minus half its width: a first non-360
					// poster at posX 0 sits at -112, and the next one at 56 - 112 = -56.
					o.transform.localPosition = new Vector3(posX - (137.5f - cWidth/2f),0,0);
					o.transform.localScale = new Vector3(1f, 1f, 1f);
					PosterControl posterCtl = o.GetComponent<PosterControl>();
					posterCtl.VideoModel = m;
					allPosterObj.Add(o);
					allPosterModel.Add(m);
					homeItem.allPoster.Add(o);
					homeItem.allModels.Add (m);
					cModel = m;
					// Pages that close at a total of 6 or more start transparent with colliders
					// off; the first page closes at 5 or less, so it stays visible.
					if(count / (pageSize + 1) >= 1){
						TweenAlpha.Begin(o, 0f, 0f);
						o.GetComponent<BoxCollider>().enabled = false;
					}
				}
				cModel = null;
				posterModel.Clear();
			} 
			i++;
		}
		// SetState runs once, after every page has been built.
		homeItem.SetState ();
	}

	void ShowVideo3D (HomeItemModel model, BaseHomeItem homeItem)
	{
		homeItem.ID = model.CategoryID;
		homeItem.OrderType = model.Order;
		homeItem.Name = model.TileName;
		GameObject item = homeItem.gameObject;
		List<MVideoModel> posterList = model.PosterList;
		List<GameObject> posterGameObject = new List<GameObject>();
		int i = 0;
		foreach (MVideoModel poster in posterList) {
			GameObject o = Instantiate (posterPrefabV, new Vector3 (0, 0, 0), homeItem.scrollView.transform.localRotation) as GameObject;
			o.name = Guid.NewGuid ().ToString ();
			o.transform.parent = homeItem.scrollView.transform;
			o.layer = 15;
						o.transform.FindChild("SideBar").gameObject.layer = 15;
			// Five posters per page, 55 apart, starting at -112: index 6 lands at 1*300 + 1*55 -
			// 112 = 243.
			o.transform.localPosition = new Vector3 ((i/5) * offset + (i%5) * 55 - 112f, 0, 0);
			o.transform.localScale = new Vector3 (1f, 1f, 1f);
			PosterControl posterCtl = o.GetComponent<PosterControl> ();
			// selfIndx is the poster's 1-based position in the row, cast to
			// Constant.ListIndexType.
			posterCtl.selfIndx = (Constant.ListIndexType)(i + 1);
			posterCtl.VideoModel = poster;
			allPosterObj.Add (o);
			allPosterModel.Add (poster);
			homeItem.allPoster.Add(o);
			// Every 3D poster starts with its collider off; posters from index 5 on, past the
			// first page, also start transparent.
			o.GetComponent<BoxCollider>().enabled = false;
			if(i > 4){
				TweenAlpha.Begin (o, 0f, 0f);
			}
			i++;
		}
	}

	void ShowVideo2D (HomeItemModel model, BaseHomeItem homeItem)
	{
		homeItem.ID = model.CategoryID;
		homeItem.OrderType = model.Order;
		homeItem.Name = model.TileName;
		GameObject item = homeItem.gameObject;
		List<MVideoModel> posterList = model.PosterList;
		List<GameObject> posterGameObject = new List<GameObject>();
		int i = 0;
		foreach (MVideoModel poster in posterList) {
		GameObject o = Instantiate (posterPrefabV, new Vector3 (0, 0, 0), homeItem.scrollView.transform.localRotation) as GameObject;
						o.name = Guid.NewGuid ().ToString ();
						o.transform.parent = homeItem.scrollView.transform;
						o.layer = 15;
						o.transform.FindChild("SideBar").gameObject.layer = 15;
						// Same layout as the 3D row: five per page, 55 apart from -112; index 5
						// and above start transparent, and every collider is turned off.
						o.transform.localPosition = new Vector3 ((i/5) * offset + (i%5) * 55 - 112f, 0, 0);
						o.transform.localScale = new Vector3 (1f, 1f, 1f);
						PosterControl posterCtl = o.GetComponent<PosterControl> ();
			posterCtl.selfIndx = (Constant.ListIndexType)(i + 1);
						posterCtl.VideoModel = poster;
						allPosterObj.Add (o);
						allPosterModel.Add (poster);
			homeItem.allPoster.Add(o);
			if(i > 4){
				TweenAlpha.Begin (o, 0f, 0f);
			}
			o.GetComponent<BoxCollider>().enabled = false;
			i++;
		}
	}

	void ShowVideo360 (HomeItemModel model, BaseHomeItem homeItem)
	{
					homeItem.ID = model.CategoryID;
					homeItem.OrderType = model.Order;
					homeItem.Name = model.TileName;
		GameObject item = homeItem.gameObject;
		List<MVideoModel> posterList = model.PosterList;
		List<GameObject> posterGameObject = new List<GameObject>();
		int i = 0;
		foreach (MVideoModel poster in posterList) {
			GameObject o = Instantiate (posterPrefabH, new Vector3 (0, 0, 0), homeItem.scrollView.transform.localRotation) as GameObject;
						o.name = Guid.NewGuid ().ToString ();
						o.transform.parent = homeItem.scrollView.transform;
						o.layer = 15;
						o.transform.FindChild("SideBar").gameObject.layer = 15;
						// Three horizontal posters per page, 94 apart, starting at -94: index 4
						// lands at 1*300 + 1*94 - 94 = 300. Index 3 and above, past the first
						// page, start transparent.
						o.transform.localPosition = new Vector3 ((i/3) * offset + (i%3) * 94 - 94f, 0, 0);
						o.transform.localScale = new Vector3 (1f, 1f, 1f);
						PosterControl posterCtl = o.GetComponent<PosterControl> ();
			posterCtl.selfIndx = (Constant.ListIndexType)(i + 1);
						posterCtl.VideoModel = poster;
						allPosterObj.Add (o);
						allPosterModel.Add (poster);
			homeItem.allPoster.Add(o);
			if(i > 2){
				TweenAlpha.Begin (o, 0f, 0f);
			}
			o.GetComponent<BoxCollider>().enabled = false;
			i++;
		}
	}

		/// <summary>
		/// Gets all texture.
		/// </summary>
		/// <param name="allPosterObj">All poster object.</param>
		/// <param name="allPosterModel">All poster model.</param>
		private void GetAllTexture (List<GameObject> allPosterObj, List<MVideoModel> allPosterModel){

				// The adapter is given both lists and asked for poster textures, and each
				// thumbnail is then also requested directly over HTTP.
				mVideoAdapter.AllPoster = allPosterObj;
				mVideoAdapter.VideoModelList = allPosterModel;
				mVideoAdapter.GetPosterTexture ();
			GetAllTextureByBestHttp (allPosterObj, allPosterModel);
		}

	private void GetAllTextureByBestHttp(List<GameObject> allPosterObj, List<MVideoModel> allPosterModel){
		// One request per poster, with the GameObject carried in the request's Tag so the callback
		// knows which poster to texture. This loop does not check for an empty path: a null or
		// malformed VideoModelThumbPath makes the Uri constructor throw, which ends the loop for
		// the remaining posters.
		for(int i = 0; i < allPosterObj.Count; i++){
			GameObject each = allPosterObj[i];
			MVideoModel cModel = allPosterModel[i];
			var request = new HTTPRequest(new Uri(cModel.VideoModelThumbPath), ImageDownloaded)
			{
				Tag = each
			};
			request.Send();
		}
	}

	/// <summary>
	/// Imageds the downloaded.
	/// </summary>
	/// <param name="req">Req.</param>
	/// <param name="resp">Resp.</param>
	void ImageDownloaded(HTTPRequest req, HTTPResponse resp)
	{
		// Only a Finished request with a success status changes anything: the response bytes
		// become the texture of the poster's PosterIcon UITexture. Every other state only logs,
		// and the poster keeps its current texture.
		switch (req.State)
		{
			// The request finished without any problem.
		case HTTPRequestStates.Finished:
			if (resp.IsSuccess)
			{
				GameObject each = req.Tag as GameObject;
				UITexture uTex = each.transform.FindChild("PosterIcon").GetComponent<UITexture>();
				uTex.mainTexture = resp.DataAsTexture2D;
			}
			else // If not we have an error. An error occured, while fetching the data from the server.
			{
				Debug.LogWarning(string.Format("Request finished Successfully, but the server sent an error. Status Code: {0}-{1} Message: {2}",
				                               resp.StatusCode,
				                               resp.Message,
				                               resp.DataAsText));
			}
			break;
			
			// The request finished with an unexpected error. The request's Exception property may contain more info about the error.
		case HTTPRequestStates.Error:
			Debug.LogError("Request Finished with Error! " + (req.Exception != null ? (req.Exception.Message + "\n" + req.Exception.StackTrace) : "No Exception"));
			break;
			
			// The request aborted, initiated by the user.
		case HTTPRequestStates.Aborted:
			Debug.LogWarning("Request Aborted!");
			break;
			
			// Ceonnecting to the server is timed out.
		case HTTPRequestStates.ConnectionTimedOut:
			Debug.LogError("Connection Timed Out!");
			break;
			
			// The request didn't finished in the given time.
		case HTTPRequestStates.TimedOut:
			Debug.LogError("Processing the request Timed Out!");
			break;
		}
	}

		private void ShowMoreVideoList (VideoStateModel stateModel, List<MVideoModel> list, int msg)
		{
				// A null page counts as a failed request for the next page, and the list and
				// counters stay as they were. Otherwise curVideoModelList must already exist,
				// since AddRange is called on it.
				if (list != null) {
						curVideoModelList.AddRange (list);
						curStateModel = stateModel;
						// The counter advances only on success, so after a failure it still names
						// the last page that was appended.
						curRequestPage++;
				} else {
						requestFaildFlag = true;
						lastRequestFailedPage = curRequestPage + 1;
						return;
				}
				if (curVideoModelList != null) {
						Debug.Log ("ShowMoreVideoList->  count " + curVideoModelList.Count);
				}
				
				mVideoAdapter.VideoModelList = curVideoModelList;
				
				if (isVerticalList) {
						// isVerticalList decides which root list manager is notified; both receive
						// 1.
						ObjectInstanceUtil.mVRootListManager.NotifyDataSetChange (1);
				} else {
						ObjectInstanceUtil.mHRootListManager.NotifyDataSetChange (1);
				}
		}

		private void ShowNewVideoList (VideoStateModel stateModel, List<MVideoModel> list, int msg)
		{
				curStateModel = stateModel;
				// Clearing the old list empties the object the adapter currently holds, so the
				// adapter sees no stale items until it is handed the new list below.
				videoImageLoader.ClearState ();

				if (curVideoModelList != null) {
						curVideoModelList.Clear ();
				}
				curVideoModelList = list;

				//如果首页，请求失败，请求成功的失败请求页不用重新赋值
				if (list == null || list.Count <= 0) {
						// Null and empty lists both mark the current page as failed; the list is
						// still stored and passed to the adapter as it is.
						requestFaildFlag = true;
						lastRequestFailedPage = curRequestPage;
				} 

				if (curVideoModelList != null) {
						Debug.Log ("ShowNewVideoList->  count " + curVideoModelList.Count);
				}

				mVideoAdapter.VideoModelList = curVideoModelList;

				if (isVerticalList) {
						ObjectInstanceUtil.mVRootListManager.NotifyDataSetChange (1);
				} else {
						ObjectInstanceUtil.mHRootListManager.NotifyDataSetChange (1);
				}
		}


		public void GetHomePageData ()
		{
				// The key comes from a fresh VideoStateModel with type "HomePage", serialized in
				// the same StringUtil format that onGetHomeData parses back; style, limit and page
				// are that model's defaults.
				VideoStateModel model = new VideoStateModel ();
				model.type = "HomePage";
				string key = StringUtil.StateTagModelToString (model);
				if (key == null) {
						Debug.LogError ("HomeListAdapter-->RequestNewData-> key is null");
						return;
				}

				ObjectInstanceUtil.mDataManager.GetVideoList (key, model.style, model.limit, model.page);
		}

		public void AddFavoriteVideo (string key, string mid)
		{
				ObjectInstanceUtil.mDataManager.AddFavorite (key, mid);
		}

		public void DelFavoriteVideo (string key, string mid)
		{
				ObjectInstanceUtil.mDataManager.DelFavorite (key, mid);
		}

		void OnDestroy ()
		{
				VideoDataManager.onGetHomeData -= onGetHomeData;

	}
}
