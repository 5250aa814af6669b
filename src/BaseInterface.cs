/*
 * Base for every request type. StartASync gathers form fields from PackageMessage, and
 * PackageRequest wraps them in a POST to NetConstant.baseURL plus the subclass Path() with the
 * timeouts and Tag, then sends it. BestHTTP later calls the subclass DecodeMessage with the
 * request and response.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BestHTTP;
using System.IO;

public abstract class BaseInterface
{
	/// <summary>
	/// Both values are in seconds and are read when the request is built, so later changes don't
	/// affect a request already sent.
	/// </summary>
	private double timeOut = 20;
	private double connectTimeOut = 10;

	public double TimeOut {
		get {
			return timeOut;
		}
		set {
			timeOut = value;
		}
	}

	public double ConnectTimeOut {
		get {
			return connectTimeOut;
		}
		set {
			connectTimeOut = value;
		}
	}

	public BaseInterface(string tag)
	{
		this.Tag = tag;
	}

	public string Tag {
		get;
		set;
	}

	protected virtual Dictionary<string,string> PackageMessage()
	{
		Dictionary<string,string> mDictionary = new Dictionary<string, string>();
		mDictionary.Add("culture",Constant.getLanguage());
		mDictionary.Add("apikey",NetConstant.apikey);
		mDictionary.Add ("platform", NetConstant.mPlatform);
		mDictionary.Add ("phone_type", NetConstant.phoneType);
		mDictionary.Add ("ua", NetConstant.ua);
		// The token field is added only for a logged-in user. Subclass keys must differ from
		// these, since Dictionary.Add throws on a duplicate.
		if (UserData.IsUserLogin)
			mDictionary.Add ("token", UserData.Token);
		return mDictionary;
	}
	private HTTPRequest PackageRequest(Dictionary<string, string> body)
	{
		HTTPRequest req = new HTTPRequest (new Uri(NetConstant.baseURL + Path()),HTTPMethods.Post,DecodeMessage);

		foreach(var item in body) 
		{ // iterate over all the values in the data
			req.AddField (item.Key, item.Value);
		}

		req.Timeout = TimeSpan.FromSeconds (timeOut);
		req.ConnectTimeout = TimeSpan.FromSeconds (connectTimeOut);
		req.Tag = this.Tag;
		return req;
	}

	protected abstract string Path();
	protected abstract void DecodeMessage(HTTPRequest req,HTTPResponse resp);

	public void StartASync()
	{
		HTTPRequest req = PackageRequest (PackageMessage ());
		req.Send ();
	}
}
