/*
 * Sends a voice-search query to voiceSearchMedia with page, limit and keyword when set, tagged
 * VoiceSearch, and routes the reply to WingVideoDataManager's onDataCallback.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BestHTTP;

public class GetVoiceSearchVideo : BaseInterface
{
	public GetVoiceSearchVideo():base("VoiceSearch")
	{
	}

	public string Page {
		get;
		set;
	}
	public string Limit {
		get;
		set;
	}
	public string KeyWord {
		get;
		set;
	}

	protected override string Path ()
	{
		return "voiceSearchMedia";
	}

	protected override Dictionary<string, string> PackageMessage ()
	{
		Dictionary<string, string> dic = base.PackageMessage ();
		if (Page != null)
			dic.Add ("page", Page);
		if (Limit != null)
			dic.Add ("limit", Limit);
		// Unlike GetSearchVideo there is no itemlistshow field, and the keyword is sent exactly as
		// given.
		if (KeyWord != null)
			dic.Add ("keyword", KeyWord);
		return dic;
	}

	protected override void DecodeMessage (HTTPRequest req, HTTPResponse resp)
	{
		SingleTon<WingVideoDataManager>.Instance.onDataCallback(req,resp);
	}
}
