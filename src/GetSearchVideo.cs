/*
 * Runs a keyword search against getSearchResult, sending page, limit, keyword and itemlistshow
 * when set, and passes the reply to WingVideoDataManager's onDataCallback.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BestHTTP;

public class GetSearchVideo : BaseInterface
{
	public GetSearchVideo():base("Search")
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
	public string ItemListShow {
		get;
		set;
	}

	protected override string Path ()
	{
		return "getSearchResult";
	}

	protected override Dictionary<string, string> PackageMessage ()
	{
		Dictionary<string, string> dic = base.PackageMessage();
		if (Page !=null)
			dic.Add ("page", Page);
		if (Limit != null)
			dic.Add ("limit", Limit);
		// KeyWord is sent unchanged; an empty string is not null, so it still goes out as an empty
		// field.
		if (KeyWord != null)
			dic.Add ("keyword", KeyWord);
		if (ItemListShow != null)
			dic.Add ("itemlistshow", ItemListShow);
		return dic;
	}

	protected override void DecodeMessage (HTTPRequest req, HTTPResponse resp)
	{
		SingleTon<WingVideoDataManager>.Instance.onDataCallback (req, resp);
	}
}
