/*
 * Loads images in coroutines run on a borrowed MonoBehaviour and reports the results to a single
 * listener. LoadNetImage and LoadLocalImage fetch through WWW and call TextureCallback with the
 * style and the same URL string they were given. DownloadImage(url) saves the bytes to the cache
 * folder and calls GetDownLoadResult with a status. SetListener must be called before any load
 * finishes, because the callbacks use the listener without a null check.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

public class VideoImageLoader 
{
	//用于加载下载图片，回调通知UI更新图片
	//1. MonoBehaviour类型，不能直接new，需要将当前MonoBehaviour引用传给唯一的构造函数		
	//2. 实现图片加载回调接口VideoImageLoaderListener
	//3. 加载本地缓存图片和网络图片
	//加载都是异步操作，用回调作为同步机制
	
	private MonoBehaviour mMonoBehaviour;
	
	private static VideoImageLoader instance = null;
	
	//第一步：都加载本地图片，如果没有则加载网络图片
	//第二步：下载网络则保存到本地==》回调参数判断
	//第三步：回调AdapterView的加载图片接口
	
	private VideoImageLoaderListener mListener;

	private string CACHE_FILE_PATH = VideoConstant.VIDEO_LIST_IMAGE_CACHE_FILE_PATH;
	
	public VideoImageLoader(MonoBehaviour mBehaviour){
		if(mBehaviour == null){
			Debug.LogError("CreateSingleton-> invalid mBehaviour is null");
		}
		// A null behaviour is only logged; the first load would then throw when it tries to start
		// its coroutine.
		mMonoBehaviour = mBehaviour;
	}
	
	public void SetListener(VideoImageLoaderListener listener){
		
		if(listener == null)
		{
			throw new Exception("SetListener-> input parameter is null");		
		}
		mListener  = listener;
		
	}
	
	//加载网络图片
	public void LoadNetImage(string imageStyle,string url){
		// The style is passed through so the callback can cache the texture under it.
		mMonoBehaviour.StartCoroutine (DownloadImage (imageStyle,url));
	}	
	
	//加载本地图片
	public void LoadLocalImage(string imageStyle,string localUrl){
		
		if (localUrl == null) {
			Debug.LogError("LoadLocalImage-> localUrl is null");
			return;
		}
		mMonoBehaviour.StartCoroutine (GetLocalImage (imageStyle,localUrl));
	}

	//下载图片保存到本地
	public void DownloadImage(string url){
		
		if(url == null){
			Debug.LogError("DownloadImage-> urlString is null");
			return ;
		}
		
		mMonoBehaviour.StartCoroutine (DownLoadToLocal (url));
		
	}

	//下载图片
	private IEnumerator DownloadImage(string imageStyle,string url){
		WWW www = new WWW (url);
		yield return www;

		if(www.error != null){
			Debug.LogError("DownloadImage->error:"+www.error);
			yield break;
		}
		
		Texture2D image = www.texture;
		// A null or empty style means no callback is made, so the listener never receives the
		// image.
		if (imageStyle!=null && imageStyle.Length>0) {
			mListener.TextureCallback (imageStyle, url, image);
		}
	}

	//读取本地缓存图片
	private IEnumerator GetLocalImage(string imageStyle,string url){
		
		//UNITY路径必须加上 file:///
		string filePath = "file:///" + url;
		Debug.Log ("getting local image:"+filePath);
		WWW www = new WWW (filePath);
		
		yield return www;
		
		if(www.error != null){
			Debug.LogError("LoadLocalImage->error:"+www.error);
			yield break;
		}
		
		if (imageStyle!=null && imageStyle.Length>0) {
			mListener.TextureCallback (imageStyle, url, www.texture);
		}
	}
	
	//下载url图片资源，保存到本地
	//保存成功后，通知AdapterView重绘此项
	private IEnumerator DownLoadToLocal(string url)
	{
		WWW www = new WWW(url);
		//刷取真实文件名：根据URL进行文件命名
		string img_name = url.Substring(url.LastIndexOf('/') + 1);
		yield return www;

		if(www.error == null)
		{
			//将文件写入设备上的指定目录
			FileStream fs = File.Create(CACHE_FILE_PATH + img_name);
			//现在文件已创建，我们将数据写入
			fs.Write(www.bytes, 0, www.bytes.Length);
			//可以关闭文件流结束操作
			fs.Close();
			mListener.GetDownLoadResult(url,CACHE_FILE_PATH + img_name,0);
		}
		else
		{
			// Status -1 marks failure and 0 success; the path is reported either way, though on
			// failure no file is written.
			mListener.GetDownLoadResult(url,CACHE_FILE_PATH + img_name,-1);
			Debug.Log("DownLoadToLocal ERROR :" + www.error);
			
		}
	}
	
	
	
	
	
	public  interface VideoImageLoaderListener{
		void TextureCallback(string style,string url,Texture2D result);
		void GetDownLoadResult(string url, string loaclUrl,int status);
	}
	
}
