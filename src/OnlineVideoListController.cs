/*
 * Loads the video list for the current UI state and hands it to the grid. Awake finds the child
 * CustomGrid. Start reads the static state from StateManager, takes the first style cached for
 * that state and posts a category request for it, then installs an OnlineVideoAdapter on the grid.
 * The POST coroutine yields on the request before anything else, so the adapter exists by the time
 * the JSON reply is parsed into models. CreateSingleVideoList then swaps the adapter's list and
 * tells the grid to redraw.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;

public class OnlineVideoListController : MonoBehaviour
{
	
	/// <summary>
	/// Style list for this state, taken from VideoMainControl's style cache.
	/// </summary>
	private LinkedList<VideoStyleObject> videoStylelist; //一级风格

	private CustomGrid grid;
	private OnlineVideoAdapter mVideoAdapter;

	private string videoImgCacheFilePath = VideoConstant.VIDEO_LIST_IMAGE_CACHE_FILE_PATH;
	
	private int videoImgCacheFileMaxSize = VideoConstant.VIDEO_CACHE_FILE_MAX_SIZE;
	
	private string baseURL				 = "http://api.video-service.example/immersive/api/";
	private string funGetCategories      = "getCategories";
	private string funGetCategoryMedia   = "getCategoryMedia";
	private string funGetMedium          = "getMedium";
	private string funGetMedia           = "getMedia";
	private string apikey                = "YOUR_API_KEY";

	public OnlineVideoListController(){}
	
	void Awake ()
	{
		// Done in Awake so the grid is known before Start assigns the adapter to it.
		grid = GetComponentInChildren<CustomGrid>();
	}

	void Start ()
	{
		Debug.Log("OnlineVideoListController-----------------:");
		// StateManager updates its state before adding this component, so this is the state being
		// entered.
		int curStateNumber = StateManager.GetCurState ();
		Debug.Log("Start--> state is " + curStateNumber);
		InitVideoList (curStateNumber);
		mVideoAdapter = new OnlineVideoAdapter(this,grid);
		grid.MBaseAdpter = mVideoAdapter;
	 }
	
	void Update ()
	{
	
	}

	//不是主策略类调用
	public void InitVideoList(int state){
		videoStylelist = GetVideoStyleFromCache (state); //获取先级风格

		// A missing or empty style list ends here; Start still creates the adapter, which then has
		// an empty list.
		if (videoStylelist == null || videoStylelist.Count == 0) {
			Debug.LogError("InitVideoList-> GetVideoStyleFromCache return null!");
			return;
		}
		Debug.Log ("InitVideoList : count is " + videoStylelist.Count);

		//只有一级风格
		LinkedListNode<VideoStyleObject> node = videoStylelist.First;
		// Only the first node is used, so of the three styles VideoMainControl caches, only the
		// first is requested.
		VideoStyleObject  styleObj = node.Value;
		node = node.Next;
		string styleName = styleObj.styleName;
		Vector3 position = styleObj.positon;
		string url = styleObj.url;
		string id = styleObj.id;

		//绘制一级风格标签
		DrawVideoStyleLable (styleName, position);		
		//请求每个风格下的视频列表
		CreateEveryStyleList(state, styleObj);
		
	}

	//在UI布局对应位置绘制一级风格标签
	private void DrawVideoStyleLable(string name,Vector3 position){
	}
	
	//从内存缓存拷贝视频风格链表
	private LinkedList<VideoStyleObject> GetVideoStyleFromCache(int state){
		return VideoMainControl.mStyleCacheManager.GetVideoStyleListFromCache (state);
	}

	//每种风格一个列表
	private void CreateEveryStyleList(int state,VideoStyleObject styleObj){
		
		Debug.Log("CreateEveryStyleList "+styleObj.styleName);
		// Form fields for the category request: the style's id as the category, at most 18 items,
		// and the first page.
		Dictionary<string, string> _params = new Dictionary<string, string>();
		_params.Add("apikey", apikey);
		_params.Add("categoryid",styleObj.id);
		_params.Add("limit","18");
		_params.Add("page","1");
	
		//通过POST获取设置每种风格的视频列表
		StartCoroutine(POST(baseURL+funGetCategoryMedia,_params,styleObj));

	}
	
	private IEnumerator GetVideoStyle(string url,VideoStyleObject styleObj) {
		WWW  ret  = new WWW(url);
		yield return ret;
		if(ret.error != null){
			Debug.LogError("GetVideoStyle->error:"+ret.error);
			yield break;
		}
		
		if(string.IsNullOrEmpty(ret.text)){
			Debug.LogError("GetVideoStyle->error:"+ret.error);
			yield break;
		}
		
		//解析json数据，转换为链表，通过风格请求
		LinkedList<MVideoModel> list = pauseDataForStyleList(styleObj.styleName,ret.text);
		if(list == null){
			Debug.LogError("GetVideoStyle->pauseDataForStyleList Error: result is null");
			yield break;
		}
		
		CreateSingleVideoList (styleObj,list);
	}
	
	
	//使用POST请求
	IEnumerator POST(string url,Dictionary<string,string> post, VideoStyleObject styleObj) { 
		// Each dictionary entry becomes one form field, and passing a form makes WWW send a POST.
		WWWForm form = new WWWForm(); 
		foreach(KeyValuePair<string,string> post_arg in post) { 
			form.AddField(post_arg.Key,post_arg.Value); 
		} 
		WWW ret = new WWW(url, form);
		yield return ret; 
		
		// Network errors and empty bodies stop the coroutine with a log, leaving the grid as it
		// was.
		if(ret.error != null) { 
			Debug.LogError("post->error:"+ret.error);
			yield break;
		} 
		 
		if(string.IsNullOrEmpty(ret.text)){
			Debug.LogError("post->json data is null:"+ret.text);
			yield break;
		}
		
		//解析json数据，转换为链表，通过风格请求
		LinkedList<MVideoModel> list = pauseDataForStyleList(styleObj.styleName,ret.text);
		if(list == null){
			Debug.LogError("post->pauseDataForStyleList Error: result is null");
			yield break;
		}
		
		CreateSingleVideoList (styleObj,list);
	} 
	
	//解析每种风格视频链表JSON数据
	public LinkedList<MVideoModel> pauseDataForStyleList(string style,string jsonStr){
			
			LinkedList<MVideoModel> list = new LinkedList<MVideoModel>();
			
			String mstatus 	    =  "error";
			Debug.Log("pauseDataForStyleList jsonStr--> " + jsonStr);
		
			// Parsing throws on text that is not JSON, which ends the calling coroutine.
			JsonData jd = JsonMapper.ToObject(jsonStr);	
			// Only a status of exactly "error" is rejected; any other status value is accepted.
			if( mstatus.Equals(jd["status"].ToString()) ){
				Debug.LogError("request video list:json status is error！");
				return null;
			}
		
			JsonData jsonDataArray = jd["media"]["medium"];
			Debug.Log("pauseDataForStyleList jd[media][medium]--> " +  jd["media"]["medium"]);
			if( jsonDataArray.Count <= 0)
			{			
				Debug.LogError("request video list count is 0！");
				return null;
			}
				
			Debug.Log("get video list: count is "+jsonDataArray.Count);
			// With the multiplier at 1, i % Count equals i, so each array element yields one model
			// in order; e.g. 18 elements give 18 models.
			for(int i =0; i<jsonDataArray.Count*1; i++)
			{
				MVideoModel mVideo = new MVideoModel();
				// mid must be an integer string, or int.Parse throws.
				mVideo.VideoModelID = int.Parse(jsonDataArray[i%jsonDataArray.Count]["mid"].ToString());
				mVideo.VideoModelDisplayName=jsonDataArray[i%jsonDataArray.Count]["title"].ToString();
				mVideo.VideoModelTitle 		= mVideo.VideoModelDisplayName;
				mVideo.VideoModelThumbPath=jsonDataArray[i%jsonDataArray.Count]["thumbnail"].ToString();
				mVideo.VideoModelPlayUrl=jsonDataArray[i%jsonDataArray.Count]["medium"].ToString();
			    mVideo.VideoModelType="360";
				mVideo.VideoModelPayType="free";
				mVideo.VideoModelDes=jsonDataArray[i%jsonDataArray.Count]["description"].ToString();
				// The "net" tag makes OnlineVideoAdapter.onItemClick pick VideoModelPlayUrl. The
				// style is the key the adapter uses for its per-style texture cache.
				mVideo.VideoModelTag 		= "net";
				mVideo.VideoModelStyle   = style;
				
				list.AddLast(mVideo);
			}
		return list;
	}
	
	
	
	//创建一个风格视频列表
	private void CreateSingleVideoList(VideoStyleObject styleObj,  LinkedList<MVideoModel> listVideoModel){
		
		// Copied into a List because the adapter reads models by position in getView.
		List<MVideoModel> mlist = this.ConvertLinkListToList<MVideoModel>(listVideoModel);
		if(mlist == null){
			Debug.LogError("mlist is null! ");
			return;
		}
		Debug.Log("---------------------------------mlist count "+mlist.Count);
		// Replaces the whole list rather than appending, so the grid shows only this reply's
		// items.
		mVideoAdapter.VideoModelList = mlist;
		// Called after the swap so the grid redraws from the new list.
		grid.NotifyDataSetChange();

		LinkedListNode<MVideoModel> node = listVideoModel.First;
	}
	
	//获取下一页视频
	private void GetNextPageVideo(){
		
	}
	
	//获取上一页视频
	private void GetLastPageVideo(){
		
	}
	
	
	private void printVideoModel(MVideoModel video){
		Debug.Log("videomodel-----------------:");
		Debug.Log("ID: " +video.VideoModelID);
		Debug.Log("Name: " + video.VideoModelDisplayName);
		Debug.Log("Thumbnail: " + video.VideoModelThumbPath);
		Debug.Log("PlayUrl: " + video.VideoModelPlayUrl);
		Debug.Log("Type: " + video.VideoModelType);
		Debug.Log("PayType: " + video.VideoModelPayType);
		Debug.Log("Intro: " + video.VideoModelDes);
	}
	
	/// <summary>
	/// Walks the nodes from First exactly Count times, keeping their order. Null input gives null,
	/// and an empty list gives an empty List.
	/// </summary>
	private List<T> ConvertLinkListToList<T>(LinkedList<T> linklist){
		if(linklist == null)
		{
			return null;
		}
		List<T> mlist = new List<T>();
		Debug.Log("------------------ count "+linklist.Count);
		LinkedListNode<T>  node = linklist.First;
		for(int i=0;i<linklist.Count;i++)
		{
			mlist.Add(node.Value);
			node = node.Next;
		}
		return mlist;		
	}
	
	
}
