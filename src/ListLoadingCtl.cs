/*
 * Controls a single loading overlay. ShowLoadingView(true) makes its panel opaque, sets the UI
 * camera mask to 0 and hooks the back input. ShowLoadingView(false) hides the panel, restores the
 * mask for the current screen type and unhooks back. Pressing back while the overlay is shown
 * hides it and raises OnCancelLoading.
 */
using UnityEngine;
using System;

public class ListLoadingCtl : MonoBehaviour {
	
	public static ListLoadingCtl Instance { get ; private set; }
	
	private static GameObject mGameObject;

	private static bool isLoading = false;

	/// <summary>
	/// Starts with an empty handler, so OnBack can raise it without a null check.
	/// </summary>
	public static event Action  OnCancelLoading = delegate(){};
	
	void Awake()
	{
		// A second instance destroys its own GameObject, so the first one stays as Instance.
		if (Instance != null && Instance != this)
		{
			Destroy(this.gameObject); 
			return;
		}
		
		Instance = this;
		
		mGameObject = this.gameObject;
	}

	void Start()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public void ShowLoadingView(bool isShow)
	{
		Debug.Log("ListLoadingCtl-> ShowLoadingView: isShow = " + isShow);
		if(isShow)
		{
			isLoading = true;
			// Added here and removed in the hide branch, so back is handled only while the overlay
			// is shown.
			InputManager.OnBack += OnBack;
			mGameObject.GetComponent<UIPanel>().alpha = 1;
			ScreenManager.Instance.SetUICameraMasK(0);
		}
		else
		{
			isLoading = false;
			mGameObject.GetComponent<UIPanel>().alpha = 0f;
			ScreenManager.Instance.SetUICameraMaskByScreenType(ScreenManager.Instance.currentScreen.screenType);
			Debug.Log("ListLoadingCtl-> ScreenManager.Instance.currentScreen.screenType = " + ScreenManager.Instance.currentScreen.screenType);
			InputManager.OnBack -= OnBack;
		}
	}

	private void OnBack()
	{
		ShowLoadingView(false);
		OnCancelLoading();
	}
	
	public static bool GetLoadingState()
	{
		return isLoading;
	}
}
