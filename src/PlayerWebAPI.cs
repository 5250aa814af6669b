/*
 * Sends addMediumHistory requests through HTTP, handing each one the ICallBack stored by
 * setCallBack.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerWebAPI
{

	public const string funcAddMediumHistory = "addMediumHistory";

	private ICallBack callback;

	public PlayerWebAPI()
	{
		
	}

	/// <summary>
	/// Call before addMediumHistory; the stored callback goes to every request made after it.
	/// </summary>
	public void setCallBack(ICallBack httpCallBack)
	{
		callback = httpCallBack;
	}

    public void addMediumHistory(MonoBehaviour monoBehaviour, string key, string token, string mediumId, string mediumItemId, string playedTime)
    {
        Debug.Log("Send addMediumHistory request to server");

        // The endpoint is NetConstant.baseURL followed by the function name, and the given
        // MonoBehaviour is passed to HTTP with it.
        HTTP http = new HTTP(NetConstant.baseURL + funcAddMediumHistory, monoBehaviour);
        Dictionary<string, string> headerMap = new Dictionary<string, string>();
        // All values are sent as form fields; the key identifies the response to the callback.
        headerMap.Add("apikey", NetConstant.apikey);
        headerMap.Add("token", token);
        headerMap.Add("mediumid", mediumId);
        headerMap.Add("mediumitemid", mediumItemId);
        headerMap.Add("playtime", playedTime);
        http.setCallBackKey(key);
        http.setCallBack(callback);
        http.doPost(headerMap);
    }
}
