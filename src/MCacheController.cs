/*
 * Keeps video thumbnails in two caches: an in-memory texture cache and an on-disk cache of PNG
 * files keyed by source URL. Adding a texture always fills the memory cache, and for downloaded
 * images it also writes the file and records its path. Lookups ask one cache or the other, and
 * ClearState empties both.
 */
using System;
using UnityEngine;
using System.IO;
using LitJson;

public class MCacheController
{
    private MVideoImageCacheManager mVideoImgCacheManager;
    private MVideoImageCacheFileManager mVideoImgCacheFileManager;

    //CACHE Url
    private string videoImgCacheFilePath = Constant.VIDEO_LIST_IMAGE_CACHE_FILE_PATH;
    //CACHE File Size
    private int videoImgCacheFileMaxSize = 500;


    /**
	 * Video image default size
	 */
    public MCacheController()
    {
        mVideoImgCacheManager = new MVideoImageCacheManager(-1, -1);
        mVideoImgCacheFileManager = new MVideoImageCacheFileManager(videoImgCacheFileMaxSize, videoImgCacheFilePath);
    }

    /**
     * Video image pixel presetting
     * imageCacheSize  Image cache size 
     * cacheDirectoryPath   Image Cache Folder Position
     */
    public MCacheController(int imageCacheSize, string cacheDirectoryPath)
    {
        // A size of zero and a null or empty path keep the defaults of 500 and the constant cache
        // directory.
        if (imageCacheSize != 0)
        {
            videoImgCacheFileMaxSize = imageCacheSize;
        }
        if (cacheDirectoryPath != null && !cacheDirectoryPath.Equals(string.Empty))
        {
            videoImgCacheFilePath = cacheDirectoryPath;
        }
        mVideoImgCacheManager = new MVideoImageCacheManager(-1, -1);
        mVideoImgCacheFileManager = new MVideoImageCacheFileManager(videoImgCacheFileMaxSize, videoImgCacheFilePath);
    }

    //cache video image to manager and file
    public void AddTextureToCache(string url, bool isFromNet, Texture2D texture)
    {
        mVideoImgCacheManager.AddTextureToCache(url, texture);

        // Textures not marked as coming from the network stay in memory only.
        if (isFromNet)
        {
            byte[] bytes = texture.EncodeToPNG();
            // The file name is a hash of the URL appended straight to the directory string, so the
            // directory needs its trailing separator. The same URL always maps to the same file
            // and overwrites it.
            string filePath = videoImgCacheFilePath + StringUtil.HashCode(url);
            File.WriteAllBytes(filePath, bytes);
            mVideoImgCacheFileManager.AddToCache(url, filePath);
        }
    }

    /**
	 * get image from cache
	 */
    public Texture2D GetTextureFromCache(string url)
    {
        return mVideoImgCacheManager.getTextureFromCache(url);
    }

    /**
     * get image from local file 
     */
    public string GetTextureCacheFileUrl(string netUrl)
    {
       return  mVideoImgCacheFileManager.GetFileUrlFromeCache(netUrl);
    }


    /**
     * clear cache data
     */
    public void ClearState()
    {
        mVideoImgCacheManager.DeleteAllResource();
        mVideoImgCacheFileManager.ClearState();
    }
}
