/*
 * Wires the 3D player's control bar to the player. Start binds each button, the progress bar press
 * and the SceneManager show and hide events. ShowEvent subscribes the remote-key handlers and
 * starts a repeating gaze check that moves a time prompt over the progress bar. Most buttons
 * forward to _Controller3D and its videoPlayer, while a few throttle themselves by comparing
 * Time.time against a stored time. Leaving the player goes through _return_event, which first
 * unhooks the events via sceneM, then releases the player and returns to the previous scene;
 * OnDestroy calls sceneM too, and sceneback limits that unhooking to one run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Onclick_3D : MonoBehaviour {
	public GameObject mbtnMode;
	public GameObject mbtnPlayAndPause;
	public GameObject mbtnBackWard;
	public GameObject mbtnForWard;
	public GameObject mbtnLockView;
	public GameObject mbtnFullScreen;
	public GameObject mbtnSettings;
	public GameObject mbtnReturn;
	public GameObject mbtnVolumeIncrease;
	public GameObject mbtnVolumeDecrease;
	public UISlider progressBar;
	
	public UILabel mTimefield;
	
	public Controller3D _Controller3D;
	/// <summary>
	/// True while no hide timer for the prompt is pending; VideoPromptEvent clears it when it
	/// starts VideoPromptEventController, and the coroutine sets it back after hiding the prompt.
	/// </summary>
	private bool isVideoPromptEvent = true;
	public GameObject prompt;
	public UILabel promptTime;
	public PlayerVideoScreen playerVideoScreen;
	
	
	public  GameObject 	screenshot;//截屏
	public  GameObject 	videoreduce;//视频缩小
	public  GameObject 	videomagnify;//视频放大
	public 	GameObject 	changevideoformat;//切换格式
	public 	GameObject 	viewlock;//视线锁定
	
	/// <summary>
	/// World-space x of the left and right edges of the progress bar collider, filled by
	/// InitProgressBar.
	/// </summary>
	private float progressBarStartX = 0;
	private float progressBarEndX = 0;
	
	/// <summary>
	/// Set while the progress bar is held down and cleared on release after the seek.
	/// </summary>
	public bool mProgressBarValueLock = false;
	
	public float viewlockcurrenttime=0;//视线锁定时间
	public float viewlocklasttime = 0;
	float lasttime = 0;
	float currenttime = 0;
	/// <summary>
	/// Starting at -1 makes Time.time minus the stamp at least 1, so the first OnUp or OnDown
	/// always passes the 0.2-second check.
	/// </summary>
	private float onPuTime = -1;
	private float OnDownTime = -1;
	
	private GameObject  VelbebexVRhead;
	private GameObject  PlayerVideo;
	private Pvr_UnitySDKEyeManager _DralaVikEyeManager;

	/// <summary>
	/// Guards sceneM so the SceneManager and InputManager handlers are removed once, even though
	/// both _return_event and OnDestroy call it.
	/// </summary>
	private bool sceneback=true;

	void Start () {
		UIEventListener.Get(mbtnBackWard).onClick=OnClickPreEpisode;
		UIEventListener.Get(mbtnMode).onClick = OnClickMode;
		UIEventListener.Get(mbtnPlayAndPause).onClick = OnClickPlayAndPause;
		UIEventListener.Get(mbtnForWard).onClick = OnNextEpisode;
		UIEventListener.Get(mbtnLockView).onClick = OnClickLockView;
		UIEventListener.Get(mbtnFullScreen).onClick = OnClickFullScreen;
		UIEventListener.Get(mbtnSettings).onClick = OnClickSettings;
		UIEventListener.Get(mbtnReturn).onClick = OnClickReturn;
		UIEventListener.Get(mbtnVolumeIncrease).onClick = OnClickVolumeIncrease;
		UIEventListener.Get(mbtnVolumeDecrease).onClick = OnClickmbtnVolumeDecrease;
		UIEventListener.Get(progressBar.gameObject).onPress += OnProgressBarPress;
        UIEventListener.Get(screenshot).onClick=OnClickScreenshot;
        UIEventListener.Get(videoreduce).onClick=OnClickmbtnVideoReduce;
        UIEventListener.Get(videomagnify).onClick=OnClickmbtnVideoMagnify;
        UIEventListener.Get(changevideoformat).onClick=  Changevideoformat;
        UIEventListener.Get(viewlock).onClick = viewlockOnclick;
        
		showEpisode (false);

		SceneManager.ShowEvent += ShowEvent;
		SceneManager.HideEvent += HideEvent;
		// ShowEvent runs once here as well as on each later SceneManager show.
		ShowEvent ();
	}
	
	void Changevideoformat(GameObject go)
	{
		// The format panel belongs to a child named changeVideoFormat; this only opens it, and
		// opening it turns off _Controller3D's input.
		VideoFormat ChangeSecEpisode = gameObject.transform.FindChild("changeVideoFormat").GetComponent<VideoFormat>();
		if(!ChangeSecEpisode.SettingsPanel.activeSelf)
		{
			ChangeSecEpisode.SettingsPanel.SetActive(true);
			_Controller3D.showInput = false;
		}
	}
	
	
	void viewlockOnclick(GameObject go)
	{
		viewlockcurrenttime = Time.time;
		// Presses within 5 seconds of the last accepted one are ignored; viewlocklasttime is
		// updated only after the reparenting goes through.
		if(viewlockcurrenttime -viewlocklasttime<5) return;
		
		if(VelbebexVRhead==null)
		{
			VelbebexVRhead=SDKNative.instance.head;
		}
		if(PlayerVideo==null)
		{
			// The player root is taken as the parent of the object named UI Root.
			PlayerVideo = GameObject.Find("UI Root").transform.parent.gameObject;
		}
		if(PlayerVideo==null||VelbebexVRhead==null) return;
		// Parenting the player to the head makes it follow head movement until _InitClock detaches
		// it.
		PlayerVideo.transform.SetParent(VelbebexVRhead.transform); 
		viewlocklasttime=viewlockcurrenttime;
		StartCoroutine("_InitClock");
		
	}
	
	/// <summary>
	/// After 5 seconds this fades the camera, sets the view-lock flag, detaches the player at its
	/// current world pose and sets the lock type to y.
	/// </summary>
	IEnumerator _InitClock()
	{
		yield return new WaitForSeconds(5f);
		CameraFader.Instance.FadeTo(1f,0f,2f);
		VelbebexData.viewlockflag = true;
		PlayerVideo.transform.SetParent(null);
		VelbebexData._ViewLocktype = VelbebexData.ViewLocktype.y;
	}
	
	public void OnClickScreenshot(GameObject go)
    {
		currenttime = Time.time;
		// Screenshots are throttled to one per 2 seconds; a rejected press leaves lasttime
		// unchanged.
		if(currenttime - lasttime < 2f)
		{
			return;
		}
		lasttime = currenttime;
		CameraFader.Instance.FadeTo(1f,0f,2f);
		_DralaVikEyeManager = SDKNative.instance.head.GetComponent<Pvr_UnitySDKEyeManager>();
        if (_DralaVikEyeManager != null)
        {
        }
        
    }
    
     public void OnClickmbtnVideoReduce(GameObject go)
    {
    }
    
    public void OnClickmbtnVideoMagnify(GameObject go)
    {
    }
	
	
	public void showEpisode(bool T )
	{
	}

    public void ShowEvent()
    {
		InputManager.instance.Release();
		InputManager.OnBack += OnBack;
		InputManager.OnRight += OnRight;
		InputManager.OnLeft += OnLeft;
		InputManager.OnUp += OnUp;
		InputManager.OnDown += OnDown;
		// RefreshMovePrompt first runs after 1 second, then every 0.3 seconds.
		InvokeRepeating("RefreshMovePrompt",1f, 0.3f);
    }
	
    public void HideEvent()
    {
		// Hiding also deactivates the controller object; the handlers removed here match those
		// ShowEvent adds.
		_Controller3D.gameObject.SetActive(false);
		InputManager.OnBack -= OnBack;
		InputManager.OnRight -= OnRight;
		InputManager.OnLeft -= OnLeft;
		InputManager.OnUp -= OnUp;
		InputManager.OnDown -= OnDown;
    }

    void OnDestroy()
    {
        VelbebexDebug.Log("lenka  Onclick_3D OnDestroy sceneM();");
        sceneM();
    }
	
	public void OnClickPreEpisode(GameObject go)
	{
		if(_Controller3D.videoPlayer==null){
			VelbebexDebug.LogError("video player is null!");
			return;
		}
		// The bar and time text are cleared before switching episodes, then the file info control
		// is destroyed; at the first episode only a toast is shown.
		if (_Controller3D.videoPlayer.isPreEpisode())
		{
			ResetProgress();
			_Controller3D.videoPlayer.PreEpisode();
			_Controller3D.DestroyCommonContrrol(PlayerControllerBase.commonPlayerController.ShowFileInfo);
		}
		else
		{
			_Controller3D.ShowToast(Localization.Get("TV_series_is_first"));
		}
	}
	
	void OnLeft()
	{
		_Controller3D.videoPlayer.RewindOrFastForward("rewind");
	}
	
	public void RefreshTimeField()
	{
        mTimefield.text = CommonTools.transferTimeToTimeText(VelbebexData.PlayingTime) + '/' + CommonTools.transferTimeToTimeText(VelbebexData.VideoDuration);
	}
	
	public void ResetProgress()
	{
        VelbebexDebug.Log("oskar player  ResetProgress");
		progressBar.value = 0;
		mTimefield.text = string.Empty;
	}
	
	void RefreshMovePrompt() {

        Ray ray;
        // On lark2 the ray starts at the SDK's dot and follows its forward axis; elsewhere it goes
        // through the center of the main camera's screen.
        if (VelbebexData.HMD == BaseAPI.hmdType.lark2)
        {
            ray = new Ray(SDKNative.instance.dot.transform.position, SDKNative.instance.dot.transform.forward);
        }
        else {
            ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2));
        }
        RaycastHit hit;
        
        if (Physics.Raycast(ray, out hit)&&hit.collider.gameObject==progressBar.gameObject)
        {
            Vector3 v = hit.collider.gameObject.transform.InverseTransformPoint(hit.point);
            float width= progressBar.backgroundWidget.width;
            // The hit's local x is measured from the bar's center, so adding half the width gives
            // the distance from the left edge: width 800 and x -200 give (400 - 200) / 800 = 0.25.
            float percentage = (width/2 + v.x) / width;
            prompt.GetComponent<MovePrompt>().move(percentage-0.01f,3);
            int hh = 0;
            // The time label is set only when a duration is known; hh is filled by
            // transferTimeToTimeTextPro and passed to movePromptTime.
            if(VelbebexData.VideoDuration > 0){
                promptTime.text = CommonTools.transferTimeToTimeTextPro((long)(VelbebexData.VideoDuration*percentage),ref hh);
                prompt.GetComponent<MovePrompt>().movePromptTime(hh);
                // Each hit on the bar goes through VideoPromptEvent, which manages the prompt's
                // one-second hide timer.
                VideoPromptEvent();
            }
        }
	}

	/// <summary>
	/// When the prompt is already visible, a pending timer is restarted or a new one is started, so
	/// it hides 1 second after the last call; a hidden prompt is shown, and a timer is started only
	/// if none is pending.
	/// </summary>
	public void VideoPromptEvent(){
		if(!prompt.gameObject.activeSelf){
			prompt.gameObject.SetActive(true);
            if (isVideoPromptEvent)
            {
                isVideoPromptEvent = false;
                StartCoroutine("VideoPromptEventController");
            }
		}else if(!isVideoPromptEvent){
            StopCoroutine("VideoPromptEventController");
			isVideoPromptEvent = false;
			StartCoroutine("VideoPromptEventController");
		}
		else if(isVideoPromptEvent)
		{
			isVideoPromptEvent = false;
			StartCoroutine("VideoPromptEventController");
		}
	}

	private IEnumerator VideoPromptEventController(){
		yield return new WaitForSeconds(1f);
		promptTime.text = string.Empty;
		prompt.gameObject.SetActive(false);
		isVideoPromptEvent = true;
	}
	
	public void EndReached()
    {
        progressBar.value = 1f;
        mTimefield.text = CommonTools.transferTimeToTimeText(VelbebexData.VideoDuration) + '/' + CommonTools.transferTimeToTimeText(VelbebexData.VideoDuration);
	}
	
	public void OnClickMode(GameObject go)
	{
		if(playerVideoScreen == null){
			playerVideoScreen = _Controller3D.videoPlayer.gameObject.GetComponent<PlayerVideoScreen>();
		}

		if(playerVideoScreen!=null)
		{
			// The mode flips between 2D and 3D; the text passed along names the opposite of the
			// new screen type and selects the button's sprites.
			PlayerConstants.ScreenType  _type = playerVideoScreen.GetCurrentScreenType();
			VelbebexDebug.Log("Current Screen type is:"+_type);
			if(_type == PlayerConstants.ScreenType.ScreenType2D)
			{
				playerVideoScreen.InitScreen(PlayerConstants.ScreenType.ScreenType3D);
				UpdateControllerButtonText(go,PlayerConstants.ControllerBtnText_2D);
			}
			else
			{
				playerVideoScreen.InitScreen(PlayerConstants.ScreenType.ScreenType2D);
				UpdateControllerButtonText(go,PlayerConstants.ControllerBtnText_3D);
			}
		}
		else
		{
			VelbebexDebug.LogError("playerVideoScreen is null!!!");
		}
	}
	
	public void UpdateControllerButtonText(GameObject obj,string text)
	{
		// Text matching neither constant leaves the sprites as they are.
		if(text.Equals(PlayerConstants.ControllerBtnText_2D))
		{
            mbtnMode.GetComponent<UISprite>().spriteName = "ic_2d_actionbar_3dplayer";
            mbtnMode.GetComponent<UIButton>().normalSprite = "ic_2d_actionbar_3dplayer";
            mbtnMode.GetComponent<UIButton>().hoverSprite = "ic_2d_actionbar_3dplayer_press";
		}
        else if (text.Equals(PlayerConstants.ControllerBtnText_3D))
		{
            mbtnMode.GetComponent<UISprite>().spriteName = "ic_3d_actionbar_3dplayer";
            mbtnMode.GetComponent<UIButton>().normalSprite = "ic_3d_actionbar_3dplayer";
            mbtnMode.GetComponent<UIButton>().hoverSprite = "ic_3d_actionbar_3dplayer_press";
		}
	}
	
	public void OnClickPlayAndPause(GameObject go)
	{
        _Controller3D.PlayAndPause();
	}
	
	public void UpdatePlayAndPauseState(bool ishover)
	{
        UIButton btn = mbtnPlayAndPause.GetComponent<UIButton>();
        // Playing shows the pause sprites, paused or ended shows the play sprites, and any other
        // state keeps the current ones; SetState then applies the hover or normal look.
        if (_Controller3D.videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_PLAYING)
        {

            btn.normalSprite = "ic_pause_actionbar_3dplayer";
            btn.hoverSprite = "ic_pause_actionbar_3dplayer_press";
        }
        else if (_Controller3D.videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_PAUSED || _Controller3D.videoPlayer.m_CurrentState == PlayerConstants.PLAY_STATE_ENDED)
        {
            btn.normalSprite = "ic_play_actionbar_3dplayer";
            btn.hoverSprite = "ic_play_actionbar_3dplayer_press";
        }
        UIButtonColor.State curState = ishover ? UIButtonColor.State.Hover : UIButtonColor.State.Normal;
        btn.SetState(curState, true);
	}
	
	public void OnNextEpisode(GameObject go)
	{
		if(_Controller3D.videoPlayer==null){
			VelbebexDebug.LogError("video player is null!");
			return;
		}
		
		if(_Controller3D.videoPlayer.isNextEpisode())
		{
			ResetProgress();
			_Controller3D.videoPlayer.NextEpisode();
			_Controller3D.DestroyCommonContrrol(PlayerControllerBase.commonPlayerController.ShowFileInfo);
		}
		else
		{
			_Controller3D.ShowToast(Localization.Get("TV_series_is_last"));
		}
	}
	
	void OnRight()
	{
		_Controller3D.videoPlayer.RewindOrFastForward("fastforward");
	}
	
	public void OnClickLockView(GameObject go)
	{
		// CreateCommonContrrol returns the view-lock control; if it is already locked the click
		// unlocks it, otherwise the UI is hidden, the floating windows are cleared and a
		// non-full-screen lock is applied.
		GameObject viewLockObj = _Controller3D.CreateCommonContrrol(PlayerControllerBase.commonPlayerController.ViewLock);
		if (viewLockObj.GetComponent<LockView>().getLockStatus())
			viewLockObj.GetComponent<LockView>().unLock();
		else
		{
            _Controller3D.ShowUI(false);

			_Controller3D.ClearFloatingWindow();
			viewLockObj.GetComponent<LockView>().Lock(false);
		}

	}
	
	public void OnClickFullScreen(GameObject go)
	{
		GameObject viewLockObj = _Controller3D.CreateCommonContrrol(PlayerControllerBase.commonPlayerController.ViewLock);
		if (viewLockObj.GetComponent<LockView>().getLockStatus())
			viewLockObj.GetComponent<LockView>().unLock();
		else
		{
            _Controller3D.ShowUI(false);

			// Unlike OnClickLockView, this keeps the network status window, clears only the other
			// floating windows and passes true to Lock.
			_Controller3D.ClearOtherFloatingWindow(PlayerControllerBase.commonPlayerController.NetworkStatus);
			viewLockObj.GetComponent<LockView>().Lock(true);
		}

	}
	
	
	public void OnClickSettings(GameObject go)
	{
		_Controller3D.ClearFloatingWindow();
		// Floating windows are cleared first, and the new settings page is given _Controller3D
		// after creation.
		GameObject controllerObj = _Controller3D.CreateCommonContrrol(PlayerControllerBase.commonPlayerController.SettingPanel);
		controllerObj.GetComponent<PlayerSettingPage>()._controller3D = _Controller3D;
	}
	
	public void OnClickReturn(GameObject go)
	{
        _return_event();
	}

    public void _return_event() {
        // sceneM runs first, so none of this object's InputManager or SceneManager handlers stay
        // attached while the player is released and the scene changes.
        sceneM();

        _Controller3D.videoPlayer.release();
        Resources.UnloadUnusedAssets();
        SceneManager.instance.BackToLast(SceneManager.SceneTypePrefabs.player);
        VelbebexInput.SetCrosshairActive(true);

    }

    private void sceneM() {
        if(sceneback){
            HideEvent();
	        SceneManager.ShowEvent -= ShowEvent;
	        SceneManager.HideEvent -= HideEvent;
            sceneback = false;
        }
    }

	public void OnBack()
	{
		// A missing or non-full-screen view lock selects the second toast layout; both branches
		// show the same exit message and call _return_event from its callback, differing only in
		// position vector and duration.
		GameObject viewLockObj = _Controller3D.getObject(PlayerControllerBase.commonPlayerController.ViewLock);
        if (viewLockObj != null && viewLockObj.GetComponent<LockView>().IsFullScreenViewLock)
        {
            SingleTon<WingToastManager>.Instance.Show("Launcher_Exit_message", new Vector3(1f, 90f, 2804f), 1.6f, () =>
            {
                _return_event();
            }
            , false);
        }
        else
        {
            SingleTon<WingToastManager>.Instance.Show("Launcher_Exit_message", new Vector3(1f, 40f, 704f), 1.7f, () =>
            {

                _return_event();
            }
            , false);
        }
        
				
	}
	
	public void OnClickVolumeIncrease(GameObject go)
	{
	}
	
	void OnUp()
	{	
		// Key repeats within 0.2 seconds are dropped.
		if (Time.time - onPuTime < 0.2f) return;  
		
		OnClickVolumeIncrease(gameObject);
		
		onPuTime = Time.time;
	}
	
	public void OnClickmbtnVolumeDecrease(GameObject go)
	{
	}
	
	void OnDown()
	{
		if (Time.time - OnDownTime < 0.2f) return;  
		
		OnClickmbtnVolumeDecrease(gameObject);
		
		OnDownTime = Time.time;
	}
	
	
	public void InitProgressBar()
	{
		
		// Each edge is the center x minus or plus half the collider's world width: center 2 and
		// width 4 give 0 and 4.
		progressBarStartX = progressBar.transform.position.x-progressBar.GetComponent<Collider>().bounds.size.x/2;
		progressBarEndX = progressBar.transform.position.x+progressBar.GetComponent<Collider>().bounds.size.x/2;
	}
	
	void OnProgressBarPress(GameObject obj, bool isPressed)
	{
		if(isPressed)
		{
				mProgressBarValueLock = true;
		}else{
			// On release the prompt is hidden and the bar value becomes a time: duration 120000 at
			// value 0.25 gives setTime(30000), truncated to int.
			prompt.gameObject.SetActive(false);
			var percentage = progressBar.value;
            int time = (int)(VelbebexData.VideoDuration * percentage);
            VelbebexDebug.Log("OnProgressBarChange:   current percentage is:"+percentage+",video length is:"+VelbebexData.VideoDuration+",time to set is:"+time);
            _Controller3D.videoPlayer.setTime(time);
			mProgressBarValueLock = false;
		}
	}
}
