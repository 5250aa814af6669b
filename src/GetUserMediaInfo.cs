/*
 * Fetches user-specific information for one medium from getUserMediaInformation, sending mediumid
 * when set; the reply goes to WingVideoDataManager's onDataCallback.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BestHTTP;

public class GetUserMediaInfo : BaseInterface
{
	public GetUserMediaInfo():base("GetUserMediaInformation")
	{
	}
	public string MediumId {
		get;
		set;
	}

	protected override string Path ()
	{
		return "getUserMediaInformation";
	}

	protected override Dictionary<string, string> PackageMessage ()
	{
		Dictionary<string, string> dic = base.PackageMessage ();
		// A null MediumId simply leaves the field out.
		if (MediumId != null)
			dic.Add("mediumid", MediumId);
		return dic;
	}

	protected override void DecodeMessage (HTTPRequest req, HTTPResponse resp)
	{
		SingleTon<WingVideoDataManager>.Instance.onDataCallback(req,resp);
	}
}
