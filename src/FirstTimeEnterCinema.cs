/*
 * Applies the viewing environment (plain, cinema model, or beach with a skybox) and, while
 * PlayerUtils reports a first entry to cinema mode, shows a chooser panel with the screen and
 * controller panels disabled. Start first applies the scene saved in PlayerPrefs, then either
 * pushes the chooser panel 1000 units along z or wires its three buttons. A click saves the
 * choice, applies it through SetScene, starts playback and stores the first-time flag as false.
 * OnHover forwards hover state to PlayerVideoPlayerController while the chooser is live.
 */
using UnityEngine;

/**
 * Show some hints when the user first time enter cinema mode.
 */
public class FirstTimeEnterCinema : MonoBehaviour {

	public enum Scene:int
	{
		Normal,
		Cinema,
		Beach,
	}

	private GameObject ScreenPanel;
	private UIPanel VideoControllerPanel;

	private GameObject NormalSceneBtn;
	private GameObject CinemaSceneBtn;
	private GameObject BeachSceneBtn;

	private GameObject ScreenObj;
	private PlayerVideoPlayer playerInstance;

	private GameObject ModelMeshPart0;
	private GameObject ModelMeshPart1;

	private GameObject CardboardMainCamera;

	public Material SkyBoxMaterialBeach;

	// Use this for initialization
	void Start () {
		//For Cardboard main camera
		ModelMeshPart0 = GameObject.Find("cinema_MeshPart0");
		ModelMeshPart1 = GameObject.Find("cinema_MeshPart1");
		CardboardMainCamera = GameObject.Find("CardboardMain");

		// The mesh parts and camera must be found before this call, because every SetScene branch
		// dereferences them.
		UpdateScene();

		bool isFirstTime = PlayerUtils.IsFirstTimeEnterCinema();
		Debug.Log("sharedPreference IsFirstTime is:" + isFirstTime);
		// For a returning user the panel is moved 1000 units along z by a zero-duration tween and
		// the buttons are never wired, so ScreenPanel and the other fields below stay null;
		// OnClick and OnHover return early in that case, so they never touch them.
		if (!isFirstTime) {
			TweenPosition.Begin(Instances.FirstTimeEnterCinemaPanel, 0, new Vector3(Instances.FirstTimeEnterCinemaPanel.transform.position.x,Instances.FirstTimeEnterCinemaPanel.transform.position.y,Instances.FirstTimeEnterCinemaPanel.transform.position.z+1000));

			return;
		}
			
		ScreenPanel = GameObject.Find("ScreenPanel");
		VideoControllerPanel = GameObject.Find("VideoController/UIRoot").GetComponent<UIPanel>();

		NormalSceneBtn = GameObject.Find("FirstTimeEnterCinema/UIRoot/Normal");
		CinemaSceneBtn = GameObject.Find("FirstTimeEnterCinema/UIRoot/Cinema");
		BeachSceneBtn = GameObject.Find("FirstTimeEnterCinema/UIRoot/Beach");

		ScreenObj = GameObject.Find(PlayerVideoPlayerConstants.ScreenObjName);
		playerInstance = ScreenObj.GetComponent<PlayerVideoPlayer> ();

		UIEventListener.Get(NormalSceneBtn).onClick = this.OnClick;
		UIEventListener.Get(CinemaSceneBtn).onClick = this.OnClick;
		UIEventListener.Get(NormalSceneBtn).onHover = this.OnHover;
		UIEventListener.Get(CinemaSceneBtn).onHover = this.OnHover;
		UIEventListener.Get(BeachSceneBtn).onHover = this.OnHover;
		UIEventListener.Get(BeachSceneBtn).onClick = this.OnClick;

		// The screen and video controller panels stay disabled while the chooser is shown; OnClick
		// enables both again.
		ScreenPanel.GetComponent<UIPanel>().enabled = false;
		VideoControllerPanel.enabled = false;

		Instances.FirstTimeEnterCinemaPanel.GetComponent<UIPanel> ().enabled = true;
	}

	public void OnClick(GameObject obj)
	{
		// Returns once the flag has been stored, so later clicks do nothing, and the fields that
		// Start leaves unset are not used.
		if (!PlayerUtils.IsFirstTimeEnterCinema())
		{
			return;
		}
			
		ScreenPanel.GetComponent<UIPanel>().enabled = true;
		VideoControllerPanel.enabled = true;

		Instances.FirstTimeEnterCinemaPanel.GetComponent<UIPanel> ().enabled = false;

		TweenPosition.Begin(Instances.FirstTimeEnterCinemaPanel, 0, new Vector3(Instances.FirstTimeEnterCinemaPanel.transform.position.x,Instances.FirstTimeEnterCinemaPanel.transform.position.y,Instances.FirstTimeEnterCinemaPanel.transform.position.z+1000));

		// Saving the choice to PlayerPrefs lets UpdateScene restore it on the next Start.
		if (obj == NormalSceneBtn) {
			PlayerPrefs.SetString (PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_KEY, PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_NORMAL);
		} else if (obj == CinemaSceneBtn) {
			PlayerPrefs.SetString (PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_KEY, PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_CINEMA);
		} else if (obj == BeachSceneBtn) {
			PlayerPrefs.SetString (PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_KEY, PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_BEACH);
		}

		else {
		}

		// Any object other than the normal or beach button selects the cinema scene.
		if (obj == NormalSceneBtn) {
			SetScene(Scene.Normal);
		} else if (obj == BeachSceneBtn) {
			SetScene(Scene.Beach);
		} else {
			SetScene(Scene.Cinema);
		}

		if (null != playerInstance) {
			playerInstance.play();

			// With ControllerAutoHide on, StartTimer is sent by name to components on the screen
			// object.
			if (PlayerVideoPlayerConstants.ControllerAutoHide) {
				ScreenObj.SendMessage ("StartTimer");
			}
		}

		// Records the false value under the first-time key, then clears the hover flag that
		// OnHover set while the pointer was over a button.
		SharedPreference.StoreValueToSharedPreference(PlayerVideoPlayerConstants.PREF_IS_FIRST_TIME_ENTER_CINEMA_KEY, PlayerVideoPlayerConstants.PREF_IS_FIRST_TIME_ENTER_CINEMA_VALUE_FALSE);
		PlayerVideoPlayerController.IsObjectHover = false;
	}

	public void OnHover(GameObject obj,bool isOver){
		if (!PlayerUtils.IsFirstTimeEnterCinema())
		{
			return;
		}
		Debug.Log("FirstTimeEnterCinema OnHover----FirstTimeEnterCinemaPanel active is:" + Instances.FirstTimeEnterCinemaPanel.activeSelf);
		PlayerVideoPlayerController.IsObjectHover = isOver;
	}

	public void UpdateScene(){
		// A missing key yields the default value; any string other than the cinema or beach value
		// selects the normal scene.
		string scene = PlayerPrefs.GetString (PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_KEY, PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_DEFAULT);
		if (scene.Equals (PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_CINEMA)) {
			SetScene(Scene.Cinema);
		} else if (scene.Equals (PlayerVideoPlayerConstants.PREF_PLAYER_SETTINGS_SCENE_VALUE_BEACH)) {
			SetScene(Scene.Beach);
		} else {
			SetScene (Scene.Normal);
		}
	}

	public void SetScene(Scene scene){
		// Normal and Cinema differ only in the cinema mesh renderers. Both clear the skybox, hide
		// the beach root and place the camera, and LarkRoot when present, at the cinema position;
		// Beach shows the beach root, sets SkyBoxMaterialBeach and uses the beach position.
		switch (scene) {
		case Scene.Normal:
			ModelMeshPart0.GetComponent<Renderer> ().enabled = false;
			ModelMeshPart1.GetComponent<Renderer> ().enabled = false;
			Instances.Scene_Beach.SetActive (false);
			RenderSettings.skybox = null;
			CardboardMainCamera.transform.position = PlayerVideoPlayerConstants.OriginalCameraPositionForCinema;

			if (Instances.LarkRoot != null) {
				Instances.LarkRoot.transform.position = PlayerVideoPlayerConstants.OriginalCameraPositionForCinema;
			}
			break;

		case Scene.Cinema:
			ModelMeshPart0.GetComponent<Renderer> ().enabled = true;
			ModelMeshPart1.GetComponent<Renderer> ().enabled = true;
			Instances.Scene_Beach.SetActive (false);
			RenderSettings.skybox = null;
			CardboardMainCamera.transform.position = PlayerVideoPlayerConstants.OriginalCameraPositionForCinema;

			if (Instances.LarkRoot != null) {
				Instances.LarkRoot.transform.position = PlayerVideoPlayerConstants.OriginalCameraPositionForCinema;
			}
			break;

		case Scene.Beach:
			ModelMeshPart0.GetComponent<Renderer> ().enabled = false;
			ModelMeshPart1.GetComponent<Renderer> ().enabled = false;
			Instances.Scene_Beach.SetActive (true);
			RenderSettings.skybox = SkyBoxMaterialBeach;
			CardboardMainCamera.transform.position = PlayerVideoPlayerConstants.OriginalCameraPositionForBeach;

			if (Instances.LarkRoot != null) {
				Instances.LarkRoot.transform.position = PlayerVideoPlayerConstants.OriginalCameraPositionForBeach;
			}
			Debug.Log ("Change scene to beach");
			break;

		default:
			break;
		}
	}
}
