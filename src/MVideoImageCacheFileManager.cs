/*
 * Maps network image URLs to local cache file paths. AddToCache records each mapping in memory,
 * keyed by the text of the URL's GetHashCode, and keeps the insertion order. GetFileUrlFromeCache
 * checks that map first and then looks for a file named by StringUtil.HashCode in the cache
 * directory. It returns null when neither is found.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class MVideoImageCacheFileManager 
{
	private Dictionary<string, string> mImageCacheFileUrl = new Dictionary<string, string>();
	private string localCacheFilePath;
	private int maxCacheFileSize = 10;
	private int currentCacheSize;
	private int clearCountOnceTime;
	private List<string> cacheFileUrlList;

	public MVideoImageCacheFileManager(string cacheDirectoryPath)
	{
		// The default constructor uses a limit of 50 in place of the field's initial 10, and
		// creates the cache directory if it is missing.
		maxCacheFileSize = 50;
		// This is 20% of the limit, truncated: 50 gives 10, and 7 gives 1.4, which becomes 1.
		clearCountOnceTime = (int)(0.2 * maxCacheFileSize);
		localCacheFilePath = cacheDirectoryPath;
		cacheFileUrlList = new List<string>();
		if(!Directory.Exists(localCacheFilePath))
		{
			Directory.CreateDirectory(localCacheFilePath);
		}
	}

	public MVideoImageCacheFileManager(int imageCacheSize,string cacheDirectoryPath)
	{
		maxCacheFileSize = imageCacheSize;
		clearCountOnceTime = (int)(0.2 * maxCacheFileSize);
		localCacheFilePath = cacheDirectoryPath;
		cacheFileUrlList = new List<string>();
		if(!Directory.Exists(localCacheFilePath))
		{
			Directory.CreateDirectory(localCacheFilePath);
		}
	}

	public string LocalCacheFilePath
	{
		get{
			return localCacheFilePath;
		}
		set{
			localCacheFilePath = value;
		}

	}

	public int MaxCacheFileSize
	{
		get{
			return maxCacheFileSize;
		}
		set{
			maxCacheFileSize = value;
		}
	}

	public string GetFileUrlFromeCache(string netUrl)
	{
		string netUrlHashCode = netUrl.GetHashCode().ToString();
		if(mImageCacheFileUrl.ContainsKey(netUrlHashCode))
		{
			return mImageCacheFileUrl[netUrlHashCode];
		}
		// The strings are simply joined, so the directory path must end with its separator.
		string localFileMapUrl = localCacheFilePath+StringUtil.HashCode(netUrl);
		if(File.Exists(localFileMapUrl))
		{
			return localFileMapUrl;
		}
		return null;
	}
	public void AddToCache(string netUrl, string localUrl)
	{
		string netUrlHashCode = netUrl.GetHashCode().ToString();
		// Adding a URL that is already mapped keeps its first local path.
		if(!mImageCacheFileUrl.ContainsKey(netUrlHashCode))
		{
			mImageCacheFileUrl.Add(netUrlHashCode, localUrl);
			cacheFileUrlList.Add(netUrlHashCode);
		}
		currentCacheSize = cacheFileUrlList.Count;
		// Once the order list reaches the limit, its oldest key is removed from the list only; the
		// dictionary keeps that mapping.
		if(currentCacheSize >= maxCacheFileSize)
		{
			cacheFileUrlList.RemoveAt(0);
		}
	}

	public void ClearState()
	{
		mImageCacheFileUrl.Clear();
		cacheFileUrlList.Clear();
	}

}
