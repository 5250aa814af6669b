/*
 * Holds textures in memory in two levels: image style maps to a map from URL to texture.
 * getTextureFromCache walks both levels and returns null on a null URL or any miss.
 * addTextureToCache creates a style's inner map on first use and otherwise replaces any texture
 * already stored for that URL. A null style, URL or texture is logged and ignored.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ImageCacheManager
{

    private Dictionary<String, Dictionary<String, Texture>> mImageCache = new Dictionary<string, Dictionary<string, Texture>>();

    public ImageCacheManager() { }

    /// <summary>
    /// Returns the inner URL map for a style, or null for a null or unknown style, so callers need
    /// only one null check.
    /// </summary>
    private Dictionary<String, Texture> getTextureCacheFromCache(string imageStyle)
    {
        if (imageStyle == null)
        {
            Debug.LogError("getTextureFromCache-> invalid input parameter");
            return null;
        }
        //获取URL_TEXTURE映射表，不存在则返回空
        if (!mImageCache.ContainsKey(imageStyle))
        {

            return null;
        }
        return mImageCache[imageStyle];
    }

    public Texture getTextureFromCache(string imageStyle, string url)
    {
        //获取所需要的相应URL的Texture,不存在则返回NULL
        if (url == null)
        {
            return null;
        }
        Dictionary<String, Texture> textureCache = getTextureCacheFromCache(imageStyle);
        if (textureCache == null)
        {

            return null;
        }
        if (!textureCache.ContainsKey(url))
        {
            return null;
        }
        return textureCache[url];
    }

    public void addTextureToCache(string imageStyle, string url, Texture texture)
    {
        //存放URL和TEXTURE映射关系
        if ((imageStyle == null) || (url == null) || (texture == null))
        {
            Debug.LogError("addTextureToCache-> invalid input parameter");
            return;
        }
        if (mImageCache.ContainsKey(imageStyle))
        {
            Dictionary<String, Texture> textureCache = mImageCache[imageStyle];
            addTextureToTextureCache(textureCache, url, texture);
        }
        else {
            Dictionary<String, Texture> textureCache = new Dictionary<String, Texture>();
            textureCache.Add(url, texture);
            mImageCache.Add(imageStyle, textureCache);
        }


    }

    private void addTextureToTextureCache(Dictionary<string, Texture> textureCache, string url, Texture texture)
    {
        if (textureCache == null||url==null||texture==null)
        {
            Debug.LogError("addTextureToTextureCache-> invalid input parameter");
            return;
        }

        // Removing first and then adding makes a repeated URL overwrite its texture instead of
        // throwing on a duplicate key.
        if (textureCache.ContainsKey(url))
        {
            textureCache.Remove(url);
        }
        textureCache.Add(url, texture);
    }
}
