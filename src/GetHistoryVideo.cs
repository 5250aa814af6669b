/*
 * Requests a page of the user's watch history from getUserHistoryMedia and routes the reply to
 * WingVideoDataManager's onDataCallback.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BestHTTP;

public class GetHistoryVideo : BaseInterface
{
	public GetHistoryVideo() :base("GetHistoryVideo")
	{
	}

	public string Limit {
		get;
		set;
	}

	public string Page {
		get;
		set;
	}

	protected override string Path ()
	{
		return "getUserHistoryMedia";
	}

	protected override Dictionary<string, string> PackageMessage ()
	{
		Dictionary<string, string> dic = base.PackageMessage();
		// The limit and page fields go out only when set; the only user-specific field is the base
		// token, added when the user is logged in.
		if (Limit != null)
			dic.Add ("limit", Limit);
		if (Page != null)
			dic.Add ("page", Page);
		return dic;
	}

	protected override void DecodeMessage (HTTPRequest req, HTTPResponse resp)
	{
		SingleTon<WingVideoDataManager>.Instance.onDataCallback(req,resp);
	}
}
