/*
 * Locks and unlocks head tracking for the video player, starting locked. A keypad OK press moves
 * Lock to Waiting_Unlock, which shows the unlock button and starts a 3-second one-shot timer. A
 * second OK within that time unlocks; otherwise the timer raises IsRelockPending and Update
 * relocks on the main thread. SetLockState switches CardboardHead tracking and frame rate, then
 * SetButtonsVisibility applies the per-state effects, including the full-screen camera and scene
 * changes that LockView(true) asks for.
 */
using UnityEngine;

public class PlayerViewLock : MonoBehaviour {
	
	private GameObject LockScreenButton;
	private GameObject UnlockScreenButton;
	private CardboardHead CardBoardHeadInstance;
	private bool IsViewLocked;
	private KeypadEventDispatcher KeypadEventDispatcherInstance;
	private PlayerVideoPlayerController ControllerInstance;
	private LockState CurrentLockState;
	private Quaternion QuaternionForReset;
	/// <summary>
	/// Camera rig position used while a full-screen lock is active.
	/// </summary>
	private Vector3 FullScreenCameraPosition = new Vector3(0.0f, 3.84f, 3.6f);
	private bool IsFullScreenViewLock;
	private GameObject CardboardMainInstance;
	private Color OriginalTextureColor;
	private Material SceneMaterial;
	public Material SkyboxMaterialBeach;

    /// <summary>
    /// System.Timers.Timer raises Elapsed on a thread-pool thread, not on Unity's main thread.
    /// </summary>
    private System.Timers.Timer Timer;
    /// <summary>
    /// Stays false during Start's own SetLockState call, so the controller panel is not hidden
    /// then. It is set true at the end of Start.
    /// </summary>
    private bool initial;
    /// <summary>
    /// Volatile because the timer thread writes it and Update reads it on the main thread.
    /// </summary>
    private volatile bool IsRelockPending;

	private enum LockState{
		Lock,
		Waiting_Unlock,
		Unlock
	}
	
	// Use this for initialization
	void Start () {
		LockScreenButton = GameObject.Find("LockButton");
		UnlockScreenButton = GameObject.Find("UnlockButton");
		CardBoardHeadInstance = GameObject.Find("CardboardMain/Head").GetComponent<CardboardHead>();
		KeypadEventDispatcherInstance = GameObject.Find("KeypadEventDispatcher").GetComponent<KeypadEventDispatcher>();
		ControllerInstance = GameObject.Find(PlayerVideoPlayerConstants.ScreenObjName).GetComponent<PlayerVideoPlayerController>();
		KeypadEventDispatcherInstance.SetKeypadOKButtonCallbackForViewLock(OnJoystickOkButtonClicked);
		UIEventListener.Get(LockScreenButton).onClick += OnLockButtonClick;
		SetLockState(true, LockState.Lock);
		
		QuaternionForReset = Quaternion.identity;
		
		CardboardMainInstance = GameObject.Find("CardboardMain");
		SceneMaterial = GameObject.Find("cinema_MeshPart1").GetComponent<Renderer>().material;
		OriginalTextureColor = SceneMaterial.color;

        InitTimer();
        initial = true;
    }

    void Update()
    {
        // Relocking here rather than in Timer_Elapsed keeps the Unity calls on the main thread.
        if (IsRelockPending)
        {
            IsRelockPending = false;
            SetLockState(true, LockState.Lock);
        }
    }

    private void InitTimer()
    {
        if (Timer == null)
        {
            // 3000 ms and one-shot because AutoReset is false. It is created only once, even if
            // InitTimer runs again.
            Timer = new System.Timers.Timer(3000);
            Timer.Elapsed += Timer_Elapsed;
            Timer.AutoReset = false;
        }
    }

    private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        IsRelockPending = true;
    }

    /// <summary>
    /// Returns true only when the press changes state: Lock becomes Waiting_Unlock, and a
    /// still-locked view in Waiting_Unlock becomes Unlock. An unlocked view returns false.
    /// </summary>
    public bool OnJoystickOkButtonClicked(){
		if(CurrentLockState == LockState.Lock){
			SetLockState(true, LockState.Waiting_Unlock);
			return true;
		} else if(IsViewLocked){
			SetLockState(false, LockState.Unlock);
			return true;
		} else {
			return false;
		}
	}

	public void OnLockButtonClick(GameObject obj){
		LockView(false);
	}

    public void LockView(bool isFullScreen)
    {
        // Stored before locking so SetButtonsVisibility applies the full-screen changes; the
        // Unlock case clears it later.
        IsFullScreenViewLock = isFullScreen;
        if (ControllerInstance == null)
        {
            ControllerInstance = GameObject.Find(PlayerVideoPlayerConstants.ScreenObjName).GetComponent<PlayerVideoPlayerController>();
        }
        // If the controller cannot be found, nothing is locked or reset.
        if (ControllerInstance != null)
        {
            SetLockState(true, LockState.Lock);
            ResetHead();
        }
    }

    public void SetLockButtonVisibility(bool isVisible)
    {
        LockScreenButton.SetActive(isVisible);
    }
	
	public void OnUnlockButtonClick(GameObject obj){
		SetLockState(false, LockState.Unlock);
	}
	
	private void SetLockState(bool isLock, LockState lockState){
		if(CardBoardHeadInstance == null){
			Debug.LogError("[PlayerViewLock] CardBoardHeadInstance is null!");
			return;
		}
		
		// Locking turns off both position and rotation tracking, so the head stays where ResetHead
		// puts it.
		CardBoardHeadInstance.trackPosition = !isLock;
		CardBoardHeadInstance.trackRotation = !isLock;
		IsViewLocked = isLock;
		SetButtonsVisibility(lockState);

        if (isLock)
        {
            // 30 fps while locked; -1 returns to the platform default when unlocked.
            Application.targetFrameRate = 30;
        }
        else
        {
            Application.targetFrameRate = -1;
        }
    }

	private void ResetHead(){
		CardBoardHeadInstance.transform.rotation = QuaternionForReset;
	}
	
	private void SetButtonsVisibility(LockState lockstate){
		// A missing button only logs an error, but tracking and frame rate have already been
		// changed by SetLockState.
		if(LockScreenButton == null || UnlockScreenButton == null){
			Debug.LogError("[PlayerViewLock] Either LockScreenButton or UnlockScreenButton is null,please check it!");
			return;
		}
		
		switch (lockstate) {
		case LockState.Lock:
			UnlockScreenButton.SetActive(false);

			VelbebexInput.HideCrosshair();
			CurrentLockState = LockState.Lock;
			if (initial == true)
			{
				ControllerInstance.SetControllerPanelVisibility(false);
			}
            // A full-screen lock moves the rig, blacks out the scene material and, when the saved
            // scene is beach, hides the beach scene and the skybox. A timer relock repeats this,
            // because the flag stays set until Unlock.
            if (IsFullScreenViewLock && CardboardMainInstance != null)
            {
                CardboardMainInstance.transform.position = FullScreenCameraPosition;
				SceneMaterial.color = Color.black;
                string key = PlayerPrefs.GetString(PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_KEY, PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_DEFAULT);
                if (PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_BEACH.Equals(key))
                {
                    Instances.Scene_Beach.SetActive(false);
                    RenderSettings.skybox = null;
                }
            }
            break;
		case LockState.Unlock:
			UnlockScreenButton.SetActive(false);

			VelbebexInput.ShowCrosshair();
			CurrentLockState = LockState.Unlock;
			// Leaving full screen puts the camera, and LarkRoot if present, back at the beach or
			// cinema position for the saved scene. It restores the material colour and clears the
			// flag, so the next lock is a normal one.
			if (IsFullScreenViewLock && CardboardMainInstance != null)
			{
				string key = PlayerPrefs.GetString(PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_KEY, PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_DEFAULT);
				if (PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_BEACH.Equals(key))
				{
					CardboardMainInstance.transform.position = PlayerVideoPlayerConstants.OriginalCameraPositionForBeach;
                    if (Instances.LarkRoot != null)
                    {
                        Instances.LarkRoot.transform.position = PlayerVideoPlayerConstants.OriginalCameraPositionForBeach;
                    }
					Instances.Scene_Beach.SetActive(true);
					RenderSettings.skybox = SkyboxMaterialBeach;
				}
				else
				{
					CardboardMainInstance.transform.position = PlayerVideoPlayerConstants.OriginalCameraPositionForCinema;
                    if (Instances.LarkRoot != null)
                    {
                        Instances.LarkRoot.transform.position = PlayerVideoPlayerConstants.OriginalCameraPositionForCinema;
                    }
				}
				SceneMaterial.color = OriginalTextureColor;
				IsFullScreenViewLock = false;
			}

            // Stopping the timer keeps a pending 3-second relock from firing after the unlock.
            if(Timer != null)
            {
                Timer.Stop();
            }
			break;
		case LockState.Waiting_Unlock:
			// Full-screen mode shows the exit-full-screen sprite, otherwise the unlock sprite.
			// Both the current sprite and the button's normal-state sprite are set.
			if (IsFullScreenViewLock)
			{
				UnlockScreenButton.GetComponent<UISprite>().spriteName = PlayerVideoPlayerConstants.SpriteName_Exit_FullScreen;
				UnlockScreenButton.GetComponent<UIButton>().normalSprite = PlayerVideoPlayerConstants.SpriteName_Exit_FullScreen;
			}
			else
			{
				UnlockScreenButton.GetComponent<UISprite>().spriteName = PlayerVideoPlayerConstants.SpriteName_ViewLock_Unlock;
				UnlockScreenButton.GetComponent<UIButton>().normalSprite = PlayerVideoPlayerConstants.SpriteName_ViewLock_Unlock;
			}

			UnlockScreenButton.SetActive(true);

			VelbebexInput.HideCrosshair();
			CurrentLockState = LockState.Waiting_Unlock;
			PlayerVideoPlayerController.IsObjectHover = false;

            if(Timer != null)
            {
                // Starting the timer begins the 3-second count; if it runs out before another OK
                // press, Update relocks.
                Timer.Start();
            }
			break;
		default:
			break;
		}
	}
}
