/*
 * Fills grid cells from a list of video models and starts a thumbnail download when the shared
 * cache misses. A click opens the player through a native activity call, using a path or URL
 * chosen by the model's tag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Supplies MVideoModel cells to a grid and checks VideoMainControl's shared texture cache before
/// loading a thumbnail.
/// </summary>
public class LocalVideoAdapter : BaseAdapter
{
    private List<MVideoModel> mVideoModelList;
    public int mCellHeight = 80;
    public int mCellWidth = 60;
    private Texture2D defaultTexture;
    private MonoBehaviour mMonoBehaviour;
    public int mMaxLine;
    /// <summary>
    /// The adapter is not a MonoBehaviour, so it needs the given behaviour to run its download
    /// coroutines.
    /// </summary>
    public LocalVideoAdapter(MonoBehaviour behaviour)
    {
        mMonoBehaviour = behaviour;
    }
    /// <summary>
    /// Must run before Size or getView unless MVideoModelList is assigned, since both read the
    /// list.
    /// </summary>
    public void Init()
    {
        defaultTexture = Resources.Load("Common/VideoList/video_icon") as Texture2D;
        mVideoModelList = new List<MVideoModel>();
    }
    public List<MVideoModel> MVideoModelList
    {
        get { return mVideoModelList; }
        set { mVideoModelList = value; }
    }
    public int Size()
    {
        return mVideoModelList.Count;
    }
    /// <summary>
    /// Index must be below Size. Cached thumbnails are applied at once; otherwise the default icon
    /// shows until the download finishes.
    /// </summary>
    public void getView(int index, GameObject cell)
    {
        VideoItem item = cell.GetComponent<VideoItem>();
        MVideoModel model = mVideoModelList[index];
        item.text = model.VideoModelTitle;
        item.mVideoModel = model;
        UIEventListener.Get(cell).onClick = onItemClick;
		if (model != null && model.VideoModelThumbPath != null && model.VideoModelThumbPath.Length > 0) {
			UITexture uiTexture = cell.transform.FindChild ("VideoIcon").GetComponent<UITexture> ();
			if (!VideoMainControl.HasKey (model.VideoModelThumbPath)) {
				uiTexture.mainTexture = defaultTexture;
				mMonoBehaviour.StartCoroutine (GetTexture (model.VideoModelThumbPath, uiTexture,model.VideoModelTag));

			} else {
				uiTexture.mainTexture = VideoMainControl.GetTexture (model.VideoModelThumbPath);
			}
		}
    }
	IEnumerator GetTexture(string url,UITexture textureIcon,string localOrNet) {
        string filePath = null;
        if (localOrNet.Equals("local"))
        {
            filePath = "file:///" + url;
        }
        else if (localOrNet.Equals("net"))
        {
            filePath = url;
        }
        WWW www = new WWW(filePath);

		yield return www;
        Debug.Log("filePath : "+ filePath);
        Debug.Log("www.error" +www.error);
	    // The cache key is the untransformed url, matching the HasKey check in getView; if the
	    // download fails, the default icon remains.
	    if (www.isDone && www.error ==null)
		{
			Texture2D texture = www.texture;
			Debug.Log("url : "+url+" texture :  "+texture);
			VideoMainControl.AddTexture(url,texture);
			textureIcon.mainTexture = texture;
		}
	}
    public void onItemClick(GameObject go)
    {
        VideoItem item = go.GetComponent<VideoItem>();
        Debug.Log("onItemClick : " + item.mVideoModel.VideoModelTitle);
        // playVideo
        bool result = false;
        string playUrl = null;
        // Local videos play from VideoModelData and network videos from VideoModelPlayUrl; any
        // other tag passes a null URL.
        if (item.mVideoModel.VideoModelTag.Equals("local"))
        {
            playUrl = item.mVideoModel.VideoModelData;
        }
        else if (item.mVideoModel.VideoModelTag.Equals("net"))
        {
            playUrl = item.mVideoModel.VideoModelPlayUrl;
        }
        Debug.Log("onItemClick : playUrl is-  " + playUrl);
        result = PicoUnityActivity.CallObjectMethod<bool>(ref result, "startActivityForUnity", new object[3] { "videoplayer", playUrl, item.mVideoModel.VideoModelTag });
    }
}
