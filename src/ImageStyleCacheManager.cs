/*
 * Holds the album names parsed from the JSON reply and a map from album name to its image path
 * list. A map from name to position is exposed as a property.
 */
using System.Collections.Generic;
using UnityEngine;

public class ImageStyleCacheManager {

    private string[] imgDirPath;

    private Dictionary<string, Vector3> imageStylePosCache;

    

    private Dictionary<string, LinkedList<string>> imagePathCache = new Dictionary<string, LinkedList<string>>();

    public string[] ImgDirPath {
        set {
            this.imgDirPath = value;

        }

        get {

            return this.imgDirPath;
        }

    }

    public Dictionary<string, Vector3> ImageStylePosCache {
        set
        {
            this.imageStylePosCache = value;
        }

        get {
            return this.imageStylePosCache;
        }
    }

    public  ImageStyleCacheManager() {}

    public LinkedList<string> GetImagePathListFromCache(string type)
    {
        // Returns null for an unknown album so the caller falls back to fetching; a null type
        // makes ContainsKey throw.
        if (imagePathCache == null || (!imagePathCache.ContainsKey(type)))
        {
            return null;
        }
        return imagePathCache[type];
    }

    public void AddToImagePathListCache(string type,LinkedList<string> list)
    {
        if (type == null || list == null)
        {
            Debug.Log("addToTotalPathCache-> invalid parameter!");
            return;
        }
        //保存文件地址列表
        if (!imagePathCache.ContainsKey(type))
        {
            imagePathCache.Add(type, list);
        }
    }

}
