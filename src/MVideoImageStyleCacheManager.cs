/*
 * Caches one linked list of VideoStyleObject for each integer type. The first list stored for a
 * type is kept, later ones are ignored, and null lists are rejected.
 */
using System.Collections.Generic;
using UnityEngine;
public class MVideoImageStyleCacheManager 
{
    private Dictionary<int, LinkedList<VideoStyleObject>> videoStyleCache = new Dictionary<int, LinkedList<VideoStyleObject>>();

    public LinkedList<VideoStyleObject> GetVideoStyleListFromCache(int type)
    {
        if (videoStyleCache == null || !videoStyleCache.ContainsKey(type))
        {
            return null;
        }
        // Returns the stored list itself, so changes the caller makes show up in the cache.
        return videoStyleCache[type];
    }

    public void AddToVideoStyleListCache(int type, LinkedList<VideoStyleObject> list)
    {
        if (list == null)
        {
            Debug.Log("addToTotalPathCache-> invalid parameter!");
            return;
        }
        if (!videoStyleCache.ContainsKey(type))
        {
            videoStyleCache.Add(type, list);
        }
    }
}
