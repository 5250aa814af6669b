/*
 * Loads list images through coroutines run on a borrowed MonoBehaviour and reports the results to
 * one registered listener. GetNetImage fetches a URL and GetLocalImage reads a file path. Each
 * reports a texture or null through ReportTexture, then clears the static isImageLoading flag and
 * removes the head of the static imageLoadingList. DownLoadToLocal saves a URL's bytes into the
 * cache directory and reports a status code. runningCoroutine keeps only the most recently started
 * coroutine, which ClearState stops while resetting the shared queue state.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;

public class MVideoImageLoader
{
    /// <summary>
    /// The coroutines run on this behaviour, so destroying it or deactivating its GameObject ends
    /// them.
    /// </summary>
    private MonoBehaviour mMonoBehaviour;
    private VideoImageLoaderListener mListener;
	private static MVideoImageLoader instance = null;
	/// <summary>
	/// Set each time a load starts and set to null when a request completes; with several loads
	/// running, it refers only to the most recent one.
	/// </summary>
	public Coroutine runningCoroutine;

    public interface VideoImageLoaderListener
    {
        void TextureCallback(string style, string url, bool isNet, Texture2D result);
        /// <summary>
        /// status is 0 on success and -1 on failure, and loaclUrl is the target path in both cases.
        /// </summary>
        void GetDownLoadResult(string url, string loaclUrl, int status);
    };

    public MVideoImageLoader(MonoBehaviour mBehaviour)
    {
        if (mBehaviour == null)
        {
            // A null behaviour is only logged; the later StartCoroutine calls need a real one.
            Debug.LogError("CreateSingleton-> invalid mBehaviour is null");
        }
        this.mMonoBehaviour = mBehaviour;
    }

    public static string VIDEO_LIST_IMAGE_CACHE_FILE_PATH = Application.persistentDataPath + "/VideoListImageCache/";
    public static int VIDEO_CACHE_FILE_MAX_SIZE = 500;
    /// <summary>
    /// Static, so every loader instance shares this flag and list; both image coroutines clear the
    /// flag and remove index 0 when they finish.
    /// </summary>
    public static bool isImageLoading = false;
    public static List<ImageLoaderObj> imageLoadingList = new List<ImageLoaderObj>();
    private string CACHE_FILE_PATH = VideoConstant.VIDEO_LIST_IMAGE_CACHE_FILE_PATH;

	public void RegisterListener(VideoImageLoaderListener listener)
	{
		if(listener == null)
		{
			// A null listener is logged but still assigned, which leaves no listener registered;
			// only one listener is kept, and a new registration replaces the old one.
			Debug.LogError("SetListener-> input parameter is null");
		}
		Debug.Log("SetListener register mImageLoader");
		mListener = listener;
	}

	public void UnRegisterListener()
	{
		Debug.Log("----------------unregister mImageLoader");
		mListener = null;
	}

    public void LoadNetImage(string imageStyle, string url)
    {
        runningCoroutine = mMonoBehaviour.StartCoroutine(GetNetImage(imageStyle, url));
    }

    public void LoadLocalImage(string imageStyle, string localUrl)
    {
        if (localUrl == null)
        {
            Debug.LogError("LoadLocalImage-> localUrl is null");
            return;
        }
        // A missing listener is only logged, and ReportTexture then drops the results.
        if (mListener == null)
        {
            Debug.LogError("ObjectInstanceUtil.mOnlineListShowCtl.mVideoAdapter is null-> 1111111111111111111:");
        }
        runningCoroutine = mMonoBehaviour.StartCoroutine(GetLocalImage(imageStyle, localUrl));
    }

    public void DownloadImage(string url)
    {
        if (url == null)
        {
            Debug.LogError("DownloadImage-> urlString is null");
            return;
        }
        runningCoroutine = mMonoBehaviour.StartCoroutine(DownLoadToLocal(url));
    }

    //远程获得图片
    private IEnumerator GetNetImage(string imageStyle, string url)
    {
        WWW www = null;
        // The construction has its own try because C# does not allow yield return inside a try
        // that has a catch clause, so the yield has to come after it.
        try
        {
            www = new WWW(url);
        }
        catch (System.Exception exp)
        {
            Debug.LogError("GetNetImage-> www exception:" + exp.StackTrace);
        }
        yield return www;
        try
        {
            runningCoroutine = null;

            // A request counts as done only with no error and full progress.
            if (www.error == null && www.progress >= 1.0f)
            {
                Texture2D image = www.texture;
                Debug.Log("GetNetImage-> url:" + url);
                // There are three outcomes: an 8x8 result is treated as an image that could not be
                // decoded and is reported as null; a non-empty style receives the texture; an
                // empty or null style gets no callback, and the texture is destroyed.
                if (image.width == 8 && image.height == 8)
                {
                    Object.Destroy(image);
                    ReportTexture(imageStyle, url, true, null);
                }
                else if (imageStyle != null && imageStyle.Length > 0)
                {
                    ReportTexture(imageStyle, url, true, image);
                }
                else
                {
                    Object.Destroy(image);
                    Debug.LogError("GetNetImage-> unHandled Error:");
                }
                isImageLoading = false;
                // The item that just finished must be at index 0 of the shared list.
                imageLoadingList.RemoveAt(0);
            }
            else
            {
                // A failed request still reports back, with a null texture and isNet true.
                Debug.LogError("GetNetImage->error:" + www.error);
                ReportTexture(imageStyle, url, true, null);
                isImageLoading = false;
                imageLoadingList.RemoveAt(0);
                yield break;
            }
            www.Dispose();
        }
        catch (System.Exception exp)
        {
            // An exception while handling the result, including one thrown by the listener
            // callback, is reported as a null texture and clears the shared state the same way a
            // failure does.
            Debug.LogError("GetNetImage-> exception:" + exp.StackTrace);
            ReportTexture(imageStyle, url, true, null);
            isImageLoading = false;
            imageLoadingList.RemoveAt(0);
            www.Dispose();
            yield break;
        }

    }

    // The listener is gone when UnRegisterListener ran while the image was loading.
    private void ReportTexture(string imageStyle, string url, bool isNet, Texture2D texture)
    {
        if (mListener != null)
            mListener.TextureCallback(imageStyle, url, isNet, texture);
    }

    private IEnumerator GetLocalImage(string imageStyle, string url)
    {
        string filePath = "file://" + url;
        WWW www = new WWW(filePath);
        yield return www;
        runningCoroutine = null;
        if (www.error == null && www.progress >= 1.0f)
        {
            Texture2D image = www.texture;
            // Unlike the network path, an empty style still receives the texture; only a null
            // style leads to the texture being destroyed.
            if (image.width == 8 && image.height == 8)
            {
                Object.Destroy(image);
                ReportTexture(imageStyle, url, false, null);
            }
            else if (imageStyle != null && www.progress >= 1.0f)
            {
                if (mListener == null)
                {
                    Debug.LogError("ObjectInstanceUtil.mOnlineListShowCtl.mVideoAdapter is null-> 000000000000000000000:");
                }
                ReportTexture(imageStyle, url, false, image);
            }
            else
            {
                Object.Destroy(image);
                Debug.LogError("LoadLocalImage-> unHandled Error:");
            }
            isImageLoading = false;
            imageLoadingList.RemoveAt(0);
        }
        else
        {
            Debug.LogError("LoadLocalImage->error:" + www.error);
            ReportTexture(imageStyle, url, false, null);
            isImageLoading = false;
            imageLoadingList.RemoveAt(0);
            yield break;
        }
        www.Dispose();
    }
    private IEnumerator DownLoadToLocal(string url)
    {
        WWW www = new WWW(url);
        // The file name is the text after the last '/': ".../img/poster.jpg" gives "poster.jpg",
        // and a URL with no '/' uses the whole string, since LastIndexOf returns -1.
        string img_name = url.Substring(url.LastIndexOf('/') + 1);
        yield return www;
        runningCoroutine = null;
        if (www.error == null)
        {
            // File.Create replaces any existing file of that name in VideoConstant's cache path.
            FileStream fs = File.Create(CACHE_FILE_PATH + img_name);
            fs.Write(www.bytes, 0, www.bytes.Length);
            fs.Close();
            // Downloads do not touch isImageLoading or imageLoadingList.
            mListener.GetDownLoadResult(url, CACHE_FILE_PATH + img_name, 0);
        }
        else
        {
            mListener.GetDownLoadResult(url, CACHE_FILE_PATH + img_name, -1);
            Debug.Log("DownLoadToLocal ERROR :" + www.error);
        }
    }
    public void ClearState()
    {
        // Resets the shared static state, which affects every loader instance.
        imageLoadingList.Clear();
        isImageLoading = false;
        if (runningCoroutine != null)
        {
             // Only the coroutine held in runningCoroutine is stopped.
             mMonoBehaviour.StopCoroutine(runningCoroutine);
        }
    }

}
