/*
 * Fills grid cells from a list of video models and loads each cell's thumbnail in the background.
 * The grid calls Size and getView. getView fills in the text, sets a default icon and asks
 * GetTexture for the real image. GetTexture tries the per-style memory cache first, then a
 * disk-cache file, then the network. Loads go through VideoImageLoader, and a map from URL hash to
 * cell index lets TextureCallback find the cell to update when an image arrives. The texture is
 * then cached under its style and URL.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class OnlineVideoAdapter : BaseAdapter, VideoImageLoader.VideoImageLoaderListener
{
	
	public int mMaxLine;
	
	public int mCellHeight = 80;
	public int mCellWidth = 60;
	
	
	private CustomGrid mGrid;
	
	private List<MVideoModel> mVideoModelList;

	private Texture2D defaultTexture;
	
	private MonoBehaviour mMonoBehaviour;
	
	private VideoImageLoader mImageLoader;
	
	/// <summary>
	/// Keyed by the string hash of the URL handed to the loader, which is either a net URL or a
	/// local file path. Later adds for a hash are skipped, so the first index stored is the one
	/// kept.
	/// </summary>
	private Dictionary<int,int> mUrlToItemIndexMap; //图片加载完成后 通过URL获得Item索引
	

	public OnlineVideoAdapter(MonoBehaviour behaviour,CustomGrid grid)
	{
		mMonoBehaviour = behaviour;
		mGrid = grid;
		mImageLoader = new VideoImageLoader (behaviour);
		mImageLoader.SetListener (this);
		// Shown in each cell until its thumbnail arrives.
		defaultTexture = Resources.Load ("Common/VideoList/video_icon") as Texture2D;
		mVideoModelList = new List<MVideoModel>();
		mUrlToItemIndexMap = new Dictionary<int,int> ();
	}
	
	public List<MVideoModel> VideoModelList {
		get{ return this.mVideoModelList; }
		set {  this.mVideoModelList = value; }
	}
	public int Size()
	{
		return mVideoModelList.Count;
	}
	public void getView(int index, GameObject cell)
	{
		// Returns before touching the cell when the list is empty, so no click handlers, text or
		// icon are set.
		if (mVideoModelList.Count <= 0) {
			Debug.Log("getView count is 0");
			return;
		}
		
		UIEventListener.Get(cell).onClick = this.onItemClick;
		UIEventListener.Get(cell).onHover = this.onItemHover;
		
		VideoItem item = cell.GetComponent<VideoItem>();
		MVideoModel video = mVideoModelList[index];
		item.text = video.VideoModelTitle; 
		item.Des = video.VideoModelDes;
		item.mVideoModel = video;
		
		// Cells without a thumbnail path keep their current icon. Others get the default first, so
		// the cell shows it until GetTexture or the later callback replaces it.
		if ((video != null)&&(video.VideoModelThumbPath!=null)&&(video.VideoModelThumbPath.Length>0)) {
			UITexture iconTexture = cell.transform.FindChild("VideoIcon").GetComponent<UITexture>();
			iconTexture.mainTexture = defaultTexture;
			GetTexture(iconTexture,video,index);
		}
	}
	
	public void onItemClick(GameObject go)
	{
		VideoItem item = go.GetComponent<VideoItem> ();
		Debug.Log ("onItemClick : " + item.mVideoModel.VideoModelTitle);

		bool isLocalVideo = false;
		string playUrl = null;
		// Models built by OnlineVideoListController are tagged "net", so their play URL is
		// VideoModelPlayUrl. The chosen URL is only logged; the detail page is opened by model ID.
		if (item.mVideoModel.VideoModelTag.Equals ("local")) {
			playUrl = item.mVideoModel.VideoModelData;
		}
		else if(item.mVideoModel.VideoModelTag.Equals("net")){
			playUrl = item.mVideoModel.VideoModelPlayUrl;
		}
		Debug.Log ("onItemClick : playUrl is-  " + playUrl);
		Detail.Show(item.mVideoModel.VideoModelID);
	}
	
	public void onItemHover(GameObject go,bool isHover)
	{
		if (isHover){
			// Over 0.2 seconds, moves the cell to z = -50 while hovered and back to z = 0
			// otherwise, keeping x and y.
			TweenPosition.Begin(go,0.2f,new Vector3(go.transform.localPosition.x,go.transform.localPosition.y,-50f));
		}else{
			TweenPosition.Begin(go,0.2f,new Vector3(go.transform.localPosition.x,go.transform.localPosition.y,0f));
		}
	}

	//接受图片下载结果回调
	public void TextureCallback(string style,string url,Texture2D result){
		Debug.Log ("Update----style: " + style+ " url : " +url);
		// The loader passes back the same string that was hashed when the load started, so the
		// lookup matches; callbacks for URLs not in the map are ignored.
		int  imageUrlHash = url.GetHashCode();
		if(!mUrlToItemIndexMap.ContainsKey(imageUrlHash)){
			return;
		}
		//绑定到当前的GameObject，不是item！
		int itemIndex = mUrlToItemIndexMap [imageUrlHash];
		Debug.Log ("Update texture index : " + itemIndex);
		// If the grid returns no object for this index, only the cache and the loading flag are
		// updated.
		GameObject gameObject = mGrid.GetItem (itemIndex);
		if (gameObject != null) {
			UITexture texture = gameObject.transform.FindChild("VideoIcon").GetComponent<UITexture>();
			texture.mainTexture = result;
		}

		//加入到风格内存缓存
		VideoMainControl.mCacheController.AddTextureToCache (style,url,result);

		MVideoModel video = mVideoModelList[ itemIndex];
		// Clearing the flag lets GetFromLocal or GetFromNet start a new load for this model.
		video.IsLoading = false;
	}
	
	//第二步回调
	public	void GetDownLoadResult(string url, string loaclUrl,int status){
	}

	//设置图片：从风格内存缓存-->本地缓存-->网络下载
	private void GetTexture(UITexture textureIcon,MVideoModel video,int index){
		//从风格缓存中读取
		Texture2D texture = VideoMainControl.mCacheController.GetTextureFromCache (video.VideoModelStyle, video.VideoModelThumbPath);
		if (texture != null) {
			textureIcon.mainTexture = texture;
		} else {
			string localUrlStr = VideoMainControl.mCacheController.GetTextureCacheFileUrl (video.VideoModelThumbPath);//文件名Hash值
			// A non-null path is taken as a disk-cache entry for this thumbnail. The memory cache
			// is checked again under that path because local loads are cached under it, not under
			// the net URL.
			if(localUrlStr != null){
				Texture2D cachedTexture = VideoMainControl.mCacheController.GetTextureFromCache(video.VideoModelStyle,localUrlStr);
				if(cachedTexture != null){
					textureIcon.mainTexture = cachedTexture;
				}else{
					GetFromLocal(localUrlStr,video,index);
				}
			}
			else{
				GetFromNet(video,index);
			}			
		}

	}

	//从磁盘缓存加载本地Texture图片
	private void GetFromLocal(string localUrl,MVideoModel video,int index){
		// Stops a second request for the same model while one is running, e.g. when getView runs
		// again for the cell before the image arrives.
		if(video.IsLoading){
			Debug.Log("GetFromLocal---> current item image is loading");
			return;
		}
			video.IsLoading = true;
		
		mImageLoader.LoadLocalImage(video.VideoModelStyle,localUrl);
		// Recording the index after starting the load still works, because the loader's coroutine
		// yields on WWW before it calls TextureCallback.
		if( !mUrlToItemIndexMap.ContainsKey(localUrl.GetHashCode())){
			mUrlToItemIndexMap.Add(localUrl.GetHashCode(),index);
		}
		
	}

	//从网络下载图片，并保存在磁盘缓存
	private void GetFromNet(MVideoModel video, int index){
		if(video.IsLoading){
			Debug.Log("GetFromNet---> current item image is loading");
			return;
		}
			video.IsLoading = true;
		
		mImageLoader.LoadNetImage(video.VideoModelStyle,video.VideoModelThumbPath);
		// Keyed by the net URL, which is the string the loader's download coroutine passes back to
		// TextureCallback.
		if( !mUrlToItemIndexMap.ContainsKey(video.VideoModelThumbPath.GetHashCode())){
			mUrlToItemIndexMap.Add(video.VideoModelThumbPath.GetHashCode(),index);
		}		
	}

}
