/*
 * Requests a page of the user's favorite media from getUserFavoriteMedia and passes the reply to
 * WingVideoDataManager's onDataCallback.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BestHTTP;

public class GetFavoriteVideo : BaseInterface
{
	public GetFavoriteVideo() : base("GetFavoriteVideo")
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
		return "getUserFavoriteMedia";
	}

	protected override Dictionary<string, string> PackageMessage ()
	{
		Dictionary<string, string> dic = base.PackageMessage();
		// No user id is sent here; the only user-specific field is the base token, added when the
		// user is logged in.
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
