/*
 * Posts a play-history entry to addMediumHistory with the base fields plus medium id, play time
 * and item id, and routes the reply to WingVideoDataManager's onDataCallback.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BestHTTP;

public class AddMediumHistory : BaseInterface
{
	public AddMediumHistory():base("AddHistory")
	{
		
	}
	public string MediumId {
		get;
		set;
	}
	public string Playtime {
		get;
		set;
	}
	public string MediumItemId {
		get;
		set;
	}
	
	protected override string Path ()
	{
		return "addMediumHistory";
	}

	protected override Dictionary<string, string> PackageMessage ()
	{
		Dictionary<string, string> dic = base.PackageMessage ();
		// Each optional field is sent only when set; Playtime is a string and goes out exactly as
		// the caller formatted it.
		if (MediumId != null)
			dic.Add("mediumid", MediumId);
		if(Playtime!=null)
			dic.Add("playtime",Playtime);
		if (MediumItemId != null)
			dic.Add("mediumitemid", MediumItemId);
		return dic;
	}

	protected override void DecodeMessage (HTTPRequest req, HTTPResponse resp)
	{
		SingleTon<WingVideoDataManager>.Instance.onDataCallback(req,resp);
	}
}
