/*
 * Builds the movie screen and loads the signed-in user. In Awake it checks network reachability,
 * showing a toast when offline, and then clones the three assigned objects under this transform.
 * In Start it reads user info from the device API into UserData. OnDestroy destroys the clones and
 * asks Unity to unload unused assets.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;

public class MovieScreen : MonoBehaviour
{
	public GameObject mHome_Poster;
	public GameObject mLeft_Bg;
	public GameObject mTitleBar;

	void Awake()
	{
        InternetReachability(true);
		CombineMovieScreen();
	}

    void Start()
    {
        string userInfoJson = SDKNative.DeviceAPI.GetUserInfo();
        UserData.initUserInfo(userInfoJson);
        // Only whether a token exists is logged, never the token itself.
        VelbebexDebug.Log("token:" + (string.IsNullOrEmpty(UserData.Token) ? "none" : "set"));
        
    }
    private void CombineMovieScreen()
	{
		// Each field is overwritten with its clone, so after Awake these fields point at the scene
		// instances that OnDestroy destroys.
		this.mLeft_Bg = (UnityEngine.Object.Instantiate(this.mLeft_Bg, this.mLeft_Bg.transform.localPosition, this.mLeft_Bg.transform.localRotation) as GameObject);
		this.mTitleBar = (UnityEngine.Object.Instantiate(this.mTitleBar, this.mTitleBar.transform.localPosition, this.mTitleBar.transform.localRotation) as GameObject);
		this.mHome_Poster = (UnityEngine.Object.Instantiate(this.mHome_Poster, this.mHome_Poster.transform.localPosition, this.mHome_Poster.transform.localRotation) as GameObject);
		this.mTitleBar.transform.parent = base.transform;
		this.mLeft_Bg.transform.parent = base.transform;
		this.mHome_Poster.transform.parent = base.transform;
	}

	void OnDestroy()
	{
		UnityEngine.Object.Destroy(this.mLeft_Bg);
		UnityEngine.Object.Destroy(this.mTitleBar);
		UnityEngine.Object.Destroy(this.mHome_Poster);
		Resources.UnloadUnusedAssets();
	}

    private bool InternetReachability(bool showToast = true)
    {
        NetworkReachability reachability = UnityEngine.Application.internetReachability;
        if (reachability == NetworkReachability.NotReachable)
        {
            if (showToast)
            {
                SingleTon<WingToastManager>.Instance.Show(WingToastError.WELVAVIO_RT_NetUnavailable);
            }
            return false;
        }
        return true;
    }



}
