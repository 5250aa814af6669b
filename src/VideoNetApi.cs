/*
 * Sends POST requests to the video service with BestHTTP and hands every reply to the static
 * onDataCallback. Each request method builds its URL from NetConstant.baseURL and a function name,
 * adds apikey and its own fields, then tags the request with the caller's key. It stores the
 * request in reqDic under that key, replacing any earlier one. OnRequestFinished drops replies
 * whose key is no longer stored. Token-using calls add UserData.Token only when it is set and the
 * user is logged in.
 */
using System;
using BestHTTP;

public class VideoNetApi
{
	private const string funGetCategories = "getCategories";
	private const string funGetCategoryMedia = "getCategoryMedia";
	private const string funGetMedium = "getMedium";
	private const string funAddMediumFavorite  = "addMediumFavorite";
	private const string funAddMediumHistory  = "addMediumHistory";
	private const string funDeleteMediumHistory = "deleteMediumHistory";
	private const string funDeleteMediumFavorite  = "deleteMediumFavorite";
	private const string funGetUserHistoryMedia = "getUserHistoryMedia";
	private const string funGetUserFavoriteMedia  = "getUserFavoriteMedia";
	private const string funGetHomePage = "getViewHomePageVr";
	private const string funGetCategoryID12 = "getCategories12";
	//超时时间，单位seconds
	private const double favoriteTimeOut = 3.0;
	private const double favoriteConnectTimeOut = 3.0;
	private double timeOut = 20;
	private double connectTimeOut = 10;


	public delegate void HttpCallback(BestHTTP.HTTPRequest req, BestHTTP.HTTPResponse resp);
	/// <summary>
	/// One static sink for the replies of every instance. OnRequestFinished calls it without a null
	/// check, so it must be assigned before any reply arrives.
	/// </summary>
	public static HttpCallback onDataCallback = null;
	/// <summary>
	/// Maps a caller key to the latest request sent under it. Entries leave when that request
	/// finishes or when StopNetRequest is called.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, BestHTTP.HTTPRequest>reqDic;
	public VideoNetApi()
	{
		reqDic = new System.Collections.Generic.Dictionary<string, BestHTTP.HTTPRequest>();
	}

	public double TimeOut {
		get {
			return timeOut;
		}
		set {
			// Zero or a negative value resets to the 20-second default. The value is read at send
			// time, so it only affects later requests.
			if (value <= 0) {
				timeOut = 20;//默认20秒
			} else {
				timeOut = value;
			}
		}
	}

	public double ConnectTimeOut {
		get {
			return connectTimeOut;
		}
		set {
			// Zero or a negative value resets to the 10-second default, read at send time like
			// TimeOut.
			if (value <= 0) {
				connectTimeOut = 10;//默认10秒
			} else {
				connectTimeOut = value;
			}
		}
	}



	/**
    异步获取分类信息
    参数：
        key：请求消息对应的关键字，当返回数据的时候回发送该关键字
        parent：分类的父节点
   */
	public void getCategoriesAsynchronous(string key, string parentid){

		string url = NetConstant.baseURL + funGetCategories;
		// Binding OnRequestFinished here sends every reply through its reqDic check before
		// onDataCallback.
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Post, OnRequestFinished);
		request.AddField("apikey", NetConstant.apikey);
		request.AddField("parentid", parentid);
		// The Tag carries the key back to OnRequestFinished, which uses it to look the request up
		// in reqDic.
		request.Tag = key;
		request.Timeout = TimeSpan.FromSeconds(timeOut);
		request.ConnectTimeout = TimeSpan.FromSeconds(connectTimeOut);
		request.Send();

		// Remove then Add swaps in the new request without aborting the old one. The old request
		// keeps running and its reply still reaches the callback, since the key is still present.
		if (!reqDic.ContainsKey(key)) {
			reqDic.Add(key, request);
		} else {
			reqDic.Remove(key);
			reqDic.Add(key, request);
		}
	}

	/**
    异步获取分类视频信息
    参数：
        key：请求消息对应的关键字，当返回数据的时候回发送该关键字
        categoryid：分类
        limit：获取多少
        page：第几页
   */
	public void getCategoryMediaAsynchronous(string key,string categoryid,string limit,string page){
		string url = NetConstant.baseURL + funGetCategoryMedia;
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Post, OnRequestFinished);
		request.AddField("apikey", NetConstant.apikey);
		UnityEngine.Debug.Log("getCategoryMediaAsynchronous------> categoryid: " + categoryid + " hasToken= " + (UserData.Token != null));
		request.AddField("categoryid", categoryid);
		// The token is sent only when UserData holds one and the user is logged in; otherwise the
		// request goes out without it.
		if (UserData.Token != null && UserData.IsUserLogin) {
			request.AddField("token", UserData.Token);
		}
		request.AddField("limit", limit);
		request.AddField("page", page);
		request.Tag = key;
		request.Timeout = TimeSpan.FromSeconds(timeOut);
		request.ConnectTimeout = TimeSpan.FromSeconds(connectTimeOut);
		request.Send();
		if (!reqDic.ContainsKey(key)) {
			reqDic.Add(key, request);
		} else {
			reqDic.Remove(key);
			reqDic.Add(key, request);
		}
	}

	/**
    异步收藏视频
    参数：
        key：请求消息对应的关键字，当返回数据的时候回发送该关键字
        mediumid：视频id
   */
	public void addMediumFavorite(string key, string mediumid){
		string url = NetConstant.baseURL + funAddMediumFavorite;
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Post, OnRequestFinished);
		request.AddField("apikey", NetConstant.apikey);
		UnityEngine.Debug.Log("addMediumFavorite-> hasToken= " + (UserData.Token != null) + " login= " + UserData.IsUserLogin);
		if (UserData.Token != null && UserData.IsUserLogin) {
			request.AddField("token", UserData.Token);
		}
		request.AddField("mediumid", mediumid);
		request.Tag = key;
		// The fixed favorite limits apply here, so the TimeOut and ConnectTimeOut setters do not
		// affect this call.
		request.Timeout = TimeSpan.FromSeconds(favoriteTimeOut);
		request.ConnectTimeout = TimeSpan.FromSeconds(favoriteConnectTimeOut);
		request.Send();
		if (!reqDic.ContainsKey(key)) {
			reqDic.Add(key, request);
		} else {
			reqDic.Remove(key);
			reqDic.Add(key, request);
		}
	}

	/**
    异步删除收藏
    参数：
        key：请求消息对应的关键字，当返回数据的时候回发送该关键字
        mediumid：视频id
   */
	public void deleteMediumFavorite(string key, string mediumid){
		string url = NetConstant.baseURL + funDeleteMediumFavorite;
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Post, OnRequestFinished);
		request.AddField("apikey", NetConstant.apikey);
		UnityEngine.Debug.Log("deleteMediumFavorite-> hasToken= " + (UserData.Token != null) + " login= " + UserData.IsUserLogin);
		if (UserData.Token != null && UserData.IsUserLogin) {
			request.AddField("token", UserData.Token);
		}
		request.AddField("mediumid", mediumid);
		request.Tag = key;
		request.Timeout = TimeSpan.FromSeconds(favoriteTimeOut);
		request.ConnectTimeout = TimeSpan.FromSeconds(favoriteConnectTimeOut);
		request.Send();
		if (!reqDic.ContainsKey(key)) {
			reqDic.Add(key, request);
		} else {
			reqDic.Remove(key);
			reqDic.Add(key, request);
		}
	}



	/**
    分页异步获取用户收藏视频信息
    参数：
        key：请求消息对应的关键字，当返回数据的时候回发送该关键字
        limit：获取多少
        page：第几页
   */
	public void getUserFavoriteMedia(string key,string limit,string page){
		string url = NetConstant.baseURL + funGetUserFavoriteMedia;
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Post, OnRequestFinished);
		request.AddField("apikey", NetConstant.apikey);
		UnityEngine.Debug.Log("getCategoryMediaAsynchronous------> isLogin: " + UserData.IsUserLogin + " hasToken= " + (UserData.Token != null));
		if (UserData.Token != null && UserData.IsUserLogin) {
			request.AddField("token", UserData.Token);
		}
		request.AddField("limit", limit);
		request.AddField("page", page);
		request.Tag = key;
		request.Timeout = TimeSpan.FromSeconds(timeOut);
		request.ConnectTimeout = TimeSpan.FromSeconds(connectTimeOut);
		request.Send();
		if (!reqDic.ContainsKey(key)) {
			reqDic.Add(key, request);
		} else {
			reqDic.Remove(key);
			reqDic.Add(key, request);
		}
	}

	/**
    异步添加观看历史
    参数：
        key：请求消息对应的关键字，当返回数据的时候回发送该关键字
        mediumid：视频id
   */
	public void addMediumHistory(string key, string mediumid){
		string url = NetConstant.baseURL + funAddMediumHistory;
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Post, OnRequestFinished);
		request.AddField("apikey", NetConstant.apikey);
		UnityEngine.Debug.Log("addMediumHistory-> hasToken= " + (UserData.Token != null) + " login= " + UserData.IsUserLogin);
		if (UserData.Token != null && UserData.IsUserLogin) {
			request.AddField("token", UserData.Token);
		}
		request.AddField("mediumid", mediumid);
		request.Tag = key;
		request.Timeout = TimeSpan.FromSeconds(timeOut);
		request.ConnectTimeout = TimeSpan.FromSeconds(connectTimeOut);
		request.Send();
		if (!reqDic.ContainsKey(key)) {
			reqDic.Add(key, request);
		} else {
			reqDic.Remove(key);
			reqDic.Add(key, request);
		}
	}

	/**
    异步删除观看历史
    参数：
        key：请求消息对应的关键字，当返回数据的时候回发送该关键字
        mediumid：视频id
   */
	public void deleteMediumHistory(string key, string mediumid){
		string url = NetConstant.baseURL + funDeleteMediumHistory;
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Post, OnRequestFinished);
		request.AddField("apikey", NetConstant.apikey);
		UnityEngine.Debug.Log("deleteMediumHistory-> hasToken= " + (UserData.Token != null) + " login= " + UserData.IsUserLogin);
		if (UserData.Token != null && UserData.IsUserLogin) {
			request.AddField("token", UserData.Token);
		}
		request.AddField("mediumid", mediumid);
		request.Tag = key;
		request.Timeout = TimeSpan.FromSeconds(timeOut);
		request.ConnectTimeout = TimeSpan.FromSeconds(connectTimeOut);
		request.Send();
		if (!reqDic.ContainsKey(key)) {
			reqDic.Add(key, request);
		} else {
			reqDic.Remove(key);
			reqDic.Add(key, request);
		}
	}

	/**
    分页异步获取观看历史
    参数：
        key：请求消息对应的关键字，当返回数据的时候回发送该关键字
        today：显示当天视频
        limit：获取多少
        page：第几页
    */
	public void getUserHistoryMedia(string key,string today,string limit,string page){
		// Sends apikey, the optional token, today, limit and page; the extra log lines echo the
		// paging arguments.
		string url = NetConstant.baseURL + funGetUserHistoryMedia;
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Post, OnRequestFinished);
		request.AddField("apikey", NetConstant.apikey);
		UnityEngine.Debug.Log("getUserHistoryMedia------> isLogin: " + UserData.IsUserLogin + " hasToken= " + (UserData.Token != null));
		UnityEngine.Debug.Log("getUserHistoryMedia-> today " + today);
		UnityEngine.Debug.Log("getUserHistoryMedia-> limit " + limit);
		UnityEngine.Debug.Log("getUserHistoryMedia-> page " + page);
		if (UserData.Token != null && UserData.IsUserLogin) {
			request.AddField("token", UserData.Token);
		}
		request.AddField("today", today);
		request.AddField("limit", limit);
		request.AddField("page", page);
		request.Tag = key;
		request.Timeout = TimeSpan.FromSeconds(timeOut);
		request.ConnectTimeout = TimeSpan.FromSeconds(connectTimeOut);
		request.Send();
		if (!reqDic.ContainsKey(key)) {
			reqDic.Add(key, request);
		} else {
			reqDic.Remove(key);
			reqDic.Add(key, request);
		}
	}

	/**
    异步获取首页信息
    参数：
        key：请求消息对应的关键字，当返回数据的时候回发送该关键字
    */
	public void getHomePage(string key){
		string url = NetConstant.baseURL + funGetHomePage;
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Post, OnRequestFinished);
		request.AddField("apikey", NetConstant.apikey);
		UnityEngine.Debug.Log("getHomePage-> hasToken= " + (UserData.Token != null) + " login= " + UserData.IsUserLogin);
		if (UserData.Token != null && UserData.IsUserLogin) {
			request.AddField("token", UserData.Token);
		}
		request.Tag = key;
		request.Timeout = TimeSpan.FromSeconds(timeOut);
		request.ConnectTimeout = TimeSpan.FromSeconds(connectTimeOut);
		request.Send();
		if (!reqDic.ContainsKey(key)) {
			reqDic.Add(key, request);
		} else {
			reqDic.Remove(key);
			reqDic.Add(key, request);
		}
	}

	/**
    异步获取分类信息
    参数：
        key：请求消息对应的关键字，当返回数据的时候回发送该关键字
   */
	public void getCategoryID(string key){
		// Unlike getCategoriesAsynchronous, this sends no parentid and adds culture from
		// Constant.getLanguage instead.
		string url = NetConstant.baseURL + funGetCategoryID12;
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Post, OnRequestFinished);
		request.AddField("apikey", NetConstant.apikey);
        request.AddField("culture", Constant.getLanguage());
        request.Tag = key;
		request.Timeout = TimeSpan.FromSeconds(timeOut);
		request.ConnectTimeout = TimeSpan.FromSeconds(connectTimeOut);
		request.Send();
		if (!reqDic.ContainsKey(key)) {
			reqDic.Add(key, request);
		} else {
			reqDic.Remove(key);
			reqDic.Add(key, request);
		}
	}

	/// <summary>
	/// True from the moment a request is sent under key until it finishes or is stopped; a null key
	/// gives false.
	/// </summary>
	public bool IsValidRequest(string key){
		bool b = false;
		if (key != null && reqDic.ContainsKey(key)) {
			b = true;
		}
		return b;
	}

	/// <summary>
	/// Aborting and then removing the entry means that any reply still delivered for this request
	/// fails the key check in OnRequestFinished and is dropped.
	/// </summary>
	public void StopNetRequest(string key){
		if (key != null && reqDic.ContainsKey(key)) {
			BestHTTP.HTTPRequest req = reqDic[key];
			req.Abort();
			reqDic.Remove(key);
			UnityEngine.Debug.Log("VideoNetApi-> StopNetRequest: key is " + key);
		}
	}

	void OnRequestFinished(BestHTTP.HTTPRequest req, BestHTTP.HTTPResponse resp)
	{
		string key = req.Tag as string;
		// Only replies whose key has left reqDic are dropped here. A null key passes, so untagged
		// replies still reach the callback.
		if (key != null && !reqDic.ContainsKey(key)) {
			return;
		}
		// A null resp is logged as a warning and still forwarded, so the callback has to handle
		// it.
		if (resp == null) {
			UnityEngine.Debug.LogWarning("VideoNetApi-> OnRequestFinished: resp is null");
		} else {
			UnityEngine.Debug.Log("VideoNetApi->Request Finished! key= " + key + " Text received: " + resp.DataAsText);
		}

        onDataCallback( req, resp);
		// The identity check stops an older, replaced request from removing the newer request
		// stored under the same key.
		if (key != null && reqDic.ContainsKey(key) && reqDic[key] == req) {
			reqDic.Remove(key);
		}
	}
}
