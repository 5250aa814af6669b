/*
 * Owns app-wide caches as static fields and seeds the style cache at start. Awake creates the
 * style cache manager, the texture cache controller and a small URL-keyed texture dictionary. It
 * then builds three style objects from the parallel position, id and name arrays and registers
 * that one list for the 360, common and recommend states. OnlineVideoListController and
 * OnlineVideoAdapter reach these statics directly, so this Awake has to have run before they
 * start.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class VideoMainControl : MonoBehaviour
{

	public static VideoImageStyleCacheManager mStyleCacheManager;
	public static CacheController mCacheController;
	/// <summary>
	/// Upper bound on the number of entries AddTexture keeps.
	/// </summary>
	private const  int MAX_TEXTURE_NUM = 100;

	private static Dictionary<string, Texture2D> mTextureDic;
	/// <summary>
	/// Keys in insertion order, used to find the oldest entry to evict.
	/// </summary>
	private static List<string> urlList;
	
	//在线视频类型
	private int[] videoOnlineType = new int[]{StateConstant.STATE_VIDEO_RECOMMAND,
		StateConstant.STATE_VIDEO_360,
		StateConstant.STATE_VIDEO_COMMON};
	
	//相关的三维配置
	//推荐视频风格配置
	private Vector3[] video360Pos = new Vector3[]{new Vector3(0, 300, 3),
		new Vector3(0, 0, 2),
		new Vector3(0, -300, 3)};
	/// <summary>
	/// Index i of video360Pos, video360StyleId and videoStyle360Name describe the same style, and
	/// the loop in Awake reads three entries from each.
	/// </summary>
	private string[] video360StyleId = new string[]{"2","1",
		"3"};
	
	private string[] videoStyle360Name = new string[]{"百科","视频",
		"电视"};
	
	private int videoStyleFinshCount;
	private bool hasGettedVedioStyle; //防止每次Update方法都执行
	
	// Use this for initialization
	void Awake ()
	{
		mStyleCacheManager = new VideoImageStyleCacheManager ();

		mTextureDic = new Dictionary<string, Texture2D> ();
		urlList = new List<string>();
		mCacheController = new CacheController();
		
		//添加推荐风格对象到cache

		//网络暂不通，写死在本地
		LinkedList<VideoStyleObject> styleObjqueue = new LinkedList<VideoStyleObject>();
		// Reads indices 0 to 2 from each array.
		for(int i=0;i<3;i++){
			VideoStyleObject styleObj = new VideoStyleObject();
			styleObj.positon 			= video360Pos[i];
			styleObj.styleName			= videoStyle360Name[i];
			styleObj.id					= video360StyleId[i];
			styleObjqueue.AddLast(styleObj);
		}
				
		// The same list instance is registered for all three states.
		mStyleCacheManager.AddToVideoStyleListCache (StateConstant.STATE_VIDEO_360, styleObjqueue);
		mStyleCacheManager.AddToVideoStyleListCache (StateConstant.STATE_VIDEO_COMMON, styleObjqueue);
		mStyleCacheManager.AddToVideoStyleListCache (StateConstant.STATE_VIDEO_RECOMMAND, styleObjqueue);
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!hasGettedVedioStyle) {
		}
	}
	
	

	
	/// <summary>
	/// Returns null when the key is absent.
	/// </summary>
	public static Texture GetTexture(string key){
		if (mTextureDic.ContainsKey(key))
		{
			return mTextureDic[key];
		}
		
		return null;
	}

	public static void AddTexture(string key,Texture2D texture){
		
		// An existing key is left as is and keeps its place in eviction order.
		if(!HasKey(key)){
			urlList.Add(key);
			mTextureDic.Add(key, texture);
			
			// First-in, first-out: adding the 101st distinct key removes the earliest key from
			// both collections, leaving 100.
			if (mTextureDic.Count>MAX_TEXTURE_NUM) {
				mTextureDic.Remove(urlList[0]);
				urlList.RemoveAt(0);
			}
			
		}
		
	}
	public static bool HasKey(string key){
		return mTextureDic.ContainsKey (key);
	}


	//OnPress通过消息机制通知，不要自己添加事件处理，例如OnMouseDown等
	public void onLocalButtonClick(){
		
	}
	
	public void onLocalVideoAnimationFinish(){
		// Ends at alpha 1; throws if there is no LocalVideo object or no UIWidget on it.
		UIWidget newUIWidget = GameObject.Find("LocalVideo").GetComponent<UIWidget>();
		newUIWidget.alpha = 0.9f;
		newUIWidget.alpha = 1;
	}
	
	//初始化在线视频风格列表，需要使用http GET请求
	private void InitOnlineVideoStyleList()
	{
		for (int i = 0; i < videoOnlineType.Length; ++i) {
			string url = GetRequestUrl(videoOnlineType[i]);
			if (url == null) {
				Debug.LogError("GetRequestUrl failed !");
				return;
			}
			GetVideoStyleListFromNet(videoOnlineType[i],url);
		}
	}
	
	
	//存放在内存列表，状态栏影响，是否需要设计缓存
    //由于Unity多线程协成开源，使用内存级缓存，节约时间提高效率
	//废弃使用回调处理，改为添加到缓存中
	private void GetVideoStyleListFromNet(int type,string url){
		StartCoroutine(GetVideoStyleAndAddToCache(type,url));
		
	}
	
	//根据状态值得到url
	private string GetRequestUrl(int state){
		string url = null;
		switch(state){
		case StateConstant.STATE_VIDEO_360:
			break;
		case StateConstant.STATE_VIDEO_RECOMMAND:
			break;
		case StateConstant.STATE_VIDEO_COMMON:
			break;
		default:
			break;
		}
		return url;
	}
	
	
	//不再使用
	private IEnumerator GetVideoStyleAndAddToCache(int type,string url){
		WWW  ret = new WWW(url);
		yield return ret;
		if(ret.error != null){
			Debug.LogError("GetVideoStyle->error:"+ret.error);
			yield break;
		}
		
		if(string.IsNullOrEmpty(ret.text)){
			yield break;
		}
		
		pauseJsonDataForVideoStyle(type,ret.text);
			
		videoStyleFinshCount++;
		if(videoStyleFinshCount>=videoOnlineType.Length)
		{
			hasGettedVedioStyle = true;
		}
	}
	
	
	private void pauseJsonDataForVideoStyle(int type,string jsonData){
		
		//利用链表添加元素
		LinkedList<VideoStyleObject> styleObjqueue = new LinkedList<VideoStyleObject>();
		
		
		//添加到风格链表缓存
		mStyleCacheManager.AddToVideoStyleListCache(type,styleObjqueue);
		
	}
}
