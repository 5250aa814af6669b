/*
 * Drives navigation between screens marked UP and screens marked Down, which are brought to the
 * center by sliding the whole content vertically; screenUpId and screenDownId hold the centered
 * screen of each row. GoToScreen chooses a tween for each allowed from/to pair, sets
 * animationIsRun, and clears it through Invoke when the tween time ends, so requests made during a
 * transition are refused. After a move it swaps element states on the old and new screens and
 * limits UI camera events to the new screen's layer plus the Always layer. OnBack is subscribed to
 * InputManager.OnBack and either steps back one screen or leaves for the launcher scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScreenManager : MonoBehaviour
{
	public UICamera uiCamera = null;

	public BScreen TitleScreen = null;
	public BScreen VideoHomeScreen = null;
	public BScreen VideoLiveListScreen = null;
	public BScreen VideoUpDetailScreen = null;
	public BScreen VideoLocalScreen = null;
	public BScreen VideoFavoriteScreen = null;
	public BScreen VideoHistoryScreen = null;
	public BScreen VideoDownloadScreen = null;
	public BScreen VideoDownDetailScreen = null;
	public BScreen VideoDetailDLScreen = null;
	public BScreen OnLineRefreshScreen = null;
	public BScreen LocalRefreshScreen = null;

	public BScreen OtherButtonScreen = null;





	public GameObject TitleObj = null;
	public GameObject gotoTopObj = null;
	public PosStatus currentPosStatus = PosStatus.UP;

	public BScreen currentScreen = null;
	public BScreen nextScreen = null;

	/// <summary>
	/// Filled once by Initialise. The two Switch methods and hideDownObj loop over it, so the two
	/// refresh screens, which are not added, are never moved by those loops.
	/// </summary>
	List<BScreen> allScreen = new List<BScreen> ();

	/// <summary>
	/// Tween targets: the upper row rises to y 300 when the lower row takes the center, the lower
	/// row waits at y -370, and x -750/750 are the side positions for home and the live list.
	/// </summary>
	Vector3 upPos = new Vector3 (0f, 300f, 0f);
	Vector3 middlePos = new Vector3 (0f, 0f, 0f);
	Vector3 downPos = new Vector3 (0f, -370f, 0f);
	Vector3 leftPos = new Vector3 (-750f, 0f, 0f);
	Vector3 rightPos = new Vector3 (750f, 0f, 0f);

	public bool initialised = false;

	private float durationTime =0.3f;

	private BScreen screenUpId = null;
	/// <summary>
	/// The previous centered screen of each row, which OnBack returns to from an isFirst screen.
	/// </summary>
	private BScreen lastScrennUpId = null;
	private BScreen screenDownId = null;
	private BScreen lastScrennDownId = null;
	/// <summary>
	/// True while a transition tween runs; GoToScreen and OnBack ignore input until resetStatus
	/// clears it after the tween duration.
	/// </summary>
	private bool animationIsRun = false;
	private float alpha0=0f;
	private float alpha1=1f;



	public static ScreenManager Instance{ get; private set; }


	public ScreenType CurrentScreenID{
		get{
			switch (currentPosStatus) {
			case PosStatus.UP:
				return screenUpId.screenType;
			case PosStatus.Down:
				return screenDownId.screenType;
			default:
				return screenUpId.screenType;
			}			
		}
	}


	void Awake(){
		// A second manager destroys its own object and leaves Instance on the existing one.
		if (Instance != null && Instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		Instance = this;

		screenUpId = VideoHomeScreen;
		screenDownId = VideoLocalScreen;

		InputManager.OnBack += new System.Action (OnBack);
	}
		
	// Use this for initialization
	void Start () {
		CameraFader.Instance.FadeIn (1f);

	}
	
	// Update is called once per frame
	void Update () {
		if (!initialised) {
			Initialise ();
		}
		if (Input.GetKeyDown (KeyCode.Keypad7)) {
			VelbebexInput.Recenter ();
		}
	}

	void OnDestroy(){
		InputManager.OnBack -= new System.Action (OnBack);
	}

	void resetStatus(){
		animationIsRun = false;
	}


	void Initialise(){
		allScreen.Add (TitleScreen);
		allScreen.Add (VideoHomeScreen);
		allScreen.Add (VideoLiveListScreen);
		allScreen.Add (VideoUpDetailScreen);
		allScreen.Add (VideoLocalScreen);
		allScreen.Add (VideoFavoriteScreen);
		allScreen.Add (VideoHistoryScreen);
		allScreen.Add (VideoDownloadScreen);
		allScreen.Add (VideoDownDetailScreen);
		allScreen.Add (VideoDetailDLScreen);
		allScreen.Add (OtherButtonScreen);
		// currentScreen starts as the home screen set in Awake, and that is the screen GoToScreen
		// hides on the first move.
		currentScreen = screenUpId;
		currentPosStatus = PosStatus.UP;
		screenUpId = VideoHomeScreen;
		screenDownId = VideoLocalScreen;
		VideoHomeScreen.SetState (VelbebexElementState.ACTIVE, ScreenType.VideoHomeScreen);
		hideDownObj ();
		gotoTopObj.SetActive(false);
		initialised = true;
	}



	public void SwitchDownContentToCenterAnimation(BScreen from,BScreen to){
		animationIsRun = true;
		for (int i = 0; i < allScreen.Count; i++) {
			BScreen tempAll = allScreen[i];
			// Upper screens rise to y 300 and fade to 0, except the Always screen, which rises but
			// stays visible; lower screens are activated and moved to the center.
			if (tempAll.posStatus == PosStatus.UP) {
				tempAll.SetPositonY(durationTime, upPos.y);
				if (tempAll.screenType != ScreenType.Always) {
					tempAll.SetAlpha (durationTime, alpha0);
				}	
			} else {
				tempAll.currentObject.SetActive (true);
				tempAll.SetPositon (durationTime, middlePos);
			}
		}
		to.SetAlpha (durationTime, alpha1);
		to.currentObject.SetActive (true);
		screenDownId = to;
		gotoTopObj.SetActive (true);

		TweenAlpha.Begin (TitleObj, durationTime, alpha0);
		currentPosStatus = PosStatus.Down;
		Invoke ("resetStatus",durationTime);

	}

	public void SwitchUpContentToCenterAnimation(BScreen from,BScreen to){
		animationIsRun = true;
		for (int i = 0; i < allScreen.Count; i++) {
			BScreen tempAll = allScreen [i];
			if (tempAll.posStatus == PosStatus.UP) {
				// Upper screens return to y 0 and keep their x, so home or the live list keeps any
				// side offset; lower screens slide to y -370.
				tempAll.SetPositonY (durationTime, middlePos.y);
			} else {
				tempAll.currentObject.SetActive (true);
				tempAll.SetPositon (durationTime, downPos);
			}
		}
		to.SetAlpha (durationTime, alpha1);
		screenUpId = to;
		TweenAlpha.Begin (TitleObj, durationTime, alpha1);
		gotoTopObj.SetActive (false);
		// The lower screen being left fades out, and hideDownObj deactivates the lower row only
		// after the 0.3 s slide has finished.
		from.SetAlpha (durationTime, alpha0);
		OtherButtonScreen.SetState (VelbebexElementState.HIDDEN);

		currentPosStatus = PosStatus.UP;
		Invoke ("hideDownObj", durationTime);
		Invoke ("resetStatus",durationTime);

	}


	public bool GoToScreen(BScreen to){
		if (currentPosStatus == PosStatus.UP) {
			return GoToScreen (screenUpId, to);
		} else if (currentPosStatus == PosStatus.Down) {
			return GoToScreen (screenDownId, to);
		} else{
			return false;
		}
	}

	public bool GoToScreen(BScreen from,BScreen to){   //type 从哪个界面过来的
		if (animationIsRun) {
			return false;
		}
		// Pairs within the upper row: home and the live list slide sideways with a crossfade, and
		// the up detail screen only crossfades. Any pair not listed returns false before any state
		// changes.
		if (currentPosStatus == PosStatus.UP) {
			if (from.screenType == ScreenType.VideoHomeScreen) {
				if (to.screenType == ScreenType.VideoLiveListScreen) {
					//画风转变到下一界面动画
					animationIsRun = true;
					VideoHomeScreen.SetPositon (durationTime, leftPos);
					VideoLiveListScreen.SetPositon (durationTime, middlePos);
					VideoHomeScreen.SetAlpha (durationTime, alpha0);
					VideoLiveListScreen.SetAlpha (durationTime, alpha1);
					lastScrennUpId = from;
					screenUpId = to;
					Invoke ("resetStatus", durationTime);
				} else if (to.screenType == ScreenType.VideoUpDetailScreen) {
					animationIsRun = true;
					VideoHomeScreen.SetAlpha (durationTime, alpha0);
					VideoUpDetailScreen.SetAlpha (durationTime, alpha1);
					lastScrennUpId = from;
					screenUpId = to;
					Invoke ("resetStatus", durationTime);
				}else if(to.posStatus == PosStatus.Down){
					SwitchDownContentToCenterAnimation (from, to);
				}else {
					return false;
				}
			} else if (from.screenType == ScreenType.VideoLiveListScreen) {
				if (to.screenType == ScreenType.VideoHomeScreen) {
					//画风转变到下一界面动画
					animationIsRun = true;
					VideoHomeScreen.SetPositon (durationTime, middlePos);
					VideoLiveListScreen.SetPositon (durationTime, rightPos);
					VideoHomeScreen.SetAlpha (durationTime, alpha1);
					VideoLiveListScreen.SetAlpha (durationTime, alpha0);
					lastScrennUpId = from;
					screenUpId = to;
					Invoke ("resetStatus", durationTime);
				} else if (to.screenType == ScreenType.VideoUpDetailScreen) {
					animationIsRun = true;
					VideoLiveListScreen.SetAlpha (durationTime, alpha0);
					VideoUpDetailScreen.SetAlpha (durationTime, alpha1);
					lastScrennUpId = from;
					screenUpId = to;
					Invoke ("resetStatus", durationTime);
				}else if(to.posStatus == PosStatus.Down){
					SwitchDownContentToCenterAnimation (from, to);
				}else {
					return false;
				}
			}
			else if (from.screenType == ScreenType.VideoUpDetailScreen) {
				if (to.screenType == ScreenType.VideoHomeScreen) {
					//画风转变到下一界面动画
					animationIsRun = true;
					VideoHomeScreen.SetAlpha (durationTime, alpha1);
					VideoUpDetailScreen.SetAlpha (durationTime, alpha0);
					lastScrennUpId = from;
					screenUpId = to;
					Invoke ("resetStatus", durationTime);
				} else if (to.screenType == ScreenType.VideoLiveListScreen) {
					animationIsRun = true;
					VideoLiveListScreen.SetAlpha (durationTime, alpha1);
					VideoUpDetailScreen.SetAlpha (durationTime, alpha0);
					lastScrennUpId = from;
					screenUpId = to;
					Invoke ("resetStatus", durationTime);
				}else if(to.posStatus == PosStatus.Down){
					SwitchDownContentToCenterAnimation (from, to);
				}else {
					return false;
				}
			}
			else{
				return false;
			}
		} else if (currentPosStatus == PosStatus.Down) {  //除去主要界面的其他部分界面

			// In the lower row, a move that starts from an upper screen is refused; a move to an
			// upper screen slides both rows back.
			if (from.posStatus == PosStatus.UP) {
				return false;
			}
			if (to.posStatus == PosStatus.UP) {
				SwitchUpContentToCenterAnimation (from, to);
			}
			else if (to.screenType == ScreenType.VideoLocalScreen 
				|| to.screenType == ScreenType.VideoFavoriteScreen
				|| to.screenType == ScreenType.VideoHistoryScreen
				|| to.screenType == ScreenType.VideoDownloadScreen) {
				// These four lower screens switch with a 0.1 s crossfade and an immediate active
				// swap, so the old one disappears without waiting for its fade.
				animationIsRun = true;
				Debug.Log ("gotoDownScreen");
				lastScrennDownId = from;
				screenDownId = to;
				Debug.Log ("screenDownId = "+screenDownId);
				from.SetAlpha (0.1f, alpha0);
				to.SetAlpha (0.1f, alpha1);
				from.currentObject.SetActive(false);
				to.currentObject.SetActive (true);
				Invoke ("resetStatus", 0.1f);
			} else if (to.screenType == ScreenType.VideoDownDetailScreen) {
				animationIsRun = true;
				lastScrennDownId = from;
				screenDownId = to;
				from.SetAlpha (durationTime, alpha0);
				VideoDownDetailScreen.SetAlpha (durationTime, alpha1);
				VideoDownDetailScreen.currentObject.SetActive (true);
				Invoke ("resetStatus", durationTime);
			} else {
				return false;
			}

		} else {
			return false;
		}

		// The old screen is hidden with the new type, and then the new one is activated with the
		// old type; currentScreen still points at the old screen until the last assignment.
		nextScreen = to;
		currentScreen.SetState (VelbebexElementState.HIDDEN);
		currentScreen.SetState (VelbebexElementState.HIDDEN, to.screenType);
		SetUICameraMaskByScreenType (to.screenType);

		nextScreen.SetState (VelbebexElementState.ACTIVE);
		nextScreen.SetState (VelbebexElementState.ACTIVE, currentScreen.screenType);
		currentScreen = nextScreen;


		return true;
	}

	public void OnBack (){
		Debug.Log ("doBack");
		Debug.Log ("doBack screenDownId = "+screenDownId);
		Debug.Log ("doBack screenUpId = "+screenUpId);
		// A mask of 0 lets no layer receive UI events, so Back is ignored in that state as well.
		if (animationIsRun || uiCamera.eventReceiverMask == 0) {
			return;
		}
		if (currentPosStatus == PosStatus.UP) {
			if (screenUpId.screenType == ScreenType.VideoHomeScreen) {
				// From home, Back fades the camera out over 1 s and loads the launcher scene when
				// the fade ends; animationIsRun stays true, so nothing else can navigate in the
				// meantime.
				animationIsRun = true;
				CameraFader.Instance.FadeOut(1f);
				Invoke ("BackToLauncher", 1f);
			} else if (screenUpId.screenType == ScreenType.VideoLiveListScreen) {
				GoToScreen (VideoHomeScreen);
			} else{
				// An isFirst screen returns to lastScrennUpId; any other screen handles Back
				// through its own OnBack.
				if (screenUpId.isFirst) {
					GoToScreen (screenUpId, lastScrennUpId);
				} else {
					screenUpId.OnBack ();
				}
			}
		} else if (currentPosStatus == PosStatus.Down) {
			// The two detail screens go back to the lower screen they came from; other isFirst
			// lower screens slide back to the current upper screen.
			if (screenDownId.isFirst) {
				if (screenDownId.screenType == ScreenType.VideoDownDetailScreen 
					|| screenDownId.screenType == ScreenType.VideoDetailDLScreen) {
					Debug.Log ("doBack VideoDownDetailScreen");
					GoToScreen (screenDownId, lastScrennDownId);
				} else {
					Debug.Log ("doBack toUP");
					GoToScreen (screenDownId, screenUpId);
				}
			} else {
				// Passes Back to the centered lower screen.
				screenDownId.OnBack ();
				return;
			}
				
		}
	}

	private void BackToLauncher(){
		Application.LoadLevelAsync ("launcher");
	}


	/// <summary>
	/// Slides each lower screen to y -370, fades id out, hides the button screen, and deactivates
	/// the lower objects once the slide ends.
	/// </summary>
	void hideDownScreen(BScreen id){
		for (int i = 0; i < allScreen.Count; i++) {
			BScreen tempAll = allScreen [i];
			if (tempAll.posStatus == PosStatus.Down) {
				tempAll.currentObject.SetActive (true);
				tempAll.SetPositon (durationTime, downPos);
			}
		}
		id.SetAlpha (durationTime, alpha0);
		OtherButtonScreen.SetState (VelbebexElementState.HIDDEN);

		Invoke ("hideDownObj", durationTime);
	}
	public void hideDownObj(){
		for (int i = 0; i < allScreen.Count; i++) {
			BScreen tempAll = allScreen [i];
			if (tempAll.posStatus == PosStatus.Down) {
				tempAll.currentObject.SetActive (false);
			}
		}
	}


	public void SetUICameraMaskByScreenType(ScreenType screenType){
		// If screenType were 3 and Always were 0, this gives (1 << 3) + (1 << 0) = 9, so only
		// layers 3 and 0 receive events.
		uiCamera.eventReceiverMask = (1 << (int)screenType) + (1 << (int)ScreenType.Always);
	}

	/// <summary>
	/// Sets the raw mask; a value of 0 blocks all UI events and also makes OnBack ignore Back.
	/// </summary>
	public void SetUICameraMasK(int layer){
		uiCamera.eventReceiverMask = layer;
	}
		
}
