/*
 * Sends the game-store requests to the server. Each method builds a new HTTP object for
 * NetConstant.baseURL plus a fixed function name and fills a form with the API key and its own
 * fields. It then posts the form through the given MonoBehaviour. The reply goes to the single
 * ICallBack set through setCallBack, tagged with the caller's key so that one callback can tell
 * the responses apart.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameWebAPI  {
	
	/// <summary>
	/// This is read when each request is built, so setCallBack must be called before any request is
	/// sent.
	/// </summary>
	private ICallBack callback;
	
	private string funcGetCategoryGame = "getCategoryGame";
	private string funcGetGame = "getGame";
	private string funcDownloadGame = "downloadGame";
	private string funcReportBehavior = "reportBehavior";
	private string funcGetGameVersion = "getGameVersion";

	
	public GameWebAPI() { 
	
	}
	
	public void setCallBack(ICallBack httpCallBack) {
		
		this.callback = httpCallBack;
	}
	
	public void GetCategoryGameAsync(MonoBehaviour monoBehaviour, string key, string categoryId, string limit, string page) {
		
		VelbebexDebug.Log("Send GetCategoryGameAsync request to server");
		
		HTTP http =  new HTTP(NetConstant.baseURL + funcGetCategoryGame, monoBehaviour);
		
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("apikey", NetConstant.apikey);
		parameters.Add("categoryid", categoryId);
		// limit and page travel as strings, so callers format the numbers themselves.
		parameters.Add("limit", limit);
		parameters.Add("page", page);
		
		// The key goes with the request so the shared callback can route its response; every
		// request built in this class uses the same callback.
		http.setCallBackKey(key);
		http.setCallBack(this.callback);
		http.doPost(parameters);
	}
		
	public void GetGameDetailAsync(MonoBehaviour monoBehaviour, string key, string gameId) {
		VelbebexDebug.Log("Send GetGameDetailAsync request to server");
		
		HTTP http =  new HTTP(NetConstant.baseURL + funcGetGame, monoBehaviour);
		
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("apikey", NetConstant.apikey);
		parameters.Add("gameid", gameId);
		
		http.setCallBackKey(key);
		http.setCallBack(this.callback);
		http.doPost(parameters);
	}
	
	public void DownloadGame(MonoBehaviour monoBehaviour, string key, string gameId, string token) {
		VelbebexDebug.Log("Send DownloadGame request to server");
		
		HTTP http =  new HTTP(NetConstant.baseURL + funcDownloadGame, monoBehaviour);
		
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("apikey", NetConstant.apikey);
		parameters.Add("gameid", gameId);
		// Unlike the lookup requests, the download request and the behavior report also carry the
		// caller's token.
		parameters.Add("token", token);
		
		http.setCallBackKey(key);
		http.setCallBack(this.callback);
		http.doPost(parameters);
	}
	
	public void ReportBehaviorAsync(MonoBehaviour monoBehaviour, string key, string token, string gameId, string behavior) {
		
		VelbebexDebug.Log("Send ReportBehaviorAsync request to server");
		
		HTTP http =  new HTTP(NetConstant.baseURL + funcReportBehavior, monoBehaviour);
		
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("apikey", NetConstant.apikey);
		parameters.Add("token", token);
		parameters.Add("gameid", gameId);
		parameters.Add("behavior", behavior);
		
		http.setCallBackKey(key);
		http.setCallBack(this.callback);
		http.doPost(parameters);
	}
	
	public void GetGameLatestVersionAsync(MonoBehaviour monoBehaviour, string key, string gameId) {
		VelbebexDebug.Log ("Send GetGameLatestVersionAsync request to server");
		
		HTTP http = new HTTP(NetConstant.baseURL + funcGetGameVersion, monoBehaviour);
		
		Dictionary<string, string> parameters = new Dictionary<string, string> ();
		parameters.Add ("apikey", NetConstant.apikey);
		parameters.Add ("gameid", gameId);
		
		http.setCallBackKey (key);
		http.setCallBack (this.callback);
		http.doPost (parameters);
	}
}
