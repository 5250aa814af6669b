/*
 * Sends medium detail, favourite and play-history requests as BestHTTP form POSTs to
 * NetConstant.baseURL plus a function name. Each request carries the apikey, the user token when
 * logged in, the medium id, and the caller's key as the request Tag. Every response goes through
 * OnRequestFinished, which drops the key from reqDic and forwards the request and response to the
 * static onDataCallback. Because that handler list is shared by all instances, callers tell
 * responses apart by Tag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BestHTTP;

public class DetailsAPI
{

    private const string funGetMedium = "getMedium";

    private const string funAddMediumFavorite = "addMediumFavorite";

    private const string funAddMediumHistory = "addMediumHistory";
    private const string funDeleteMediumHistory = "deleteMediumHistory";

    private const string funDeleteMediumFavorite = "deleteMediumFavorite";
    /// <summary>
    /// Latest request sent for each key. A new send with the same key replaces the entry without
    /// aborting the older request, which still reaches OnRequestFinished, and whichever request
    /// finishes first removes the key.
    /// </summary>
    Dictionary<string, HTTPRequest> reqDic;
    // Function name,HTTPRequest



    private double timeOut = 10;//STANDARD NET
    private double connectTimeOut = 10;//STANDARD NET

    /// <summary>
    /// Favourite add and delete use 3 s for both the connect timeout and the overall timeout, where
    /// the other requests use 10 s.
    /// </summary>
    private const double favoriteTimeOut = 3;
    private const double favoriteConnectTimeOut = 3;

    /// <summary>
    /// Static, so every subscriber receives every response from any instance; when it is null,
    /// responses are only logged.
    /// </summary>
    public static HttpCallback onDataCallback;


    public DetailsAPI()
    {

        reqDic = new Dictionary<string, HTTPRequest>();
    }


    /*
    获取某个文件的详细信息
    */
    public void getMedium(string key, string mediumid)
    {
        HTTPRequest req = new HTTPRequest(new Uri(NetConstant.baseURL + funGetMedium), HTTPMethods.Post, OnRequestFinished);
        req.AddField("apikey", NetConstant.apikey);
        req.AddField("mediumid", mediumid);
        req.AddField("itemlistshow", "1");

        // The token is sent only when one exists and the user is logged in; otherwise the request
        // goes without it.
        if (UserData.Token != null && UserData.IsUserLogin)
        {
            req.AddField("token", UserData.Token);
        }

        req.Tag = key;
        req.ConnectTimeout = TimeSpan.FromSeconds(timeOut);
        // Both the connect timeout and the overall timeout are 10 s here.
        req.Timeout = TimeSpan.FromSeconds(connectTimeOut);
        req.DisableCache = true;
        req.Send();

        if (!reqDic.ContainsKey(key))
        {
            reqDic.Add(key, req);
        }
        else
        {
            reqDic.Remove(key);
            reqDic.Add(key, req);
        }

    }


    /*
    * 获取点播文件列表 添加收藏
    */
    public void addMediumFavorite(string key, string mediumid)
    {
        string url = NetConstant.baseURL + funAddMediumFavorite;


        HTTPRequest req = new HTTPRequest(new Uri(url), HTTPMethods.Post, OnRequestFinished);
        req.AddField("apikey", NetConstant.apikey);

        Debug.Log("addMediumFavorite-> token= " + (UserData.Token != null ? "***" : "null") + " login= " + UserData.IsUserLogin);
        if (UserData.Token != null && UserData.IsUserLogin)
        {
            req.AddField("token", UserData.Token);
        }
        req.AddField("mediumid", mediumid);

        req.Tag = key;
        req.Timeout = TimeSpan.FromSeconds(favoriteTimeOut); // more priority
        req.ConnectTimeout = TimeSpan.FromSeconds(favoriteConnectTimeOut);
        req.DisableCache = true;
        req.Send();

        if (!reqDic.ContainsKey(key))
        {
            reqDic.Add(key, req);
        }
        else
        {
            reqDic.Remove(key);
            reqDic.Add(key, req);
        }
    }

    /*
    * 获取点播文件列表 删除收藏
    */
    public void deleteMediumFavorite(string key, string mediumid)
    {
        string url = NetConstant.baseURL + funDeleteMediumFavorite;


        HTTPRequest req = new HTTPRequest(new Uri(url), HTTPMethods.Post, OnRequestFinished);
        req.AddField("apikey", NetConstant.apikey);
        Debug.Log("deleteMediumFavorite-> token= " + (UserData.Token != null ? "***" : "null") + " login= " + UserData.IsUserLogin);
        if (UserData.Token != null && UserData.IsUserLogin)
        {
            req.AddField("token", UserData.Token);

        }

        req.AddField("mediumid", mediumid);

        req.Tag = key;
        req.Timeout = TimeSpan.FromSeconds(favoriteTimeOut); // more priority
        req.ConnectTimeout = TimeSpan.FromSeconds(favoriteConnectTimeOut);
        req.DisableCache = true;
        req.Send();


        if (!reqDic.ContainsKey(key))
        {
            reqDic.Add(key, req);
        }
        else
        {
            reqDic.Remove(key);
            reqDic.Add(key, req);
        }
    }


    //add play history
    public void addMediumHistory(string key, string mediumid)
    {
        string url = NetConstant.baseURL + funAddMediumHistory;


        HTTPRequest req = new HTTPRequest(new Uri(url), HTTPMethods.Post, OnRequestFinished);
        req.AddField("apikey", NetConstant.apikey);
        Debug.Log("deleteMediumFavorite-> token= " + (UserData.Token != null ? "***" : "null") + " login= " + UserData.IsUserLogin);
        if (UserData.Token != null && UserData.IsUserLogin)
        {
            req.AddField("token", UserData.Token);

        }
        req.AddField("mediumid", mediumid);

        req.Tag = key;
        // Only the overall timeout is set here; the connect timeout keeps BestHTTP's default.
        req.Timeout = TimeSpan.FromSeconds(timeOut); // more priority
        req.DisableCache = true;
        req.Send();

        if (!reqDic.ContainsKey(key))
        {
            reqDic.Add(key, req);
        }
        else
        {
            reqDic.Remove(key);
            reqDic.Add(key, req);
        }
    }





    /*
                OnRequestFinished Use BestHTTP
            */
    private void OnRequestFinished(HTTPRequest req, HTTPResponse resp)
    {

        // The Tag holds the caller's key; a Tag that isn't a string gives null and skips the
        // reqDic cleanup.
        string key = req.Tag as string;

        if (key != null && reqDic.ContainsKey(key))
        {
            reqDic.Remove(key);
        }

        // resp can be null when the request didn't finish normally. It is still passed on, so
        // handlers check req.State before reading it.
        if (resp == null)
        {

            Debug.LogWarning("DetailsAPI-> OnRequestFinished: resp is null");
        }
        else
        {
            Debug.Log("DetailsAPI->Request Finished! key= " + key + " Text received: " + resp.DataAsText);

        }


        if (onDataCallback != null)
        {
            onDataCallback(req, resp);
        }

    }


    /// <summary>
    /// Signature shared by all onDataCallback handlers.
    /// </summary>
    public delegate void HttpCallback(HTTPRequest req, HTTPResponse resp);
}
