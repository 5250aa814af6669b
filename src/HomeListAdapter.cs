/*
 * Binds video models to poster cells and loads poster textures through MVideoImageLoader, whose
 * callback it implements. A texture request checks the cache first, then a disk-cache path, then
 * the network. Each queued request records the URL's hash against the poster index in
 * mUrlToItemIndexMap, and TextureCallback uses that map to find which poster in AllPoster and
 * which model in VideoModelList to update. AllPoster and VideoModelList are parallel lists indexed
 * by the same position, so both must be set in the same order. A model's IsLoading flag is set
 * when its request is queued and cleared in TextureCallback, which stops duplicate requests for
 * that model.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;

/// <summary>
/// 用于生产视频列表
/// 根据数据生产 和视频数量一致的海报
/// </summary>
public class HomeListAdapter : MVideoImageLoader.VideoImageLoaderListener
{

    private List<MVideoModel> mVideoModelList;
    /// <summary>
    /// Poster cells, in the same order as VideoModelList. Assign it before GetPosterTexture or any
    /// texture callback.
    /// </summary>
    public List<GameObject> AllPoster;

    /// <summary>
    /// Fallback posters used when a load returns no texture: H for 360 videos, V for the others.
    /// </summary>
    private Texture2D defaultTextureH;
    private Texture2D defaultTextureV;

    private MonoBehaviour mMonoBehaviour;

    public List<MVideoModel> VideoModelList
    {
        get { return mVideoModelList; }
        set { mVideoModelList = value; }
    }

    /// <summary>
    /// 当前地址对应的索引
    /// </summary>
    private SortedList<int, int>         mUrlToItemIndexMap;
    /// <summary>
    /// Created in the constructor with the MonoBehaviour passed in.
    /// </summary>
    public MVideoImageLoader mImageLoader;

    public HomeListAdapter(MonoBehaviour behaviour)
    {
        mMonoBehaviour = behaviour;
      
        mImageLoader = new MVideoImageLoader(behaviour);
      
        // Loaded from Resources once per adapter; a missing asset leaves the field null.
        defaultTextureH = Resources.Load("Common/VideoList/default_poster_H") as Texture2D;
        defaultTextureV = Resources.Load("Common/VideoList/default_poster_V") as Texture2D;

        this.mVideoModelList = new List<MVideoModel>();
        this.mUrlToItemIndexMap = new SortedList<int, int>();
    }

   

    private static ChildListManager mChildListManager = null;

    public void GetPosterTexture()
    {
        int index = 0;
        // Pairs each cell with the model at the same index, so VideoModelList needs at least as
        // many entries as AllPoster.
        foreach (GameObject go in AllPoster)
        {
            getView(index, go, mVideoModelList[index]);
            index++;
        }
    }

    /// <summary>
    /// Sets the cell caption from the model title, trims it through the LabelWrap on child
    /// TextContents, and stores the model on the cell's MVideoItem.
    /// </summary>
    public void getView(int index, GameObject cell, MVideoModel videoModel)
    {

        MVideoItem mViewItem = cell.GetComponent<MVideoItem>();
        MVideoModel model = videoModel;
        mViewItem.text = model.VideoModelTitle;
       
        LabelWrap labelWrap = cell.transform.FindChild("TextContents").GetComponent<LabelWrap>();
        labelWrap.RestrictTextContent();

        mViewItem.mVideoModel = model;
        if (model != null && model.VideoModelThumbPath != null && model.VideoModelThumbPath.Length > 0)
        {

        }
    }


    public void ClearView(int index, GameObject gObj)
    {

    }

    public void TextureCallback(string style, string url, bool isNet, Texture2D result)
    {
        // The key is the same URL hash that GetFromLocal or GetFromNet stored: the local path for
        // disk loads, or the thumbnail URL for network loads.
        int urlHashCode = url.GetHashCode();
        if (!mUrlToItemIndexMap.ContainsKey(urlHashCode))
        {
            // An unmapped URL is logged and dropped without touching any poster or model.
            Debug.LogError("TextureCallback key is not in mUrlToItemIndexMap: url-> " + url);
            return;
        }
        //获取海报的索引 根据url的hash
        int index = mUrlToItemIndexMap[urlHashCode];

        if (result != null)
        {
            Debug.Log("Update texture index : " + index + ",texture id is: " + result.GetNativeTextureID());
        }

        GameObject go = this.AllPoster[index];

       

        // 视频图片

        if (go != null)
        {
            UITexture uiTexture = go.transform.FindChild("PosterIcon").GetComponent<UITexture>();
            if (result != null)
            {
                uiTexture.mainTexture = result;
            }
            else
            {
                // A failed load still gives the poster a picture: the default chosen by whether
                // its model is a 360 video.
                Debug.LogError("TextureCallback result is null,Url-> " + url);
                if (go.GetComponent<PosterControl>().VideoModel.Is360Video)
                {
                    uiTexture.mainTexture = defaultTextureH;
                }
                else
                {
                    uiTexture.mainTexture = defaultTextureV;
                }

            }
           
        }

        // 纹理缓存
        if (result != null)
        {
            // Only successful loads are cached, keyed by the URL and by whether it came from the
            // network.
            ObjectInstanceUtil.mCacheController.AddTextureToCache(url, isNet, result);
        }

        // 状态更新
        MVideoModel model = this.mVideoModelList[index];
        // Clearing the flag lets GetFromLocal or GetFromNet request this model again.
        model.IsLoading = false;
    }


    public void GetDownLoadResult(string url, string loaclUrl, int status)
    {
    }
   
    /// <summary>
    /// 获得海报纹理
    /// </summary>
    private void GetTexture(GameObject cell, MVideoModel video, int index)
    {
        // 获取图片, 在每个条目获取图片时都需要检测 控制器是否初始化
        UITexture uiTexture = cell.transform.FindChild("PosterIcon").GetComponent<UITexture>();
        if (ObjectInstanceUtil.mCacheController == null)
        {
            Debug.Log("GetTexture ---------------------------");
        }
        // 1. 优先判断图片的网络地址是否存在，不存在是本地地址的问题
        Texture2D texture2d = ObjectInstanceUtil.mCacheController.GetTextureFromCache(video.VideoModelThumbPath);

        // 从缓存中查找
        if (texture2d != null)
        {
            // The thumbnail URL itself is cached in memory, so no request is needed.
            uiTexture.mainTexture = texture2d;
        }
        else
        {
            // 2. 根据缓存中的本地地址查找图片

            // 从磁盘获取url
            string textureUrl = ObjectInstanceUtil.mCacheController.GetTextureCacheFileUrl(video.VideoModelThumbPath);
            // A disk-cache path exists, so the in-memory cache is checked under that path before a
            // local load is queued.
            if (textureUrl != null)
            {
                // 从缓存中获取
                Texture2D tex = ObjectInstanceUtil.mCacheController.GetTextureFromCache(textureUrl);
                if (tex != null)
                {
                    uiTexture.mainTexture = tex;
                }
                else
                {
                    // 从本地加载
                    this.GetFromLocal(textureUrl, video, index);
                }
            }
            else
            {
                // 从缓存和本地都没有获取到， 使用默认图片，同时加载网络地址
                this.GetFromNet(video, index);
            }

        }
    }

    /// <summary>
    /// 从本地加载图片
    /// </summary>
    private void GetFromLocal( string localUrl, MVideoModel video, int index)
    {
        // 是否正在加载
        if (video.IsLoading)
        {
            // A request for this model is already pending; returning avoids queuing a second one.
            return;
        }
        video.IsLoading = true;

        // 直接加载
        ImageLoaderObj imageLoaderObj = new ImageLoaderObj();

        // Models of type RecommandVideo use that fixed style; all other models use their own
        // VideoModelStyle.
        if ("RecommandVideo".Equals(video.VideoModelType))
        {
            imageLoaderObj.Style = "RecommandVideo";
        }
        else
        {
            imageLoaderObj.Style = video.VideoModelStyle;
        }
        imageLoaderObj.Url = localUrl;
        imageLoaderObj.UrlIsNet = false;
        imageLoaderObj.Index = index;
        // imageLoadingList is static, so requests from every adapter share one list.
        if (!MVideoImageLoader.imageLoadingList.Contains(imageLoaderObj))
        {
            MVideoImageLoader.imageLoadingList.Add(imageLoaderObj);
        }

        // Only the first index for a given path hash is kept; a later poster with the same URL
        // still maps to the first poster.
        if (!mUrlToItemIndexMap.ContainsKey(localUrl.GetHashCode()))
        {
            mUrlToItemIndexMap.Add(localUrl.GetHashCode(), index);
        }
    }

    /// <summary>
    /// 从网络加载图片
    /// </summary>
    private void GetFromNet(MVideoModel video, int index)
    {
        if (video.IsLoading)
        {
            return;
        }
        video.IsLoading = true;

        // 创建加载请求
        ImageLoaderObj imageLoaderObj = new ImageLoaderObj();
       

        if ("RecommandVideo".Equals(video.VideoModelType))
        {
            imageLoaderObj.Style = "RecommandVideo";
        }
        else
        {
            imageLoaderObj.Style = video.VideoModelStyle;
        }
        // Network requests use the thumbnail URL, which is also the map key saved below.
        imageLoaderObj.Url = video.VideoModelThumbPath;
        imageLoaderObj.UrlIsNet = true;
        imageLoaderObj.Index = index;
        if (!MVideoImageLoader.imageLoadingList.Contains(imageLoaderObj))
        {
            MVideoImageLoader.imageLoadingList.Add(imageLoaderObj);
        }

        // 保存映射关系
        if (!mUrlToItemIndexMap.ContainsKey(video.VideoModelThumbPath.GetHashCode()))
        {
            mUrlToItemIndexMap.Add(video.VideoModelThumbPath.GetHashCode(), index);
        }
    }

    /// <summary>
    /// Builds a string key from the URL's hash, a fixed literal and the index. After a warning, it
    /// returns null for a null URL or a negative index. For example, index 3 yields the hash
    /// digits, then the literal, then 3.
    /// </summary>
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
        string key = url.GetHashCode().ToString() + "velbebex" + index;
        return key;
    }
}
