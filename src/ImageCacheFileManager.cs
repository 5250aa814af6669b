/*
 * Keeps a bounded in-memory index from network URLs to local cache file paths, keyed by each URL's
 * string hash, plus a list of the URLs in insertion order. The constructors create the cache
 * directory if it is missing. AddToCache evicts the oldest batch once the index reaches the limit
 * and then inserts. GetFileUrlFromeCache looks a path up by hash. Eviction removes index entries
 * only; files on disk are left alone here.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;

public class ImageCacheFileManager  {

    private Dictionary<int, string> mImageCacheFileUrl = new Dictionary<int, string>();

    private string localCacheFilePath;//本地缓存目录

    private int maxCacheFileSize = 50;//缓存文件的最大数量
    private int currentCacheSize;//当前缓存文件的数量
    private int clearCountOnceTime;//每次超过限制的时候清楚20%的最早缓存数据
    private LinkedList<string> cacheFileUrlList;//用来存放url信息，超过缓存进行删除
    public ImageCacheFileManager(string cacheDirectoryPath)
    {
        this.maxCacheFileSize = 50;
        // Eviction batch: with the default limit of 50, (int)(0.2 * 50) = 10 entries go per clear,
        // and a limit below 5 gives a batch of 0.
        this.clearCountOnceTime = (int)(0.2 * this.maxCacheFileSize);
        this.localCacheFilePath = cacheDirectoryPath;
        cacheFileUrlList = new LinkedList<string>();
        //检查目录是否存在，不存在则创建
        if (!Directory.Exists(this.localCacheFilePath))
        {
            Directory.CreateDirectory(this.localCacheFilePath);
        }
    }

    public ImageCacheFileManager(int imageCacheSize, string cacheDirectoryPath)
    {
        this.maxCacheFileSize = imageCacheSize;
        this.clearCountOnceTime = (int)(0.2 * this.maxCacheFileSize);
        this.localCacheFilePath = cacheDirectoryPath;
		cacheFileUrlList = new LinkedList<string>();
        //检查目录是否存在，不存在则创建
        if (!Directory.Exists(this.localCacheFilePath))
        {

            Directory.CreateDirectory(this.localCacheFilePath);
        }
    }

    public string LocalCacheFilePath {
        set {
            this.localCacheFilePath = value;
        }

        get {

            return this.localCacheFilePath;
        }

    }

    public int MaxCacheFileSize {
        set {
            // Changing the limit here does not recompute clearCountOnceTime, which stays at 20% of
            // the constructor's value.
            this.maxCacheFileSize = value;
        }

        get {
            return this.maxCacheFileSize;
        }
    }

    public string GetFileUrlFromeCache(string netUrl)
    {
        if (mImageCacheFileUrl.ContainsKey(netUrl.GetHashCode()))
        {
            return mImageCacheFileUrl[netUrl.GetHashCode()];
        }
        else {
            return null;
        }
    }

    public void AddToCache(string netUrl, string localUrl)
    {
        currentCacheSize = mImageCacheFileUrl.Count;
        if (currentCacheSize >= maxCacheFileSize)
        {
            ClearPriorCache();
        }
        // Keys are netUrl.GetHashCode(), so a second URL with an equal hash is ignored, which
        // keeps the dictionary and the ordered list in step.
        if (!mImageCacheFileUrl.ContainsKey(netUrl.GetHashCode()))
        {
            mImageCacheFileUrl.Add(netUrl.GetHashCode(), localUrl);
            cacheFileUrlList.AddLast(netUrl);
        }
    }

    private void ClearPriorCache() {
        Debug.Log("clear image cache");
        if (cacheFileUrlList.Count <= clearCountOnceTime)
        {
            Debug.Log("mImagePathList do not need clear,current Count is " + cacheFileUrlList.Count);
            return;
        }
        string url;
        // Example: with limit 50, batch 10 and 50 URLs listed, the 10 oldest are dropped from both
        // structures, leaving 40 before the new entry is added.
        for(int i = 0; i < clearCountOnceTime; i++)
        {
            url = cacheFileUrlList.First.Value;
            Debug.Log("remove the " + url.GetHashCode() + " frome image cache");
            mImageCacheFileUrl.Remove(url.GetHashCode());
            cacheFileUrlList.RemoveFirst();
        }
        
    }
}
