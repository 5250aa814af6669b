/*
 * Requests a page of items for one medium from getMediaItems, adding mediumid, page and limit when
 * set; the reply goes to WingVideoDataManager's onDataCallback.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BestHTTP;

public class GetBaseMediaItems : BaseInterface
{
	public GetBaseMediaItems() : base("GetMediaItems")
	{
	}
	public string MediumId {
		get;
		set;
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
		return "getMediaItems";
	}

	protected override Dictionary<string, string> PackageMessage ()
	{
		Dictionary<string, string> dic = base.PackageMessage();
		// Any null property is left out, so a call that sets only MediumId sends no paging fields.
		if (MediumId != null)
			dic.Add ("mediumid", MediumId);
		if (Page != null)
			dic.Add ("page", Page);
		if (Limit != null)
			dic.Add ("limit", Limit);
		return dic;
	}

	protected override void DecodeMessage (HTTPRequest req, HTTPResponse resp)
	{
				SingleTon<WingVideoDataManager>.Instance.onDataCallback (req, resp);
	}
}
