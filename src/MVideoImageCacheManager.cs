/*
 * In-memory texture cache keyed by URL with first-in first-out eviction. mTextureCache holds the
 * textures and mTextureUrlList records the order they were added. Adding past the per-style limit
 * destroys and removes the oldest texture. DeleteAllResource destroys every texture and empties
 * both collections.
 */
using System.Collections.Generic;
using UnityEngine;
public class MVideoImageCacheManager 
{
	private SortedList<string, Texture2D> mTextureCache;
	private List<string> mTextureUrlList;
	private const int STYLE_NUM = 1;
	private int maxStyleCacheNum = STYLE_NUM;
	private int maxEveryStyleTextureSize = 150;
    
	public MVideoImageCacheManager(int styleCacheNum, int styleCacheSize)
	{
		// Values of zero or less keep the defaults of 1 style and 150 textures.
		if(styleCacheNum <= 0)
		{
			Debug.Log("use default styleCacheNum : " + maxStyleCacheNum);
		}else
			maxStyleCacheNum = styleCacheNum;
		
		if(styleCacheSize <= 0)
		{
			Debug.Log("use default styleCacheSize: " + maxEveryStyleTextureSize);
		}else
		   maxEveryStyleTextureSize = styleCacheSize;
        mTextureCache = new SortedList<string, Texture2D>();
        mTextureUrlList = new List<string>();
    }

    public Texture2D getTextureFromCache(string url)
    {
        if (url == null)
        {
            return null;
        }
        if (!mTextureCache.ContainsKey(url))
        {
            return null;
        }
        Debug.Log("--getTextureFromCache--> key: " + url);
        return mTextureCache[url];
    }
    public void AddTextureToCache(string url, Texture2D texture)
    {
        if (url == null || texture == null)
        {
            Debug.LogError("addTextureToCache-> url: " + url + " texture: " + texture);
            return;
        }
        // A URL that is already cached is ignored: the new texture is not stored and stays the
        // caller's to handle.
        if (!mTextureCache.ContainsKey(url))
        {
            mTextureCache.Add(url, texture);
            mTextureUrlList.Add(url);
            // The check runs after each add, so the count never exceeds the limit: with 150, the
            // 151st add evicts the first URL.
            if (mTextureUrlList.Count > maxEveryStyleTextureSize)
            {
                string removeFormerUrlKey = mTextureUrlList[0];
                Debug.Log("Remove former texture--key: " + removeFormerUrlKey);
                // Destroy frees the texture object itself, so any reference held elsewhere now
                // points to a destroyed texture.
                Object.Destroy(mTextureCache[removeFormerUrlKey]);
                mTextureCache.Remove(removeFormerUrlKey);
                mTextureUrlList.RemoveAt(0);
            }
        }
    }

    /*
     * 释放掉内存资源
     */
    public void DeleteAllResource()
    {
        if (mTextureCache == null)
        {
            Debug.LogError("DeleteStyleCacheResource-> remove style cache is null");
            return;
        }
		int deleteCount = mTextureUrlList.Count;
		Debug.Log("DeleteAllResource count = "+ deleteCount);
		// Walking the order list reaches every cached key, because both collections are filled and
		// trimmed together.
		for (int i = 0; i < deleteCount; i++)
		{
			string url = mTextureUrlList[i];
			if(mTextureCache.ContainsKey(url))
			{
				Object.Destroy(mTextureCache[url]);
			}
		}
		mTextureCache.Clear();
		mTextureUrlList.Clear();
    }
}
