/*
 * Posts an add-favorite request to the addMediumFavorite path with the shared base fields and the
 * medium id, then passes the reply to WingVideoDataManager's onDataCallback.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BestHTTP;

public class AddMediumFavorite : BaseInterface
{
	public AddMediumFavorite():base("AddFavorite")
	{
		
	}
	public string MediumId {
		get;
		set;
	}
	
	protected override string Path ()
	{
		return "addMediumFavorite";
	}

	protected override Dictionary<string, string> PackageMessage ()
	{
		Dictionary<string, string> dic = base.PackageMessage ();
		// A null MediumId leaves the mediumid field out entirely.
		if (MediumId != null)
			dic.Add("mediumid", MediumId);
		return dic;
	}

	protected override void DecodeMessage (HTTPRequest req, HTTPResponse resp)
	{
		SingleTon<WingVideoDataManager>.Instance.onDataCallback(req,resp);
	}
}
