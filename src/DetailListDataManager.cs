/*
 * Fetches the item list for a title through VideoWebAPI and hands the parsed items to a listener.
 * The constructor registers this object as the API's callback, and GetDetailList starts a request.
 * httpCallBack then parses the reply with parseData and passes the list, which may be null, to the
 * listener set by SetListener. SetListener must be called before any reply arrives.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;


// 视频列表页面数据管理器
public class DetailListDataManager : ICallBack
{

    private VideoWebAPI videoAPI;

    /// <summary>
    /// Key sent with each request and given back to httpCallBack.
    /// </summary>
    private string datakey = "getDetailList";
    private DetailListDataListener mListener;
    private MonoBehaviour mMonoBehaviour;

    public interface DetailListDataListener
    {
        void DetailListCallbcak(string key, List<DetailListItemMode> videoList, bool hasMoreData);
    }

    public DetailListDataManager(MonoBehaviour mMono)
    {
        if (null == mMono)
        {
            throw new Exception("DetailListDataManager-> input parameter mMono is null");
        }

        mMonoBehaviour = mMono;
        videoAPI = new VideoWebAPI();
        videoAPI.setCallBack(this);
    }

    public void SetListener(DetailListDataListener listener)
    {
        if (listener == null)
        {
            throw new Exception("SetListener-> input parameter is null");
        }
        mListener = listener;
    }

    public void GetDetailList(string tvid,string cid)
    {
        Debug.Log(mMonoBehaviour + "    " + datakey + "   " + cid + "    " + tvid);
        // The request runs under mMonoBehaviour; its result arrives later in httpCallBack.
        videoAPI.getHuasuMediumItems(mMonoBehaviour, datakey, cid, tvid, "1000", "1");
    }

    #region ICallBack

    public void httpCallBack(string key, string result)
    {
        Debug.Log("this is callback of key:" + key + "   result:" + result);
        // Paging is not reported, so hasMoreData is always false.
        bool hasMoreData = false;
        List<DetailListItemMode> videoItemModelList = parseData(result);
        mListener.DetailListCallbcak(key, videoItemModelList, hasMoreData);
    }

    public void httpCallBack(string result)
    {
        Debug.Log("this is callback of no key");
    }
    #endregion

    private List<DetailListItemMode> parseData(string jsonStr)
    {
        List<DetailListItemMode> vList = new List<DetailListItemMode>();
        string errorStr = "error";
        // A reply of exactly "error" yields null, and so does a count of zero or less.
        if(errorStr.Equals(jsonStr)){
			Debug.LogError("json is error！");
			return null;
		}
        Debug.Log("paresData " + jsonStr);
        DetailListItemMode model;

        JsonData myJsonData = JsonMapper.ToObject(jsonStr);
        JsonData atts = myJsonData["media"]["@attributes"];

        Debug.Log("parseData count " + atts["count"].ToString());
        // Each value is taken with ToString, and the count text is parsed as an int.
        int count = int.Parse(atts["count"].ToString());
        JsonData js_media = myJsonData["media"]["medium"];

        if (count <= 0)
        {
            return null;
        }
        // With one entry, "medium" is a single object rather than an array, so it is read
        // directly. Otherwise entries 0 to count - 1 are read by index; for example, js_media[0]
        // to js_media[2] when count is 3.
        if (count == 1)
        {
            model = new DetailListItemMode();
            model.ID = js_media["itemid"].ToString();
            model.Name = js_media["title"].ToString();
            model.URL = js_media["mp4url"].ToString();
            vList.Add(model);
        }
        else
        {
            for (int i = 0; i < count; i++)
            {
                model = new DetailListItemMode();
                model.ID = js_media[i]["itemid"].ToString();
                model.Name = js_media[i]["title"].ToString();
                model.URL = js_media[i]["mp4url"].ToString();
                vList.Add(model);
            }

        }

        return vList;
    }
}
