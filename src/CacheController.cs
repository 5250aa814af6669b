/*
 * Keeps textures in an in-memory cache keyed by style and URL, and also writes each one to disk as
 * a PNG named from the URL hash. AddTextureToCache fills both layers, while GetTextureFromCache
 * reads only memory. GetTextureCacheFileUrl turns a URL into a file path: it asks the file
 * manager's mapping first, then rebuilds the hashed path and checks the disk.
 */
using UnityEngine;
using System;
using System.IO;
public class CacheController {


    private VideoImageCacheManager mVideoImgCacheManager;
    private VideoImageCacheFileManager mVideoImgCacheFileManager;

    /// <summary>
    /// These defaults are read from VideoConstant when the instance is created, so later changes to
    /// those statics do not reach an existing controller.
    /// </summary>
    private string videoImgCacheFilePath = VideoConstant.VIDEO_LIST_IMAGE_CACHE_FILE_PATH;
    private int videoImgCacheFileMaxSize = VideoConstant.VIDEO_CACHE_FILE_MAX_SIZE;

	public CacheController () {
        mVideoImgCacheManager = new VideoImageCacheManager(10,80);
        mVideoImgCacheFileManager = new VideoImageCacheFileManager(videoImgCacheFileMaxSize, videoImgCacheFilePath);

    }

    /// <summary>
    /// A size of 0, or a null or empty path, keeps the matching default, so (0, "") behaves like
    /// the parameterless constructor.
    /// </summary>
    public CacheController(int imageCacheSize, string cacheDirectoryPath)
    {
        
        if (imageCacheSize != 0) {
            this.videoImgCacheFileMaxSize = imageCacheSize;
        }
        if (cacheDirectoryPath != null && !cacheDirectoryPath.Equals(string.Empty)) {
            this.videoImgCacheFilePath = cacheDirectoryPath;
        }
        mVideoImgCacheManager = new VideoImageCacheManager(10, 80);
        mVideoImgCacheFileManager = new VideoImageCacheFileManager(videoImgCacheFileMaxSize, videoImgCacheFilePath);
    }

     /// <summary>
     /// The memory cache is filled before the file is written. If encoding or the write throws, the
     /// texture is still served from memory but no path mapping is recorded, and the containing
     /// directory must already exist for File.WriteAllBytes to succeed.
     /// </summary>
     public void AddTextureToCache(string imageStyle,string url, Texture2D texture) {
        
		mVideoImgCacheManager.addTextureToCache(imageStyle, url,texture);

		byte[] textureBytes = texture.EncodeToPNG();
        // File name is the URL hash added straight onto the directory path, which must end in a
        // slash.
        string textureLocalUrl = this.videoImgCacheFilePath + StringUtil.HashCode(url);
        File.WriteAllBytes(textureLocalUrl,textureBytes);

        mVideoImgCacheFileManager.AddToCache(url, textureLocalUrl);
    }

    public Texture2D GetTextureFromCache (string ImageStyle,string url)
	{
		return mVideoImgCacheManager.getTextureFromCache (ImageStyle,url);
	}


    public void AddTextureCacheFileUrl (string netUrl, string loaclUrl) {
        mVideoImgCacheFileManager.AddToCache(netUrl,loaclUrl);
    }

    /// <summary>
    /// Returns null only when the mapping has no entry and the hashed file is not on disk. The
    /// fallback finds a file that exists on disk but is missing from the mapping.
    /// </summary>
    public string GetTextureCacheFileUrl (string netUrl) {
        string loaclUrl = mVideoImgCacheFileManager.GetFileUrlFromeCache(netUrl);
        if (loaclUrl != null) {
            return loaclUrl;
        }
        loaclUrl = this.videoImgCacheFilePath + StringUtil.HashCode(netUrl);
        if (File.Exists(loaclUrl)) {
            return loaclUrl;
        }
        return null;
    }

}
