/*
 * Posts a remove-favorite request to deleteMediumFavorite with the base fields and medium id, and
 * passes the reply to WingVideoDataManager's onDataCallback.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BestHTTP;

public class DelMediumFavorite : BaseInterface
{
	public DelMediumFavorite() : base("DelFavorite")
	{
	}
	public string MediumId {
		get;
		set;
	}

	protected override string Path ()
	{
		return "deleteMediumFavorite";
	}

	protected override Dictionary<string, string> PackageMessage ()
	{
		Dictionary<string, string> dic = base.PackageMessage ();
		// Without a MediumId the request still goes out, just with no mediumid field.
		if (MediumId != null)
			dic.Add("mediumid", MediumId);
		return dic;
	}

	protected override void DecodeMessage (HTTPRequest req, HTTPResponse resp)
	{
		SingleTon<WingVideoDataManager>.Instance.onDataCallback(req,resp);
	}
}
