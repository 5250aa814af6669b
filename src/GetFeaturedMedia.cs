/*
 * Requests featured media from getFeaturedMedia using only the shared base fields (culture,
 * apikey, platform, phone_type, ua, and token when logged in), and routes the reply to
 * WingVideoDataManager's onDataCallback.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BestHTTP;

public class GetFeaturedMedia : BaseInterface
{
	public GetFeaturedMedia():base("GetFeaturedMedia")
	{
	}

	protected override string Path ()
	{
		return "getFeaturedMedia";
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
