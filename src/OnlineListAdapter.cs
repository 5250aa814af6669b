/*
 * Binds a list of video models to list cells by filling each cell's title and poster texture for a
 * given item index. Posters are looked up in the cache controller, first by thumbnail path and
 * then by a local cache-file url. If neither lookup finds a texture, a load request is queued on
 * the static MVideoImageLoader.imageLoadingList and the hash of its url is mapped to the item
 * index. When the loader calls TextureCallback, that map finds the cell within the current child
 * list. The callback then sets the texture or a default, caches successful results and clears the
 * model's IsLoading flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OnlineListAdapter : MBaseAdapter, MVideoImageLoader.VideoImageLoaderListener
{
    public MVideoImageLoader mImageLoader;
    public ChildListManager mChildListManager;

    private List<MVideoModel> mVideoModelList;
    private MonoBehaviour mMonoBehaviour;
    /// <summary>
    /// Keys are url.GetHashCode() of each queued url (a local file url or a thumbnail path), and
    /// values are absolute indexes into mVideoModelList. Only the first index registered for a key
    /// is kept.
    /// </summary>
    private Dictionary<int, int> mUrlToItemIndexMap;
    /// <summary>
    /// Remembered by SetListType so UpdataChildListManager asks the same root manager, vertical or
    /// horizontal, again.
    /// </summary>
    private Boolean curIsVertical;

    public OnlineListAdapter(MonoBehaviour behaviour)
    {
        mMonoBehaviour = behaviour;
        mImageLoader = new MVideoImageLoader(behaviour);
        mVideoModelList = new List<MVideoModel>();
        mUrlToItemIndexMap = new Dictionary<int, int>();
    }

    public List<MVideoModel> VideoModelList
    {
        get
        {
            return this.mVideoModelList;
        }

        set
        {
            // Only a different list reference clears the url map. Re-assigning the same list after
            // appending to it keeps pending mappings valid, because appending does not shift
            // existing indexes.
            if (value != mVideoModelList)
                mUrlToItemIndexMap.Clear();
            mVideoModelList = value;
        }
    }

    public void SetListType(Boolean isVerticalList)
    {
        curIsVertical = isVerticalList;
        if (isVerticalList)
        {
            mChildListManager = ObjectInstanceUtil.mVRootListManager.GetCurShowChildListManager();
        }
        else
        {
            mChildListManager = ObjectInstanceUtil.mHRootListManager.GetCurShowChildListManager();
        }
    }

    /// <summary>
    /// Picks up whichever child list the root manager shows now, using the orientation from the
    /// last SetListType call; TextureCallback resolves cells against it.
    /// </summary>
    public void UpdataChildListManager()
    {
        if (curIsVertical)
        {
            mChildListManager = ObjectInstanceUtil.mVRootListManager.GetCurShowChildListManager();
        }
        else
        {
            mChildListManager = ObjectInstanceUtil.mHRootListManager.GetCurShowChildListManager();
        }
    }

    public int Size()
    {
        int count = 0;
        if (this.mVideoModelList != null)
        {
            count = mVideoModelList.Count;
        }

        return count;
    }

    public void getView(int index, GameObject cell)
    {
        // With a null or empty list, nothing is bound and the cell keeps whatever it showed
        // before.
        if (mVideoModelList == null || mVideoModelList.Count <= 0)
        {
            Debug.Log("getView count is 0");
            return;
        }

        MVideoItem itemBar = cell.GetComponent<MVideoItem>();
        PosterControl controller = cell.GetComponent<PosterControl>();

        // The index is absolute within the whole model list, not relative to the page.
        MVideoModel video = mVideoModelList[index];
        controller.VideoModel = video;

        itemBar.text = video.VideoModelTitle;
        LabelWrap titleTextWrap = cell.transform.FindChild("TextContents").GetComponent<LabelWrap>();
        titleTextWrap.RestrictTextContent();
        itemBar.mVideoModel = video;
        if (video != null)
        {
            if (video.VideoModelThumbPath != null && video.VideoModelThumbPath.Length > 0)
            {
                GetTexture(cell, video, index);
            }
        }
    }

    /// <summary>
    /// Chooses the default poster from the global ObjectInstanceUtil.CurIsVertical, not from this
    /// adapter's curIsVertical.
    /// </summary>
    public void ClearView(int index, GameObject gObj)
    {
        UITexture tex = gObj.transform.FindChild("PosterIcon").GetComponent<UITexture>();
        if (!ObjectInstanceUtil.CurIsVertical)
        {
            tex.mainTexture = ObjectInstanceUtil.defaultTextureH;
        }
        else
        {
            tex.mainTexture = ObjectInstanceUtil.defaultTextureV;
        }
    }

    public void TextureCallback(String style, String url, Boolean isNet, Texture2D result)
    {
        // A url that was never registered by GetFromLocal or GetFromNet, or whose mapping was
        // dropped when the list was replaced, is logged and ignored.
        int key = url.GetHashCode();
        if (!mUrlToItemIndexMap.ContainsKey(key))
        {
            Debug.LogError("TextureCallback key is not in mUrlToItemIndexMap: url-> " + url);
            return;
        }
        int index = mUrlToItemIndexMap[key];
        // Cells exist per page, so the index modulo the page size gives the position in the shown
        // child list; with pagePerCount 15, index 17 maps to cell 2. A null cell skips only the
        // texture assignment.
        GameObject obj = mChildListManager.GetItem(index % ObjectInstanceUtil.mOnlineListShowCtl.pagePerCount);
        if (obj != null)
        {
            UITexture tex = obj.transform.FindChild("PosterIcon").GetComponent<UITexture>();
            if (result != null)
            {
                tex.mainTexture = result;
            }
            else
            {
                Debug.LogError("TextureCallback result is null,Url-> " + url);
                // On a failed load, 360 videos fall back to the horizontal default poster and all
                // other videos to the vertical one.
                if (mVideoModelList[index].Is360Video)
                {
                    tex.mainTexture = ObjectInstanceUtil.defaultTextureH;
                }
                else
                {
                    tex.mainTexture = ObjectInstanceUtil.defaultTextureV;
                }
            }
        }

        // Only successful loads are cached, under the requested url and its isNet flag.
        if (result != null)
        {
            ObjectInstanceUtil.mCacheController.AddTextureToCache(url, isNet, result);
        }
        MVideoModel modle = mVideoModelList[index];
        // Cleared even when no cell was found, so a later getView can queue this item again.
        modle.IsLoading = false;
    }

    public void GetDownLoadResult(String url, String loaclUrl, int status)
    {
    }

    private void GetTexture(GameObject cell, MVideoModel video, int index)
    {
        UITexture tex = cell.transform.FindChild("PosterIcon").GetComponent<UITexture>();
        if (ObjectInstanceUtil.mCacheController == null)
        {
            Debug.Log("GetTexture ---------------------------");
        }
        Texture2D texture = ObjectInstanceUtil.mCacheController.GetTextureFromCache(video.VideoModelThumbPath);
        if (texture != null)
        {
            tex.mainTexture = texture;
        }
        else
        {
            // A non-null local url gets a second cache lookup under that url before a disk load is
            // queued; a null url sends the request to the network instead.
            String localUrl = ObjectInstanceUtil.mCacheController.GetTextureCacheFileUrl(video.VideoModelThumbPath);
            if (localUrl != null)
            {
                Texture2D texture2D = ObjectInstanceUtil.mCacheController.GetTextureFromCache(localUrl);
                if (texture2D != null)
                {
                    tex.mainTexture = texture2D;
                }
                else
                {
                    GetFromLocal(localUrl, video, index);
                }
            }
            else
            {
                GetFromNet(video, index);
            }
        }
    }

    private void GetFromLocal(String localUrl, MVideoModel video, int index)
    {
        // IsLoading keeps the same model from being queued twice while a request is pending;
        // TextureCallback resets it.
        if (video.IsLoading == true)
        {
            return;
        }

        video.IsLoading = true;
        ImageLoaderObj item = new ImageLoaderObj();
        // Recommended videos use a fixed style string instead of the model's own style.
        if ("RecommandVideo".Equals(video.VideoModelType))
        {
            item.Style = "RecommandVideo";
        }
        else
        {
            item.Style = video.VideoModelStyle;
        }
        item.Url = localUrl;
        item.UrlIsNet = false;
        item.Index = index;
        // The shared static queue is drained one item at a time by OnlineListShowCtl.Update.
        if (!MVideoImageLoader.imageLoadingList.Contains(item))
        { 
            MVideoImageLoader.imageLoadingList.Add(item);
        }

        // Keyed by the local url so that a callback carrying that same url resolves back to this
        // index.
        if (!mUrlToItemIndexMap.ContainsKey(localUrl.GetHashCode()))
        {
            mUrlToItemIndexMap.Add(localUrl.GetHashCode(), index);
        }
    }

    private void GetFromNet(MVideoModel video, int index)
    {
        if (video.IsLoading == true)
        {
            return;
        }

        video.IsLoading = true;
        ImageLoaderObj item = new ImageLoaderObj();
        if ("RecommandVideo".Equals(video.VideoModelType))
        {
            item.Style = "RecommandVideo";
        }
        else
        {
            item.Style = video.VideoModelStyle;
        }
        item.Url = video.VideoModelThumbPath;
        item.UrlIsNet = true;
        item.Index = index;
        if (!MVideoImageLoader.imageLoadingList.Contains(item))
        {            
            MVideoImageLoader.imageLoadingList.Add(item);
        }

        // Keyed by the thumbnail path, which is the url passed to the network loader.
        if (!mUrlToItemIndexMap.ContainsKey(video.VideoModelThumbPath.GetHashCode()))
        {
            mUrlToItemIndexMap.Add(video.VideoModelThumbPath.GetHashCode(), index);
        }
    }
}
