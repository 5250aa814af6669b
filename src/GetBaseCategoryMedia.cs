/*
 * Requests one page of media in a category from getCategoryMedia, sending categoryid, limit and
 * page when set, and hands the reply to WingVideoDataManager's onDataCallback.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BestHTTP;

public class GetBaseCategoryMedia : BaseInterface
{
	public GetBaseCategoryMedia ():base ("GetCategoryMedia")
	{
	}

	public string CategoryId {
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
		return "getCategoryMedia";
	}

	protected override Dictionary<string, string> PackageMessage ()
	{
		Dictionary<string, string> dic = base.PackageMessage();
		// Values pass through as typed; for example, Page "2" and Limit "20" become the form
		// fields limit=20 and page=2.
		if (CategoryId != null)
			dic.Add ("categoryid", CategoryId);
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
