/*
 * Turns finished BestHTTP requests into typed results for the rest of the app. onDataCallback maps
 * the request state to either the response text or a negative error code. DispatchResult then
 * parses the JSON, records any server error code in ErrorCode, and routes each successful response
 * by its request Tag string to a Dispatch method for that kind of request. Each Dispatch method
 * builds model objects from the JSON and raises one of the static delegates that MovieData and
 * other listeners subscribe to. ReqDic maps request keys to requests so they can be checked or
 * aborted by key.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;
using BestHTTP;

public class WingVideoDataManager : SingleTon<WingVideoDataManager> {

	/// <summary>
	/// Receives the key and a nonzero transport error code. Server-side error codes inside a parsed
	/// response are never sent here; they are only stored in ErrorCode.
	/// </summary>
	public delegate void MsgError(string key,int msg);
	public static MsgError OnMsgError;

	public delegate void GetHomePage(string key, HomePage page);
	public static GetHomePage OnGetHomePage;

	public delegate void GetCategory(string key, List<Category> list);
	public static GetCategory OnGetCategory;

	/// <summary>
	/// The dispatchers fill the fourth argument from the response's total field, except for theme
	/// results, which pass a computed page count.
	/// </summary>
	public delegate void GetVideos(string key, List<Medium> list, int currPage, int totalPage);
	public delegate void GetHistoryData(string key, List<HistoryModel> videolist, int currpage ,int totalpage);
	public static GetVideos OnGetVideos;
	public delegate void GetLocalVideoData(List<LocalVideoModel> list);
	public static GetLocalVideoData OnGetLocalVideoData;
	public static GetLocalVideoData onGetFlyscreenVideoData;

	public static GetMedium OnGetMedium;
	public static GetMediaItems OnGetMediaItems;
	public static GetUserMediaInfo OnGetUserMediaInfo;

	public static AddHistory OnAddHistory;
	public static DelHistory OnDelHistory;
	public static AddFavorite OnAddFavorite;
	public static DelFavorite OnDelFavorite;

	//type 0 textSearch  1 textVoice
	public delegate void GetSearchVideos(string key,List<Medium> list,int currPage,int totalPage,int type);
	public static GetSearchVideos OnGetSearchVideos;
	public static GetVideos OnGetFavouriteVideos;
	public static GetVideos OnGetThemeVideos;
	public static GetHistoryData onGetHistoryData;

	public delegate void AddHistory(string key,bool success);
	public delegate void DelHistory(string key,bool success);
	public delegate void AddFavorite(string key,bool success);
	public delegate void DelFavorite(string key,bool success);

	public delegate void GetMedium(string key,Medium medium);
	public delegate void GetMediaItems(string key,List<Episode> list);
	public delegate void GetUserMediaInfo(string key,UserMediaInfo mediaInfo);


	public const int PageItemCount = 24;
	public const int searchPageItemCount = 24;
	private static Dictionary<string,int> fo; 
	private string lastRequestKey; 
	public int ErrorCode = 0;
	/// <summary>
	/// Requests by key. IsValidRequest and StopNetRequest look keys up here, and a request counts
	/// as valid only while it has an entry.
	/// </summary>
	private Dictionary<string, HTTPRequest> ReqDic;
	public string DelMark = null;
	public WingVideoDataManager()
	{
		ReqDic = new Dictionary<string, HTTPRequest>();
	}
	private bool isfirst = true;
	public void GetLocalHistoryVideoData()
	{
		SDKNative.DeviceAPI.QueryAllHistory();
	}
	/***********************  BestHTTP CallBack  ***********************/
	public void onDataCallback(HTTPRequest req, HTTPResponse resp)
	{
		// msg stays 0 for a finished request, which tells DispatchResult to parse the body. Each
		// failure state sets its own negative code and passes a null body.
		int msg = 0;
		var key = req.Tag as string;
		switch (req.State)
		{
		    // The request finished without any problem.
		    case HTTPRequestStates.Finished:
		        // A non-success HTTP status is only logged. The body is still dispatched with msg
		        // 0, so the JSON success check in DispatchResult decides what happens.
		        if (!resp.IsSuccess) {
					VelbebexDebug.LogWarning (string.Format ("onDataCallback-> statusCode= {0} Message= {1}result= {2}"
											, resp.StatusCode
											, resp.Message
											, resp.DataAsText));
				}
				// Dispatch
				DispatchResult(key, resp.DataAsText, msg);
		        break;

                // The request finished with an unexpected error. The request's Exception property may contain more info about the error.
		    case HTTPRequestStates.Error:
				VelbebexDebug.LogWarning ("onDataCallback->Request Finished with Error! " + (req.Exception != null ? (req.Exception.Message + "\n" + req.Exception.StackTrace) : "No Exception"));
				msg = -102;
				DispatchResult(key, null, msg);
				break;

			// The request aborted, initiated by the user.
		    case HTTPRequestStates.Aborted:
				VelbebexDebug.LogWarning ("onDataCallback->Request Aborted!");
				msg = -117;
				DispatchResult(key, null, msg);
		        break;

			// Con't establish connection to the server. No connection, or the server is not remote, lan location...etc.
		    case HTTPRequestStates.ConnectionTimedOut:
				VelbebexDebug.LogWarning ("onDataCallback->Connection Timed Out!");
				msg = -118;
				DispatchResult(key, null, msg);
		        break;

			// The request didn't finished in the given time.
		    case HTTPRequestStates.TimedOut:
				VelbebexDebug.LogWarning ("onDataCallback->Processing the request Timed Out!");
				msg = -119;
				DispatchResult(key, null, msg);
		        break;
		    // Any other state is only logged and never dispatched, so no listener hears about the
		    // request.
		    default:
				VelbebexDebug.LogError ("onDataCallback->Unknown Error!");
		        break;
		}
	}

	/***********************  NetWork  Dispatch  ***********************/
	private void DispatchResult(string key, string result, int msg)
	{
		// A nonzero msg goes to OnMsgError and stops there. With msg 0, a null or empty body is
		// dropped without raising any delegate.
		if(msg != 0)
		{
			if(OnMsgError != null)
			{
				OnMsgError(key,msg);
			}
		}
		else if(!string.IsNullOrEmpty(result))
		{
			
				JsonData jd = JsonMapper.ToObject(result);
				// A response the server marks as failed stops here and raises no delegate. Its
				// errorCode is logged and kept in ErrorCode, and 401 also shows the localized
				// Token_Lose_Efficacy toast.
				if (!JsonDataUtil.IsSuccess (jd)) {

				msg = JsonDataUtil.GetInt (jd, "errorCode");
				VelbebexDebug.LogError ("DispatchMsg:" + key + "  " + msg);
				ErrorCode = msg;
				#region 401
				if (ErrorCode == 401) {
                    WingToastManager.Instance.Show(Localization.Get("Token_Lose_Efficacy"), true);
				}
				#endregion
			}
			else {
				// ErrorCode is reset on each successful response, so it reflects only the latest
				// one. Keys not matched below are handled as general video lists by
				// DispatchOnlineData, and getHotSearchMedia shares the voice-search parser.
				ErrorCode = 0;
				switch(key)
				{
				case "GetHomePage":
					DispatchHomeData(key, result);
					break;
				case "GetFavoriteVideo":
					DispatchFavouriteData(key, result);
					break;
				case "GetHistoryVideo":
					DispatchHistoryData (key, result);
					break;
				case "AddFavorite":
					DispatchAddFavoriteData (key, result);
					break;
				case "DelFavorite":
					DispatchDelFavoriteData (key, result);
					break;
				case "AddHistory":
					DispatchAddHistoryData (key, result);
					break;
				case "DelHistory":
					DispatchDelHistoryData (key, result);
					break;
				case "GetThemeRelated":
					DispatchGetThemeRelated(key,result);
					break;
				case "GetThemeVideo":
					DispatchGetThemeVideo (key, result);
					break;
				case "getHotSearchMedia":
				case "VoiceSearch":
					DispatchGetVoiceSearchData(key, result);
					break;
				case "GetMediaItems":
					DispatchGetMediaItems(key, result);
					break;
				case "GetMedium":
					DispatchGetMedia (key, result);
					break;
				case "GetUserMediaInformation":
					DispatchGetUserMediaInfo (key, result);
					break;
				case "GetFeaturedMedia":
					DispatchGetFeaturedMedia(key, result);
					break;
				default:
					DispatchOnlineData(key, result);
					break;
				}
			}
		}
	}


    private void DispatchGetThemeRelated(string key,string result) {
    }


	/// <summary>
	/// Only DispatchResult calls this, and only after its own success check, so the check here
	/// passes on that path. The raw response is saved before any listener runs, and OnGetCategory
	/// fires before OnGetHomePage.
	/// </summary>
	private void DispatchHomeData(string key, string result)
	{
		HomePage page = null;
		JsonData jd = JsonMapper.ToObject(result);
		bool succeess = JsonDataUtil.IsSuccess(jd);
		if(succeess)
		{
			page = new HomePage(jd);
			// Kept for LeftCategoryManager.OnMsgError, which rebuilds the menu from it when the
			// service can't be reached.
			PlayerPrefs.SetString("category", result);
		}
        if (OnGetCategory != null)
        {
            OnGetCategory(key,page.Categories);
        }
        if (OnGetHomePage != null)
        {
            OnGetHomePage(key, page);
		}

	}
	/// <summary>
	/// Reads total and page with JsonDataUtil.GetInt and passes them as page then total, matching
	/// the GetVideos parameter order.
	/// </summary>
	private void DispatchFavouriteData(string key, string result)
	{
		JsonData jd = JsonMapper.ToObject(result);
		List<Medium> list = JsonDataUtil.GetPOJOArray<Medium>(jd, typeof(Medium), new string[]{ "media","medium"});
		int total = JsonDataUtil.GetInt (jd, "total");
		int page = JsonDataUtil.GetInt (jd, "page");
		if(OnGetFavouriteVideos != null)
		{
			OnGetFavouriteVideos(key, list, page, total);
		}
	}
	/// <summary>
	/// Unlike the GetInt reads elsewhere, total and page are parsed with int.Parse from the field
	/// text, so both must be present and hold plain integers.
	/// </summary>
	private void DispatchHistoryData (string key, string result)
	{
		JsonData jd = JsonMapper.ToObject (result);
		List<HistoryModel> list = JsonDataUtil.GetPOJOArray<HistoryModel> (jd, typeof(HistoryModel), new string[]{ "media", "medium" });
		int total = int.Parse (jd ["total"].ToString ());
		int page = int.Parse (jd ["page"].ToString ());

        if (onGetHistoryData != null) {
			onGetHistoryData (key, list, page, total);
		}
	}
	/// <summary>
	/// Theme lists are always reported as page 1, and the page count comes from the item count and
	/// MovieData's MPageCount. For example, 50 items at 24 per page give 50/24 = 2.08, rounded up
	/// to 3; an empty list gives 0.
	/// </summary>
	private void DispatchGetThemeVideo(string key, string result)
	{
		JsonData jd = JsonMapper.ToObject(result);
		List<Medium> list = JsonDataUtil.GetPOJOArray<Medium>(jd, typeof(Medium), new string[]{ "media","medium"});

		if(OnGetThemeVideos != null)
		{
			OnGetThemeVideos(key, list, 1, Mathf.CeilToInt((float)list.Count/MovieData.Instance.MPageCount));

		}
	}
	//一般情况下video相关的返回数据
	private void DispatchOnlineData(string key, string result)
	{
		JsonData jd = JsonMapper.ToObject(result);
		List<Medium> list = JsonDataUtil.GetPOJOArray<Medium>(jd, typeof(Medium), new string[]{ "media","medium"});
		// total_count is optional. When present, it is copied into MovieData.Instance.Item_Count
		// before listeners run, so their handlers can read it.
		int total = JsonDataUtil.GetInt (jd, "total");
		int page = JsonDataUtil.GetInt (jd, "page");
		if (jd.Keys.Contains ("total_count")) {
			MovieData.Instance.Item_Count = JsonDataUtil.GetInt (jd, "total_count");
		}
		if(OnGetVideos != null)
		{
            OnGetVideos(key, list, page, total);
        }
	}

	/// <summary>
	/// The add and delete dispatchers re-parse the body and pass on its success flag.
	/// DispatchResult calls them only after its own success check, so on that path they report
	/// true.
	/// </summary>
	private void DispatchDelFavoriteData(string key, string result)
	{
		if(OnDelFavorite != null)
		{
			OnDelFavorite(key, JsonDataUtil.IsSuccess(JsonMapper.ToObject(result)));
		}
	}

	private void DispatchAddFavoriteData(string key, string result)
	{
		if(OnAddFavorite != null)
		{
			OnAddFavorite(key, JsonDataUtil.IsSuccess(JsonMapper.ToObject(result)));
		}
	}

	private void DispatchDelHistoryData(string key, string result)
	{
		if(OnDelHistory != null)
		{
			OnDelHistory(key, JsonDataUtil.IsSuccess(JsonMapper.ToObject(result)));
		}
	}
	private void DispatchGetVoiceSearchData(string key, string result)
	{
		JsonData jd = JsonMapper.ToObject(result);
		List<Medium> list = JsonDataUtil.GetPOJOArray<Medium>(jd, typeof(Medium), new string[]{ "media","medium"});
		int total = int.Parse(jd["total"].ToString());
		int page = int.Parse(jd["page"].ToString());
		int type = int.Parse(jd["media"]["@attributes"]["type"].ToString());
		SearchScreen.total = int.Parse(jd["total_count"].ToString());
		if(OnGetSearchVideos != null)
		{
			OnGetSearchVideos(key, list, page, total, type);
		}
	}

	private void DispatchAddHistoryData(string key, string result)
	{
		if(OnAddHistory != null)
		{
			OnAddHistory(key, JsonDataUtil.IsSuccess(JsonMapper.ToObject(result)));
		}
	}

	/// <summary>
	/// Builds the Medium through a Medium constructor that accepts jd["medium"], called via
	/// Activator.CreateInstance. Listeners receive null when the response is not marked successful.
	/// </summary>
	private void DispatchGetMedia(string key, string result)
	{
		JsonData jd = JsonMapper.ToObject(result);
		Medium medium = null;
		if(JsonDataUtil.IsSuccess(jd))
		{
			medium = Activator.CreateInstance(typeof(Medium), new object[]{jd["medium"]}) as Medium;
		}
		if(OnGetMedium != null)
		{
			OnGetMedium(key, medium);
		}
	}

	/// <summary>
	/// Episodes are read from the same media/medium path as video lists; list stays null when the
	/// response is not marked successful.
	/// </summary>
	private void DispatchGetMediaItems(string key, string result)
	{
		JsonData jd = JsonMapper.ToObject(result);
		List<Episode> list = null;
		if(JsonDataUtil.IsSuccess(jd))
		{
			list= JsonDataUtil.GetPOJOArray<Episode>(jd, typeof(Episode), new string[]{ "media","medium"});
		}
		if(OnGetMediaItems != null)
		{
			OnGetMediaItems(key, list);
		}
	}

	/// <summary>
	/// Follows the same pattern as DispatchGetMedia, building UserMediaInfo from the
	/// user_information object.
	/// </summary>
	private void DispatchGetUserMediaInfo(string key, string result)
	{
		JsonData jd = JsonMapper.ToObject(result);
		UserMediaInfo info = null;
		if(JsonDataUtil.IsSuccess(jd))
		{
			info = Activator.CreateInstance(typeof(UserMediaInfo), new object[]{jd["user_information"]}) as UserMediaInfo;
		}
		if(OnGetUserMediaInfo != null)
		{
			OnGetUserMediaInfo(key, info);
		}
	}





	//Get Featured Media
	private void DispatchGetFeaturedMedia(string key, string result)
	{
		JsonData jd = JsonMapper.ToObject(result);
		// Featured results sit under featured.category, so jd is moved there first. The list,
		// total, page and total_count are all read from that nested object and then sent out
		// through OnGetVideos like general lists.
		jd = jd["featured"]["category"];
		List<Medium> list = JsonDataUtil.GetPOJOArray<Medium>(jd, typeof(Medium), new string[]{ "media","medium"});
		int total = JsonDataUtil.GetInt (jd, "total");
		int page = JsonDataUtil.GetInt (jd, "page");

		if (jd.Keys.Contains ("total_count")) {
			MovieData.Instance.Item_Count = JsonDataUtil.GetInt (jd, "total_count");
		}

		if(OnGetVideos != null)
		{
			OnGetVideos(key, list, page, total);
		}
	
	}
	/// <summary>
	/// True only for a non-null key that has an entry in ReqDic.
	/// </summary>
	public bool IsValidRequest(string key)
	{
		bool isValid = false;
		if(key != null && ReqDic.ContainsKey(key))
		{
			isValid = true;
		}
		return isValid;
	}

	/// <summary>
	/// Aborts the request before removing its entry; a null or unknown key is ignored.
	/// </summary>
	public void StopNetRequest(string key)
	{
		if(key != null && ReqDic.ContainsKey(key))
		{
			HTTPRequest request = ReqDic[key];
			request.Abort();
			ReqDic.Remove(key);
			VelbebexDebug.Log("VideoNetApi-> StopNetRequest: key is " + key);
		}
	}
}
