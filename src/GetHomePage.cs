/*
 * Requests home page data from getViewHomePageVr with just the shared base fields and hands the
 * reply to WingVideoDataManager's onDataCallback; the tag GetHomePage matches
 * InterfaceType.TYPE_GET_HOMEPAGE.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BestHTTP;

public class GetHomePage : BaseInterface
{
	public GetHomePage():base("GetHomePage")
	{
	}

	protected override string Path ()
	{
		return "getViewHomePageVr";
	}

	protected override Dictionary<string, string> PackageMessage ()
	{
		Dictionary<string, string> dic = base.PackageMessage ();
		return dic;
	}

	protected override void DecodeMessage (HTTPRequest req, HTTPResponse resp)
	{
		SingleTon<WingVideoDataManager>.Instance.onDataCallback(req,resp);
	}
}
