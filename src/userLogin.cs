/*
 * Shows the user's name, VIP badge and profile picture, or a login prompt when nobody is logged
 * in. Start parses the native user-info string into UserData. A logged-in user gets the name set
 * and an HTTP download of the picture, whose callback swaps the placeholder for the texture.
 * Otherwise the name label is wired to show a toast.
 */
using UnityEngine;
using DG.Tweening;
using BestHTTP;
using System;

public class userLogin : MonoBehaviour {
	public GameObject UnloginPic;
	public UILabel UserName;
	public GameObject ProfilePicture;
	public GameObject Vip;
	Texture2D texture0;

	// Use this for initialization
	void Start () {
		// Replaced by the downloaded texture when the picture request succeeds.
		texture0 = new Texture2D(512, 256, UnityEngine.TextureFormat.ETC_RGB4, true); 
		string userInfoString = SDKNative.DeviceAPI.GetUserInfo();
		UserData.initUserInfo(userInfoString);
		if(UserData.IsUserLogin){
			SetUserInfo();
			LoadTexture(UserData.Picture);
		}else{
			// Only a logged-out user gets this click handler on the name label.
			UIEventListener.Get(UserName.gameObject).onClick = showToast;
		}
		Vip.SetActive (UserData.IsVIP);
	}
	
	/// <summary>
	/// Shows the localized login prompt, then moves the toast object, if one exists, to a fixed
	/// local position.
	/// </summary>
	void showToast(GameObject go){
		SingleTon<WingToastManager>.Instance.Show(Localization.Get("Profile_ToLogin"), Vector3.zero, 1f, null, true);
		if (SingleTon<WingToastManager>.Instance.ToastGameobj != null) {
			SingleTon<WingToastManager>.Instance.ToastGameobj.transform.localPosition = new Vector3 (16, 0, -22);
		}
	}
	void SetUserInfo()
	{
		string name=UserData.UserName;
		if(name != null && name != string.Empty){
			string subName=string.Empty;
			// Names longer than 6 characters become their first 5 plus "...", so "Alexander" shows
			// as "Alexa..."; 6 characters or fewer show in full.
			if(name.Length > 6){
				subName=name.Substring(0,5);
				subName+="...";
			}else{
				subName=name;
			}
			UserName.text=subName;
		}
	}



	//个人头像加载
	HTTPRequest mRequest;
	int num=0;
	/// <summary>
	/// Cancels any earlier request, ignores an empty URL with a warning, and sends with a 20 second
	/// overall and a 60 second connect timeout.
	/// </summary>
	public void LoadTexture(string url)
	{
		if(mRequest != null)  mRequest.Abort();

		if(string.IsNullOrEmpty(url)){
			Debug.LogWarning("LoadTexture: url is null ");
			return ;
		}
		string strUrl = url;
		HTTPRequest request = new HTTPRequest(new Uri(strUrl), OnRequestFinished);
		request.Timeout = System.TimeSpan.FromSeconds(20);
		request.ConnectTimeout = System.TimeSpan.FromSeconds(60);
		request.Send();
		mRequest = request;
	}

	private int getmipMapBiasValue(int width, int height)
	{
		int width_num = width / 450;
		int height_num = height / 255;
		// Integer division means the bias stays 0 unless the width reaches 1350 or the height
		// reaches 765.
		if (width_num > 2 || height_num > 2)
		{
			if (width_num > height_num)
			{
				return (returnvalue(height_num, 255) - 2);
			}
			else
				return (returnvalue(width, 450) - 2);
		}
		else
		{
			return 0;
		}
	}
	private int returnvalue(int value1, int value2)
	{
		num += 1;
		if (value1 > value2)
		{
			returnvalue(value1 / 2, value2);
			return num;
		}
		else
		{
			return 1;
		}
	}
	#region get profile picture
	/// <summary>
	/// Only a Finished, successful response changes the screen; null responses do nothing, and
	/// failures are logged.
	/// </summary>
	void OnRequestFinished(HTTPRequest req, HTTPResponse resp)
	{
		mRequest = null;
		string strLastUrl = req.Tag as string;
		if(resp != null){
			HTTPRequestStates state = req.State;

			switch(state){
			case HTTPRequestStates.Finished:
				if(resp.IsSuccess){
					texture0 = resp.DataAsTexture2D;
					if (texture0.mipmapCount > 1)
					{
						texture0.mipMapBias = getmipMapBiasValue(texture0.width, texture0.height);
					}
					ProfilePicture.SetActive(true);
					UnloginPic.SetActive(false);
					ProfilePicture.GetComponent<UITexture>().mainTexture = texture0;
				}
				else{
					Debug.LogWarning("ImageLoad->OnRequestFinished-> statusCode= " + resp.StatusCode + " Message= " + resp.Message + "result= " + resp.DataAsText);
				}
				break;
			default:
				Debug.LogError("ImageLoad->OnRequestFinished->Unknown Error!");
				break;
			}    
		}

	}
	#endregion
	// Update is called once per frame
	void Update () {
	
	}
}
