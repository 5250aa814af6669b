/*
 * Builds the picture list. Start creates the memory, disk and per-album caches, hands the first
 * two to the ImageLoader singleton, finds the UIGrid and then fills it. Only the local state does
 * any work. Album names come from getImageDirList as JSON. For each album, the path list comes
 * from the style cache or, on a miss, from getImageList in a coroutine that then caches it. Each
 * path becomes a GameObject with a MeshRenderer under the grid; its texture comes from the memory
 * cache or else from ImageLoader.LoadImage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;
using System.IO;

public class ImageMainController : MonoBehaviour
{

    private LinkedList<string> mImagePathList;

    private AndroidJavaClass androidJC;
    private AndroidJavaObject androidJOB;

    //管理内存缓存
    private ImageCacheManager mImageCacheManager;
    //管理文件缓存
    private ImageCacheFileManager mImageCacheFileManager;
    //管理分类缓存
    private ImageStyleCacheManager mImgStyleCacheManager;

    private ImageLoader mImageLoader;

    public UIGrid mGrid;

    /// <summary>
    /// Defaults come from the shared constants, so the disk index holds up to 500 entries under the
    /// persistent data path.
    /// </summary>
    private string imageCacheDirPath = ImageConstant.CACHE_FILE_PATH;
    private int imageCacheMaxSize = ImageConstant.CACHE_FILE_MAX_SIZE;

    string[] imgPath = { "11111", "22222", "33333", "444444", "55555", "66666" };

    // Use this for initialization
    void Start()
    {

        //初始化Cache
        mImageCacheManager = new ImageCacheManager();

        mImgStyleCacheManager = new ImageStyleCacheManager();

        mImageCacheFileManager = new ImageCacheFileManager(imageCacheMaxSize, imageCacheDirPath);

        // The loader must get these managers before any LoadImage call; a null return is logged,
        // but Start goes on.
        mImageLoader = ImageLoader.CreateSingleton(mImageCacheManager, mImageCacheFileManager);
        if (mImageLoader == null)
        {
            Debug.LogError("Start()-> mImageLoader is null");
        }

        mGrid = GameObject.Find("ImageListGrid").GetComponent<UIGrid>();

        //从sdcard中获取所有的图片分类名称
        InitImageDirList();
        //初始化图片列表
        InitImageList();

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void InitImageDirList()
    {
        switch (ImageStateMachine.getState())
        {
            case ImageStateMachine.STATE_360:
                break;
            case ImageStateMachine.STATE_2D:
                break;
            case ImageStateMachine.STATE_LOCAL:
                GetImageDirListFromAndroid();
                break;
            default:
                break;
        }
    }

    private void InitImageList()
    {
        switch (ImageStateMachine.getState())
        {
            case ImageStateMachine.STATE_360:
                break;
            case ImageStateMachine.STATE_2D:
                break;
            case ImageStateMachine.STATE_LOCAL:
                GetLocalImageList();
                break;
            default:
                break;

        }

    }

    private void GetImageDirListFromAndroid()
    {
        //调用Android端提供的方法
        String result = null;
        PicoUnityActivity.CallObjectMethod<string>(ref result, "getImageDirList");
        if (result == null)
        {
            Debug.LogError("getImageDirList--> result is null");
            return;
        }
        // PauseJsonUtil.pauseJsonForDir turns the JSON reply into album names, which become the
        // style keys used by every cache.
        mImgStyleCacheManager.ImgDirPath = PauseJsonUtil.pauseJsonForDir(result);
        for (int i = 0; i < mImgStyleCacheManager.ImgDirPath.Length; i++)
        {
            Debug.Log("getImageDirList-> " + mImgStyleCacheManager.ImgDirPath[i]);
        }
    }

    private void GetLocalImageList()
    {

        // ImgDirPath is set only by GetImageDirListFromAndroid, so this loop depends on
        // InitImageDirList having run first and got a non-null result.
        for (int i = 0; i < mImgStyleCacheManager.ImgDirPath.Length; i++)
        {
            string style = mImgStyleCacheManager.ImgDirPath[i];
            //获取图片列表之前，先调整每个分类的位置信息
            InitEveryStyleImagePosition(ImageStateMachine.STATE_LOCAL, style);
            //初始化图片列表，最终获取数据
            LinkedList<String> imagePathList = mImgStyleCacheManager.GetImagePathListFromCache(style);
            // A cached list skips the call. On a miss, the call moves to a coroutine that caches
            // the list for later visits.
            if (imagePathList != null)
            {
                CreateListViewFromList(style, imagePathList);
            }
            else
            {
                //调用Android端提供的方法
                StartCoroutine(CreateListViewFromAndroid(style));

            }
        }
    }

    private void InitEveryStyleImagePosition(int status ,string styleName)
    {

    }

    private LinkedList<String> GetImageListFromAndroid(String type)
    {
        LinkedList<String> result = null;
        String imagePathResult = null;
        PicoUnityActivity.CallObjectMethod<string>(ref imagePathResult, "getImageList", type);
        if (imagePathResult != null)
        {
            result = PauseJsonUtil.pauseJsonForImage(imagePathResult);
            LinkedListNode<String> linkedListNode = result.First;
            for (int i = 0; i < result.Count; i++)
            {
                Debug.Log("getImageList-> " + linkedListNode.Value);
                linkedListNode = linkedListNode.Next;
            }

        }
        return result;

    }

    private IEnumerator CreateListViewFromAndroid(string styleName)
    {

        LinkedList<String> imgList = GetImageListFromAndroid(styleName);

        // Yielding once puts off building this album's items to the next frame; the list itself
        // was already fetched synchronously above.
        yield return 0;
        //开始创建列表
        if (imgList != null)
        {
            CreateListViewFromList(styleName, imgList);
            // The list is cached only after a successful fetch, and AddToImagePathListCache keeps
            // the first list stored for an album.
            mImgStyleCacheManager.AddToImagePathListCache(styleName,imgList);
        }
        else
        {
            Debug.LogError("CreateListViewFromList->getImageList return null");
        }

    }

    private void CreateListItemAndLoadImage(string style,string imgPath)
    {
        if (imgPath == null)
        {
            return;
        }
        // Each path gets its own ImageObject, which ties the path to the GameObject whose renderer
        // the loaders fill.
        ImageObject imageObject = new ImageObject();
        imageObject.ImagePath = imgPath;
        // Each picture shows on its own quad in the list's grid.
        imageObject.mObject = new GameObject(Path.GetFileName(imgPath));
        imageObject.mObject.AddComponent<MeshRenderer>();
        // Adding the item under the grid places it in the list layout before its texture arrives.
        mGrid.AddChild(imageObject.mObject.transform);
        LoadImageTexture(style, imageObject);
    }

    private void CreateListViewFromList(string style,LinkedList<String> list)
    {
        string showTag = "CreateListViewFromList";
        if (list != null && list.Count > 0)
        {

            Debug.Log(showTag+ "-> imgListcount is " + list.Count);

            string imgPath;
            LinkedListNode<String> imgNode = list.First;
            // Walks the linked list by node, advancing imgNode once per item; a null path is
            // skipped inside CreateListItemAndLoadImage.
            for (int i = 0; i < list.Count; i++)
            {
                imgPath = imgNode.Value;

                Debug.Log(showTag + "-> imgPath: " + imgPath);

                CreateListItemAndLoadImage(style, imgPath);
                imgNode = imgNode.Next;
            }
        }
        else
        {
            Debug.Log(showTag + "-> list is null or count is 0");
        }

    }

    private void LoadImageTexture(string imageStyle ,ImageObject imageObject)
    {
        //在缓存中获取纹理
        Texture texture = mImageCacheManager.getTextureFromCache(imageStyle, imageObject.ImagePath);
        if (null != texture)
        {
        }
        else
        {
           
            // On a miss, LoadImage fetches the picture and also stores it in this same memory
            // cache under the style.
            mImageLoader.LoadImage(imageStyle, imageObject);
        }

    }
}
