/*
 * Requests a page of hot search media from getHotSearchMedia. Unlike most tags, this one is the
 * lowercase path name, matching InterfaceType.TYPE_GET_HOT_SEARCH_VIDEO.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BestHTTP;

public class GetHotSearchMedia : BaseInterface
{
	public GetHotSearchMedia():base("getHotSearchMedia")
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

	protected override string Path ()
	{
		return "getHotSearchMedia";
	}

	protected override Dictionary<string, string> PackageMessage ()
	{
		Dictionary<string, string> dic = base.PackageMessage ();
		// The page and limit fields are omitted when null.
		if (Page != null)
			dic.Add ("page", Page);
		if (Limit != null)
			dic.Add ("limit", Limit);
		return dic;
	}

	protected override void DecodeMessage (HTTPRequest req, HTTPResponse resp)
	{
		SingleTon<WingVideoDataManager>.Instance.onDataCallback(req,resp);
	}
}
