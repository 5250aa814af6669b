/*
 * Posts a remove-history request to deleteMediumHistory with the base fields and medium id; the
 * reply goes to WingVideoDataManager's onDataCallback.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BestHTTP;

public class DelMediumHistory : BaseInterface
{
	public DelMediumHistory() : base("DelHistory")
	{
	}
	public string MediumId {
		get;
		set;
	}

	protected override string Path ()
	{
		return "deleteMediumHistory";
	}

	protected override Dictionary<string, string> PackageMessage ()
	{
		Dictionary<string, string> dic = base.PackageMessage ();
		// A null MediumId sends the request with no mediumid field at all.
		if(MediumId != null)
			dic.Add("mediumid",MediumId);
		return dic;
	}

	protected override void DecodeMessage (HTTPRequest req, HTTPResponse resp)
	{
		SingleTon<WingVideoDataManager>.Instance.onDataCallback(req,resp);
	}
}
