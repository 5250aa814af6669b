/*
 * Callback contract that receives a loaded texture with its style and URL, and a download status
 * for a remote URL and its local path.
 */
using UnityEngine;


    public interface VideoImageLoaderListener
    {
        void TextureCallback(string style, string url, Texture2D result);
        /// <summary>
        /// 视频下载的进度
        /// </summary>
        void GetDownLoadResult(string url, string loaclUrl,int status);

    }
