/*
 * Requests a page of media for a theme from getThemeMedia, tagged GetThemeVideo to match
 * InterfaceType.TYPE_GET_THEME_VIDEO; the reply goes to WingVideoDataManager's onDataCallback.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BestHTTP;

public class GetBaseThemeMedia : BaseInterface
{
	public GetBaseThemeMedia():base("GetThemeVideo")
	{
	}
	public string Tid {
		get;
		set;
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
		return "getThemeMedia";
	}

	protected override Dictionary<string, string> PackageMessage ()
	{
		Dictionary<string, string> dic = base.PackageMessage();
		// The tid, limit and page fields are each sent only when non-null, as the strings given.
		if (Tid != null)
			dic.Add ("tid", Tid);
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
