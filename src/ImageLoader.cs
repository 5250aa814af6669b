/*
 * Loads a picture into an ImageObject's renderer by starting coroutines on one ImageLoader
 * component, whose two cache managers CreateSingleton stores in static fields. LoadImage picks the
 * route from ImageStateMachine. In the 360 state it reads a saved file when one exists for the
 * URL's hash; otherwise it downloads the picture, writes it as PNG and records the path. In the
 * local state it loads the path directly. Each finished load puts the texture on the material and
 * into the memory cache under the image style.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;

public class ImageLoader : MonoBehaviour {

    private static ImageCacheManager mImageCacheManager;

    private static ImageCacheFileManager mImageCacheFileManager;

    private static ImageLoader Instance = null;

    /// <summary>
    /// Must run before LoadImage, because the loaders use the static managers set here. The first
    /// call builds a new GameObject carrying this component; later calls return that instance and
    /// ignore their arguments.
    /// </summary>
    public static ImageLoader CreateSingleton(ImageCacheManager cacheManager,ImageCacheFileManager cacheFileManager) {
        if (Instance == null)
        {
            GameObject singletonObj= new GameObject();
			singletonObj.AddComponent<ImageLoader>();
			ImageLoader singleton = singletonObj.GetComponent<ImageLoader> ();
            Instance = singleton;
            if (cacheManager == null)
            {
                Debug.LogError("CreateSingleton-> invalid cacheManager is null");
                return null;
            }

            mImageCacheManager = cacheManager;

            if (cacheFileManager == null)
            {
                Debug.LogError("CreateSingleton-> invalid cacheFileManager is null");
                return null;
            }

            mImageCacheFileManager = cacheFileManager;

			return singleton;
        }

        return Instance;

    }

    public void LoadImage(string imageStyle,ImageObject obj)
    {
        string url = obj.ImagePath;
        if (url == null)
        {

            return;
        }

        switch (ImageStateMachine.getState())
        {

            case ImageStateMachine.STATE_360:
                // In ImageMainController this directory is ImageConstant.CACHE_FILE_PATH, the
                // folder DownloadImage writes to, so a downloaded picture is found here on its
                // next load.
                string localPath = mImageCacheFileManager.LocalCacheFilePath + StringUtil.HashCode(url);
                if (!File.Exists(localPath))
                {
                    GetImageFromNet(imageStyle, url, obj);
                    mImageCacheFileManager.AddToCache(url, localPath);
                }
                else
                {
                    GetLocalImage(imageStyle, "file:///" + localPath, obj);
                }
                break;
            case ImageStateMachine.STATE_2D:
                break;
            case ImageStateMachine.STATE_LOCAL:
                GetLocalImage(imageStyle, url, obj);
                break;
            default:
                break;

        }

    }

    public void GetImageFromNet(string imageStyle,string url, ImageObject obj)
    {
        StartCoroutine(DownloadImage(imageStyle,url, obj));
    }

    public void GetLocalImage(string imageStyle, string url, ImageObject obj)
    {
        StartCoroutine(LoadLocalImage(imageStyle,url, obj));
    }

    public void SaveImageToLocal(string url)
    {

        StartCoroutine(DownLoadToLocal(url));
    }

    IEnumerator DownloadImage(string imageStyle, string url, ImageObject obj)
    {

        WWW www = new WWW(url);
        yield return www;

        Texture2D image = www.texture;

        // The downloaded texture is re-encoded as PNG before saving, so the cache file is PNG
        // whatever format was fetched.
        byte[] pngData = image.EncodeToPNG();

        File.WriteAllBytes(ImageConstant.CACHE_FILE_PATH + StringUtil.HashCode(url), pngData);

        obj.mObject.GetComponent<Renderer>().material.mainTexture = image;
        
        mImageCacheManager.addTextureToCache(imageStyle, url, image);
    }

    IEnumerator LoadLocalImage(string imageStyle, string url, ImageObject obj)
    {
        WWW www = new WWW(url);
        yield return www;
		obj.mObject.GetComponent<Renderer>().material.mainTexture = www.texture;
		mImageCacheManager.addTextureToCache(imageStyle, url, www.texture);
    }


    //下载大图
    IEnumerator DownLoadToLocal(string url)
    {
        WWW www = new WWW(url);
        // The saved file takes the URL's last path segment; for example, a/b/c.jpg is saved as
        // c.jpg.
        string img_name = url.Substring(url.LastIndexOf('/') + 1);
        yield return www;
        if (www.error == null)
        {
            FileStream fs = File.Create(ImageConstant.CACHE_FILE_PATH + img_name);
            fs.Write(www.bytes, 0, www.bytes.Length);
            fs.Close();
        }
        else
        {
			Debug.Log("DownLoadToLocal ERROR :" + www.error);
        }
    }

}
