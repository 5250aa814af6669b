/*
 * Keeps downloaded textures in memory in two bounded layers: the outer layer keys a per-style
 * dictionary by style name, and each per-style dictionary maps a url to its Texture2D. Both layers
 * evict in first-added order. mStyleList holds style names oldest first, and mTextureListDic holds
 * each style's urls oldest first; these lists must stay in step with the dictionaries they shadow.
 * Lookups never change the eviction order, so an entry that is read often is still dropped when it
 * is the oldest. A second class maps an integer type to a list of VideoStyleObject, and a third
 * holds a fixed array of image address strings.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

//缓存图片
public class VideoImageCacheManager
{

    //mTotalCache 存储所有风格的图片url
    private Dictionary<string, Dictionary<string, Texture2D>> mTotalCache;

    //记录每种风格的最先添加的url  取值类似这样   :  textureListDic.Add(imageStyle, LinkedList<string>);
    private Dictionary<string, LinkedList<string>> mTextureListDic;

    //记录增加的style
    private LinkedList<string> mStyleList;

    //缓存的风格个数
    private int maxStyleCacheNum = 10;

    //每种风格缓存多少个
    private int maxEveryStyleTextureSize = 10;






    /// <summary>
    /// Zero or negative arguments keep the defaults of 10 and 10, while positive values replace
    /// them; for example, (0, 5) gives 10 styles of up to 5 textures each.
    /// </summary>
    public VideoImageCacheManager(int styleCacheNum, int styleCacheSize)
    {
        if (styleCacheNum <= 0)
        {
            Debug.Log("use default styleCacheNum");
        }
        else
        {
            maxStyleCacheNum = styleCacheNum;
        }

        if (styleCacheSize <= 0)
        {
            Debug.Log("use default styleCacheSize");
        }
        else
        {

            maxEveryStyleTextureSize = styleCacheSize;
        }

        


        // The three collections start empty and are kept in step only by the add methods below.
        mTotalCache = new Dictionary<string, Dictionary<string, Texture2D>>();
        mTextureListDic = new Dictionary<string, LinkedList<string>>();
        mStyleList = new LinkedList<string>();
    }


    //从缓冲中获取图片
    public Texture2D getTextureFromCache(string imageStyle, string url)
    {
        // A null url returns null without logging, whereas a null style is logged by
        // GetStyleCacheFromCache before null is returned.
        if (url == null)
        {
            return null;
        }

        Dictionary<string, Texture2D> styleCache  = GetStyleCacheFromCache(imageStyle);
        if (styleCache == null)
        {
            return null;
        }
        // Null means that either the style or this url is not cached, and the caller cannot tell
        // which.
        if (!styleCache.ContainsKey(url))
        {   
            return null;
        }
        return styleCache[url];
    }

    //向缓存中添加:图片
    public void addTextureToCache(string imageStyle, string url, Texture2D texture)
    {
        // All three arguments are required. If any is null, the cache is left unchanged and each
        // value is logged.
        if (imageStyle == null || url == null || texture == null)
        {
            Debug.LogError("addTextureToCache-> invalid input parameter");
            Debug.LogError("addTextureToCache-> imageStyle is: " + imageStyle);
            Debug.LogError("addTextureToCache-> url is: " + url);
            Debug.LogError("addTextureToCache-> texture is: " + texture);
            return;
        }

        // For a known style, the texture goes into that style's existing dictionary, and only that
        // style's url cap applies.
        if (mTotalCache.ContainsKey(imageStyle))
        {
            addTextureToStyleCache(mTotalCache[imageStyle], imageStyle, url, texture);
        }
        else
        {
            //移除最老的风格
            if (mStyleList.Count >= maxStyleCacheNum)
            {
                // When the cap is reached, the style added first is dropped from all three
                // collections, with all its textures, before the new style is appended. For
                // example, with a cap of 2 and styles [a, b], adding c leaves [b, c].
                string oldestStyle = mStyleList.First.Value ;
                mTotalCache.Remove(oldestStyle);
                mTextureListDic.Remove(oldestStyle);
                mStyleList.RemoveFirst();
            }
            //增加新的风格           
            mStyleList.AddLast(imageStyle);

            Dictionary<string, Texture2D> styleCache = new Dictionary<string,Texture2D>();
            // AddUrlToList must run before styleCache.Add so that its size check sees the count
            // before insertion. Here the dictionary is empty, so the call only starts or extends
            // the url list for this style.
            AddUrlToList(styleCache, imageStyle, url);
            styleCache.Add(url, texture);
            mTotalCache.Add(imageStyle, styleCache);

        }
    }


    //向风格缓存中添加图片
    private  void addTextureToStyleCache(Dictionary<string, Texture2D> styleCache, string style, string url, Texture2D texture)
    {
        if (styleCache == null || url == null || texture == null)
        {
            Debug.LogError("addTextureToStyleCache-> invalid input parameter");
            Debug.LogError("addTextureToStyleCache-> styleCache is: " + styleCache);
            Debug.LogError("addTextureToStyleCache-> url is: " + url);
            Debug.LogError("addTextureToStyleCache-> texture is: " + texture);
            return;
        }
        // Replacing an existing url swaps the texture but leaves the url list unchanged. The entry
        // therefore keeps its original place in the eviction order, and no other texture is
        // evicted.
        if (styleCache.ContainsKey(url))
        {
            //存在相同的URL则移除原来的纹理重新添加
            styleCache.Remove(url);
            styleCache.Add(url, texture);
        }
        else
        {
            //不存在相同的URL则检查个数是否达到风格中缓存数限制，达到，则删除最老的图片，没有则添加
            AddUrlToList(styleCache, style, url);
            // The texture is added after AddUrlToList, which may already have removed the oldest
            // url to make room for it.
            styleCache.Add(url, texture);

        }
    }




    //处理 缓存中的图片
    private void AddUrlToList(Dictionary<string, Texture2D> styleCache, string style, string url)
    {
        // Maintains the url list for a style and evicts from styleCache when it is full, but
        // leaves adding the texture to the caller. Trace with a cap of 2: the dictionary is {A, B}
        // and the list is [A, B]. Adding C removes A from both, the list becomes [B, C], and the
        // caller's Add then makes the dictionary {B, C}.
        if (mTextureListDic.ContainsKey(style))
        {
            //判断是否达到最大缓存数
            if (styleCache.Count >= maxEveryStyleTextureSize)
            {
                if(mTextureListDic[style] == null) {
                    Debug.LogError("+++++++++++   null   ++++++++++++++++");
                }

                Debug.Log("+++++++++++ list  count   ++" + mTextureListDic[style].Count + "+  cache Size: " + styleCache.Count);
                //移除最老的url
				string oldestUrl = mTextureListDic [style].First.Value ;

				// The dictionary entry and the list head are removed together so that both keep
				// the same set of urls.
				styleCache.Remove (oldestUrl);
                mTextureListDic[style].RemoveFirst();

                //添加新url
                mTextureListDic[style].AddLast(url);
            }
            else          
            {
                mTextureListDic[style].AddLast(url);
            }
        }
        else
        {
            //不存在则新建一个记录纹理缓存的链表
            LinkedList<string> urlList = new LinkedList<string>();
            // This is the first url for a style that has no list yet, as when the style is new or
            // was evicted earlier.
            urlList.AddLast(url);
            mTextureListDic.Add(style, urlList);
        }

    }


    //从总的缓存中获取风格
    private Dictionary<string, Texture2D> GetStyleCacheFromCache(string imageStyle)
    {
        // This helper serves the public lookup, which is why its error text names
        // getTextureFromCache.
        if (imageStyle == null)
        {
            Debug.LogError("getTextureFromCache-> invalid input parameter");
            return null;
        }

        if (!mTotalCache.ContainsKey(imageStyle))
        {
            return null;
        }
        return mTotalCache[imageStyle];     
    }

}

/// <summary>
/// Maps an integer type to a list of VideoStyleObject, with no size limit and no eviction.
/// </summary>
public class VideoImageStyleCacheManager
{

       //缓存效果名称Video： 通过效果的ID获取到Id对应的风格
       private Dictionary<int, LinkedList<VideoStyleObject>> videoStyleCache = new Dictionary<int, LinkedList<VideoStyleObject>>();



       //获取效果
       public LinkedList<VideoStyleObject> GetVideoStyleListFromCache(int type)
       {

           // An unknown type returns null rather than an empty list.
           if (  videoStyleCache == null || !videoStyleCache.ContainsKey(type))
           {

               return null;
           }

           return videoStyleCache[type];

       }


       //添加效果：风格列表
       public void AddToVideoStyleListCache(int type, LinkedList<VideoStyleObject> list)
       {
           // A null list is logged and not stored, so a later lookup for that type still returns
           // null.
           if ( list == null)
           {
               Debug.Log("addToTotalPathCache-> invalid parameter!");
               return;
           }

           // The first list stored for a type wins, and later calls with the same type are ignored
           // rather than merged. The list object itself is stored, so changes the caller makes to
           // it afterwards show up in lookups.
           if (!videoStyleCache.ContainsKey(type))
           {
               videoStyleCache.Add(type, list);
           }
       }






}

/// <summary>
/// Derives from MonoBehaviour but only exposes a static array, which is reachable as
/// ImageUrlArray.imageArray without an instance.
/// </summary>
public class ImageUrlArray : MonoBehaviour
{

        /// <summary>
        /// readonly fixes only the array reference, so any code can still reassign the elements.
        /// </summary>
        public static readonly string[] imageArray = {
              "http://img.my.csdn.net/uploads/201407/26/1406383299_1976.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383291_6518.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383291_8239.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383290_9329.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383290_1042.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383275_3977.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383265_8550.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383264_3954.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383264_4787.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383264_8243.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383248_3693.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383243_5120.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383242_3127.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383242_9576.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383242_1721.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383219_5806.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383214_7794.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383213_4418.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383213_3557.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383210_8779.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383172_4577.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383166_3407.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383166_2224.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383166_7301.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383165_7197.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383150_8410.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383131_3736.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383130_5094.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383130_7393.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383129_8813.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383100_3554.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383093_7894.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383092_2432.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383092_3071.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383091_3119.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383059_6589.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383059_8814.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383059_2237.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383058_4330.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406383038_3602.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382942_3079.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382942_8125.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382942_4881.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382941_4559.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382941_3845.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382924_8955.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382923_2141.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382923_8437.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382922_6166.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382922_4843.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382905_5804.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382904_3362.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382904_2312.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382904_4960.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382900_2418.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382881_4490.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382881_5935.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382880_3865.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382880_4662.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382879_2553.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382862_5375.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382862_1748.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382861_7618.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382861_8606.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382861_8949.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382841_9821.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382840_6603.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382840_2405.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382840_6354.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382839_5779.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382810_7578.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382810_2436.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382809_3883.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382809_6269.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382808_4179.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382790_8326.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382789_7174.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382789_5170.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382789_4118.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382788_9532.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382767_3184.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382767_4772.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382766_4924.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382766_5762.jpg",
"http://img.my.csdn.net/uploads/201407/26/1406382765_7341.jpg"
        };


}
