/*
 * Feeds local video models into page cells and loads their poster thumbnails. LocalListShowCtl
 * builds it, hands it each page's model list through VideoModelList, and refreshes its child list
 * manager before every redraw. getView fills a cell with title and model, then starts an
 * asynchronous thumbnail load tagged with that cell. Thumbnails can also go through the queue
 * shared with MVideoImageLoader: GetFromLocal queues a request and records which item index asked
 * for the URL. TextureCallback then uses that record to find the cell, set its texture, cache the
 * image and clear the model's loading flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public class LocalListAdapter : MBaseAdapter, MVideoImageLoader.VideoImageLoaderListener
{

    private List<MVideoModel> mVideoModelList;
    private MonoBehaviour mMonoBehaviour;
    /// <summary>
    /// Maps a thumbnail URL's hash code to the absolute item index that queued it; GetFromLocal
    /// fills it, TextureCallback reads it, and entries are never removed here.
    /// </summary>
    private Dictionary<int, int> mUrlToItemIndexMap;
    private LocalListShowCtl mLocalListShowCtl;
    /// <summary>
    /// The child list the root list manager currently shows; TextureCallback finds cells in it, so
    /// it has to be refreshed before a redraw.
    /// </summary>
    public ChildListManager mChildListManager;
    public MVideoImageLoader mImageLoader;


    /// <summary>
    /// Builds its own MVideoImageLoader on the given behaviour; LocalListShowCtl reads it back
    /// through mImageLoader.
    /// </summary>
    public LocalListAdapter(MonoBehaviour behaviour,LocalListShowCtl localListShowCtl)
    {
        mMonoBehaviour = behaviour;
        mImageLoader = new MVideoImageLoader(behaviour);
        mLocalListShowCtl = localListShowCtl;
        mVideoModelList = new List<MVideoModel>();
        mUrlToItemIndexMap = new Dictionary<int, int>();
    }


    /// <summary>
    /// Keeps the caller's list object itself rather than a copy; null is allowed, and Size then
    /// reports 0.
    /// </summary>
    public List<MVideoModel> VideoModelList
    {
        set
        {
            mVideoModelList = value;
        }

        get
        {
            return mVideoModelList;
        }
    }

    public void SetListType()
    {
        mChildListManager = mLocalListShowCtl.mRootListManager.GetCurShowChildListManager();
    }

    public void UpdataChildListManager()
    {
        mChildListManager = mLocalListShowCtl.mRootListManager.GetCurShowChildListManager();
    }

    public int Size()
    {
        int count = 0;

        if (mVideoModelList != null)
        {
            count = mVideoModelList.Count;
        }
        return count;
    }

    /// <summary>
    /// Fills the cell for item index. The cell needs MVideoItem and LocalPosterCtl components and
    /// children named TextContents and PosterIcon. With no items it only logs.
    /// </summary>
    public void getView(int index, GameObject cell)
    {
        if (mVideoModelList == null || mVideoModelList.Count <= 0)
        {
            Debug.Log("getView count is 0");
            return;
        }
        MVideoItem text = cell.GetComponent<MVideoItem>();
        LocalPosterCtl localPoster = cell.GetComponent<LocalPosterCtl>();
        MVideoModel video = mVideoModelList[index];

        localPoster.VideoModel = video;
        text.text = video.VideoModelTitle;
       LocalLabelWrap localLabelWrap= cell.transform.FindChild("TextContents").GetComponent<LocalLabelWrap>();
        localLabelWrap.RestrictTextContent();
        text.mVideoModel = video;

        Debug.Log("getView---> video.VideoModelThumbPath " + video.VideoModelThumbPath);
        // Without a thumbnail path no load starts, and the poster keeps the texture it already
        // shows.
        if (video != null && video.VideoModelThumbPath != null && video.VideoModelThumbPath.Length > 0)
        {
            UITexture texture = cell.transform.FindChild("PosterIcon").GetComponent<UITexture>();
            // The default poster covers any earlier item's image while the load runs.
            texture.mainTexture = ObjectInstanceUtil.defaultTextureV;
            Debug.Log("getView LocalImageLoader: ");
            // The cell goes along as Tag so LoadImageComplete knows where the image belongs.
            new ImageLoaderPlugin.LocalImageLoader(video.VideoModelThumbPath, true, LoadImageComplete) { Tag = cell }.StartLoad();

        }
    }

    //清理该Item的View
    public void ClearView(int index, GameObject gObj)
    {
        // Only the poster is reset; the title and model on the cell stay as they were.
        UITexture texture = gObj.transform.FindChild("PosterIcon").GetComponent<UITexture>();
        texture.mainTexture = ObjectInstanceUtil.defaultTextureV;
    }

    public void TextureCallback(string style, string url, bool isNet, Texture2D result)
    {
        int hashCode = url.GetHashCode();
        if (!mUrlToItemIndexMap.ContainsKey(hashCode))
        {
            Debug.LogError("TextureCallback key is not in mUrlToItemIndexMap: url-> " + url);
            return;
        }


        int itemIndex = mUrlToItemIndexMap[hashCode];

        // The absolute index is turned into a slot on the shown page, so with 15 per page item 17
        // lands in slot 2.
        GameObject gobj = mChildListManager.GetItem(itemIndex % mLocalListShowCtl.pagePerCount);
        // If no cell fills that slot the texture is skipped, but the caching and loading flag
        // below still run.
        if (gobj != null)
        {
            UITexture texture = gobj.transform.FindChild("PosterIcon").GetComponent<UITexture>();

            if (result != null)
            {
                texture.mainTexture = result;
            }
            else
            {
                Debug.LogError("TextureCallback result is null,Url-> " + url);
                texture.mainTexture = ObjectInstanceUtil.defaultTextureV;
            }
        }

        if (result != null)
        {
            ObjectInstanceUtil.mCacheController.AddTextureToCache(url, isNet, result);
        }

        // Clearing the flag, even after a failed load, lets GetFromLocal queue this item again.
        MVideoModel video = mVideoModelList[itemIndex];
        video.IsLoading = false;   //将video的加载状态设置为false
    }

    public void GetDownLoadResult(string url, string loaclUrl, int status)
    {

    }

    //从本地缓存获取图片
    private void GetTexture(GameObject cell, MVideoModel video, int index)
    {

        UITexture texture = cell.transform.FindChild("PosterIcon").GetComponent<UITexture>();


        if (ObjectInstanceUtil.mCacheController == null)
        {

            Debug.Log("GetTexture ---------------------------" + ""); ;
        }
        // A cache hit is shown at once; a miss queues a load whose result comes through
        // TextureCallback.
        Texture2D bmp = ObjectInstanceUtil.mCacheController.GetTextureFromCache(video.VideoModelThumbPath);

        if (bmp != null)
        {
            texture.mainTexture = bmp;
        }
        else
        {
            GetFromLocal(video.VideoModelThumbPath, video, index);

        }
    }

    private void GetFromLocal(string localUrl, MVideoModel video, int index)
    {
        // The flag stops the same model from being queued twice while its load is pending.
        if (video.IsLoading)  //如果该video正在加载中
        {
            return;
        }

        video.IsLoading = true;   //将video的加载状态设置为true
        ImageLoaderObj imageLoader = new ImageLoaderObj();
        imageLoader.Style = video.VideoModelStyle;
        imageLoader.Url = localUrl;
        imageLoader.UrlIsNet = false;
        imageLoader.Index = index;
        if (!MVideoImageLoader.imageLoadingList.Contains(imageLoader))
        {
            MVideoImageLoader.imageLoadingList.Add(imageLoader);
        }
        // Only the first index per URL is kept: if items 2 and 5 share a thumbnail path, the map
        // holds 2 and the callback updates item 2's slot.
        if (!mUrlToItemIndexMap.ContainsKey(localUrl.GetHashCode()))
        {
            mUrlToItemIndexMap.Add(localUrl.GetHashCode(), index);
        }
    }

    private string GetKeyFromUrl(string url, int index)
    {
        if (url == null)
        {
            Debug.LogWarning("GetKeyFromUrl->url is null");
            return null;
        }
        if (index < 0)
        {
            Debug.LogWarning("GetKeyFromUrl->index is invalid: " + index);
            return null;
        }

        // For a hash of 1234 and index 3 the key is "1234velbebex3".
        string key = url.GetHashCode() + "velbebex" + index;

        return key;
    }

    public void LoadImageComplete(ImageLoaderPlugin.LocalImageLoader localImageLoader, ImageLoaderPlugin.LocalImageLoaderResponse response)
    {
        // A missing loader or response ends here with a warning and no texture change.
        if (localImageLoader == null || response == null)
        {
            Debug.LogWarning("localImageLoader or response is null: localImageLoader= " + localImageLoader + " Response= " + response);
            return;
        }
        Debug.Log("loadComplete: url = " + localImageLoader.Url);
        GameObject cell = localImageLoader.Tag as GameObject;
        // The cell may have been reused for another item since this load started.
        if (cell.GetComponent<MVideoItem>().mVideoModel.VideoModelThumbPath != localImageLoader.Url)
        {
            return;
        }
        UITexture texture = cell.transform.FindChild("PosterIcon").GetComponent<UITexture>();
        texture.mainTexture = response.DataAsTexture2D;
    }
}
