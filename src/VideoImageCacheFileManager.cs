/*
 * Maps network URLs to local file paths in memory. The dictionary is keyed by each URL's hash
 * code, and a linked list keeps insertion order so the oldest entries can be dropped in batches.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class VideoImageCacheFileManager
{
    //file local cache path director
    private string localCacheFilePath;

    //image file cache in memory
    private Dictionary<int, string> mImageCacheFileUrl = new Dictionary<int, string>();

    //the max size of cache files
    private int maxCacheFileSize = 10;

    //the current file size;
    private int currentCacheSize;

    //clear count once time
    private int clearCountOnceTime;
    private LinkedList<string> cacheFileUrlList;

    //consturctor file

    public VideoImageCacheFileManager(string cacheDirectoryPath)
    {
        maxCacheFileSize = 50;
        // The eviction batch is 20% of the limit, truncated: a limit of 50 gives 10.
        clearCountOnceTime = (int)(0.2 * (float)maxCacheFileSize);
        localCacheFilePath = cacheDirectoryPath;
        cacheFileUrlList = new LinkedList<string>();
        if (!Directory.Exists(localCacheFilePath))
        {
            Directory.CreateDirectory(localCacheFilePath);
        }
    }
    //contructor with init file cache size
    public VideoImageCacheFileManager(int imageCacheSize, string cacheDirectoryPath)
    {
        maxCacheFileSize = imageCacheSize;
        clearCountOnceTime = (int)(0.2 * (float)maxCacheFileSize);
        localCacheFilePath = cacheDirectoryPath;
        cacheFileUrlList = new LinkedList<string>();
        if (!Directory.Exists(localCacheFilePath))
        {
            Directory.CreateDirectory(localCacheFilePath);
        }
    }

    public string LocalCacheFilePath
    {
        get { return localCacheFilePath; }
        set { localCacheFilePath = value; }
    }

    public int MaxCacheFileSize
    {
        get { return maxCacheFileSize; }
        // The setter leaves the batch size that the constructor computed unchanged.
        set { maxCacheFileSize = value; }
    }

	//get the file url in local cache
	public string GetFileUrlFromeCache(string netUrl)
	{
		// Lookups hash the URL, so two URLs with equal hash codes would share one entry.
		if (mImageCacheFileUrl.ContainsKey(netUrl.GetHashCode()))
		{
			return mImageCacheFileUrl[netUrl.GetHashCode()];
		}
		else
		{
			return null;
		}
	}

    public void AddToCache(string netUrl, string localUrl)
    {
        // Eviction is checked before the insert. With a limit of 50, adding the 51st URL first
        // removes the 10 oldest.
        currentCacheSize = mImageCacheFileUrl.Count;
        if (currentCacheSize >= maxCacheFileSize) //clear the oldest file cache entries
        {
            ClearPriorCache();
        }
        // A URL already present is neither re-added nor moved to the newest position.
        if (!mImageCacheFileUrl.ContainsKey(netUrl.GetHashCode()))
        {
            mImageCacheFileUrl.Add(netUrl.GetHashCode(), localUrl);
            cacheFileUrlList.AddLast(netUrl);
        }
    }


    private void ClearPriorCache()
    {
        UnityEngine.Debug.Log("clear image cache");
        // Nothing is removed unless the list holds more entries than one batch.
        if ((cacheFileUrlList.Count <= clearCountOnceTime))
        {
            UnityEngine.Debug.Log("mImagePathList do not need clear,current Count is " + cacheFileUrlList.Count);
            return;
        }
        else
        {
            string removeFileUrl;
            for (int i = 0; i < clearCountOnceTime; i++)
            {
                // Removing from the front of the list drops entries in the order they were added.
                removeFileUrl = cacheFileUrlList.First.Value;
                UnityEngine.Debug.Log("remove the " + removeFileUrl.GetHashCode() + " frome image cache");
                mImageCacheFileUrl.Remove(removeFileUrl.GetHashCode());
                cacheFileUrlList.RemoveFirst();
            }
        }


    }


}
