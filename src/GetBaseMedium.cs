/*
 * Fetches one medium's details from getMedium using the base fields and an optional mediumid, and
 * hands the reply to WingVideoDataManager's onDataCallback.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BestHTTP;

public class GetBaseMedium : BaseInterface
{
	public GetBaseMedium():base("GetMedium")
	{
	}
	public string MediumId {
		get;
		set;
	}

	protected override string Path ()
	{
		return "getMedium";
	}

	protected override Dictionary<string, string> PackageMessage ()
	{
		Dictionary<string, string> dic = base.PackageMessage ();
                // Without a MediumId, no medium is named in the request.
                if (MediumId != null)
            		dic.Add ("mediumid", MediumId);
		return dic;
	}

	protected override void DecodeMessage (HTTPRequest req, HTTPResponse resp)
	{
		SingleTon<WingVideoDataManager>.Instance.onDataCallback(req,resp);
	}
}
